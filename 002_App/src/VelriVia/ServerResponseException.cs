using System;

namespace VelriVia
{
    /// <summary>
    /// The licence server answered with a refusal (a non-success HTTP status).
    /// </summary>
    [Serializable]
    public class ServerResponseException : CommException
    {
        internal ServerResponseException(string message) : base(message)
        {
        }
    }
}
