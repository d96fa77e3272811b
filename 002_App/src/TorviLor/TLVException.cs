using System;

namespace TorviLor
{
    /// <summary>
    /// Represents errors that occur while high-level BCL component TLVBuffer executes.
    /// </summary>
    public sealed class TLVException : Exception
    {
        private TLVException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TLVException"/> class with specified
        /// error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public TLVException(string message)
            : base(message)
        {
        }
    }
}
