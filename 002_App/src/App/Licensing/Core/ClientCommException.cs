namespace App.Licensing.Core
{
    internal sealed class ClientCommException : VelriVia.CommException
    {
        internal ClientCommException()
        {
        }
    }
}
