using System;

namespace TorviLor
{
    /// <summary>
    /// Represents errors that occur while high-level BCL component ByteStreamReader executes.
    /// </summary>
    public sealed class ByteStreamReaderException : Exception
    {
        private ByteStreamReaderException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ByteStreamReaderException"/> class with specified
        /// error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public ByteStreamReaderException(string message)
            : base(message)
        {
        }
    }
}
