/*
 * Defines an internal exception type derived from CommException, constructed either empty or from
 * a message and an inner exception.
 */
namespace App.Licensing.Core
{
    internal sealed class ClientCommException : VelriVia.CommException
    {
        internal ClientCommException()
        {
        }

        internal ClientCommException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
