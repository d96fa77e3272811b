/*
 * Declares a disposable transport that sends a request byte array to a server and returns the
 * response bytes. Before sending, the properties set the target server, verb, protocol version,
 * credentials, proxy, client certificates, redirect limit, extra HTTP headers and timeouts. Reset
 * and the Busy flag go with it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace VelriVia
{
    public interface IComm : IDisposable
    {
        void Reset();

        bool Busy { get; }

        String Server { get; set; }

        String Verb { get; set; }

        Version ProtocolVersion { get; set; }

        bool UseDefaultCredentials { get; set; }

        ICredentials Credentials { get; set; }

        ProxyType ProxyType { get; set; }
        
        string ProxyServer { get; set; }
        
        bool ProxyBypassLocal { get; set; }
        
		string[] ProxyBypassList { get; set; }
        
        bool ProxyUseDefaultCredentials { get; set; }
        
        ICredentials ProxyCredentials { get; set; }

        String UserID { get; set; }

        /// <summary>
        /// Password has only a setter, so the stored value cannot be read back through this
        /// interface.
        /// </summary>
        String Password { set; }

        X509Certificate2Collection ClientCertificates { get; set; }

        string ClientCertificateName { get; set; }

        string ClientCertificatePath { get; set; }

        uint MaxRedirect { get; set; }

        Dictionary<String, String> AdditionalHttpHeaders { get; set; }

        /// <summary>
        /// Both timeouts are nullable, so null stays apart from any numeric value, including zero.
        /// </summary>
        uint? ConnectTimeout { get; set; }

        uint? ReadTimeout { get; set; }

        void SendBinaryMessage(Byte[] request, out Byte[] response);

        /// <summary>
        /// Returns void and hands back the response bytes and the server code as out parameters, so
        /// a caller has them only once the call has returned.
        /// </summary>
        void SendBinaryMessageAsync(Byte[] request, out Byte[] response, out int serverCode);
    }
}
