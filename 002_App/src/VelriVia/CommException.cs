using System;

namespace VelriVia
{
    /// <summary>
    /// Base of the errors raised while talking to the licence server.
    /// </summary>
    [Serializable]
    public abstract class CommException : Exception
    {
        protected CommException()
        {
        }

        protected CommException(string message) : base(message)
        {
        }

        protected CommException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
