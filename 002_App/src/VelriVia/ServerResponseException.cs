using System;

namespace VelriVia
{
    /// <summary>
    /// The licence server answered with a refusal (a non-success HTTP status).
    /// </summary>
    [Serializable]
    public class ServerResponseException : CommException
    {
        internal ServerResponseException(int statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}
