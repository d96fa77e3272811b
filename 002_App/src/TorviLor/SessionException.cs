using System;

namespace TorviLor
{
    /// <summary>
    /// Represents errors that occur while high-level BCL component Session executes.
    /// </summary>
    public sealed class SessionException : Exception
    {
        private SessionException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionException"/> class with specified
        /// error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public SessionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionException"/> class with specified
        /// error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="exc">
        /// The exception that is the cause of the current exception. If the "innerException" parameter is 
        /// not a null reference, the current exception is raised in a catch block that handles the inner 
        /// exception.
        /// </param>
        public SessionException(string message, Exception exc)
            : base(message, exc)
        {
        }
    }
}
