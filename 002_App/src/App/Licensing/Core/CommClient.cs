/*
 * Sends one binary licence request over HTTP and returns the raw response bytes. The settings
 * properties are only read when a send builds its HttpWebRequest, so changes apply from the next
 * call on. Reset restores the defaults and runs from the constructor. SendBinaryMessage wraps
 * SendBinaryMessageAsync and turns a non-2xx status into a ServerResponseException.
 * SendBinaryMessageAsync hands back any HTTP status it receives, together with the body. Busy is
 * true only while a send is in progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using VelriVia;

namespace App.Licensing.Core
{
    /// <summary>
    /// HTTP transport to the licence server: the request bytes are POSTed as the body and the
    /// response body comes back unchanged. A non-success status raises ServerResponseException;
    /// a connection failure or timeout raises a CommException. Timeouts are in seconds.
    /// </summary>
    internal sealed class CommClient : IComm
    {
        /// <summary>
        /// Write-only through Password and read only when Credentials is null and UserID is set, to
        /// build a NetworkCredential.
        /// </summary>
        private string password;

        internal CommClient()
        {
            Reset();
        }

        internal CommClient(string server) : this()
        {
            Server = server;
        }

        public void Reset()
        {
            Verb = "POST";
            ProtocolVersion = HttpVersion.Version11;
            UseDefaultCredentials = false;
            Credentials = null;
            ProxyType = ProxyType.Default;
            ProxyServer = null;
            ProxyBypassLocal = false;
            ProxyBypassList = null;
            ProxyUseDefaultCredentials = false;
            ProxyCredentials = null;
            UserID = null;
            password = null;
            ClientCertificates = new X509Certificate2Collection();
            ClientCertificateName = null;
            ClientCertificatePath = null;
            // Zero turns automatic redirects off, since redirects are enabled only when
            // MaxRedirect is above zero.
            MaxRedirect = 0;
            AdditionalHttpHeaders = new Dictionary<string, string>();
            ConnectTimeout = null;
            ReadTimeout = null;
        }

        public bool Busy { get; private set; }
        public string Server { get; set; }
        public string Verb { get; set; }
        public Version ProtocolVersion { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public ICredentials Credentials { get; set; }
        public ProxyType ProxyType { get; set; }
        public string ProxyServer { get; set; }
        public bool ProxyBypassLocal { get; set; }
        public string[] ProxyBypassList { get; set; }
        public bool ProxyUseDefaultCredentials { get; set; }
        public ICredentials ProxyCredentials { get; set; }
        public string UserID { get; set; }
        public string Password { set { password = value; } }
        public X509Certificate2Collection ClientCertificates { get; set; }
        public string ClientCertificateName { get; set; }
        public string ClientCertificatePath { get; set; }
        public uint MaxRedirect { get; set; }
        public Dictionary<string, string> AdditionalHttpHeaders { get; set; }
        public uint? ConnectTimeout { get; set; }
        public uint? ReadTimeout { get; set; }

        public void SendBinaryMessage(byte[] request, out byte[] response)
        {
            int serverCode;
            SendBinaryMessageAsync(request, out response, out serverCode);
            // Only 200 to 299 are accepted, so a 404 from the server surfaces here as a
            // ServerResponseException and not as a communication error.
            if (serverCode < 200 || serverCode > 299)
            {
                throw new ServerResponseException(string.Format(Localizer.Localize("The license server refused the request: HTTP {0}"), serverCode));
            }
        }

        /// <summary>
        /// Gives the HTTP status in serverCode instead of raising on a refusal; only a failure to
        /// reach the server raises.
        /// </summary>
        public void SendBinaryMessageAsync(byte[] request, out byte[] response, out int serverCode)
        {
            // These argument checks run before Busy is set, so a rejected call leaves Busy
            // untouched.
            if (request == null || request.Length == 0)
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid request data provided to SendBinaryMessage"));
            }
            if (string.IsNullOrEmpty(Server))
            {
                throw new InvalidParameterException(Localizer.Localize("No license server address is set"));
            }
            Busy = true;
            try
            {
                // The method blocks and returns only after the whole response body has been read.
                HttpWebRequest web = (HttpWebRequest)WebRequest.Create(Server);
                web.Method = string.IsNullOrEmpty(Verb) ? "POST" : Verb;
                web.ContentType = "application/octet-stream";
                web.ProtocolVersion = ProtocolVersion ?? HttpVersion.Version11;
                web.AllowAutoRedirect = MaxRedirect > 0;
                if (MaxRedirect > 0) web.MaximumAutomaticRedirections = (int)MaxRedirect;
                // Seconds are multiplied as ulong to avoid uint overflow and then capped at
                // int.MaxValue. For example, 30 gives 30000 ms, while 4,000,000 s would be 4e9 ms
                // and is clamped to 2147483647.
                if (ConnectTimeout.HasValue) web.Timeout = (int)Math.Min(ConnectTimeout.Value * 1000UL, int.MaxValue);
                if (ReadTimeout.HasValue) web.ReadWriteTimeout = (int)Math.Min(ReadTimeout.Value * 1000UL, int.MaxValue);
                web.UseDefaultCredentials = UseDefaultCredentials;
                // Explicit Credentials take precedence, and UserID with the stored password is
                // used only when they are absent.
                if (Credentials != null) web.Credentials = Credentials;
                else if (!string.IsNullOrEmpty(UserID)) web.Credentials = new NetworkCredential(UserID, password);
                // ProxyType None disables proxying. Manual with a server address builds a
                // WebProxy. Any other case, including Manual without an address, keeps the
                // request's default proxy.
                if (ProxyType == ProxyType.None)
                {
                    web.Proxy = null;
                }
                else if (ProxyType == ProxyType.Manual && !string.IsNullOrEmpty(ProxyServer))
                {
                    WebProxy proxy = new WebProxy(ProxyServer, ProxyBypassLocal, ProxyBypassList ?? new string[0]);
                    proxy.UseDefaultCredentials = ProxyUseDefaultCredentials;
                    if (ProxyCredentials != null) proxy.Credentials = ProxyCredentials;
                    web.Proxy = proxy;
                }
                if (ClientCertificates != null) web.ClientCertificates.AddRange(ClientCertificates);
                // The certificate loaded from ClientCertificatePath is added on top of any in
                // ClientCertificates.
                if (!string.IsNullOrEmpty(ClientCertificatePath)) web.ClientCertificates.Add(new X509Certificate2(ClientCertificatePath));
                if (AdditionalHttpHeaders != null)
                {
                    foreach (KeyValuePair<string, string> header in AdditionalHttpHeaders) web.Headers[header.Key] = header.Value;
                }
                // ContentLength must be set before GetRequestStream opens the body.
                web.ContentLength = request.Length;
                using (Stream body = web.GetRequestStream())
                {
                    body.Write(request, 0, request.Length);
                }
                HttpWebResponse answer;
                try
                {
                    answer = (HttpWebResponse)web.GetResponse();
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse)
                {
                    answer = (HttpWebResponse)ex.Response;
                }
                using (answer)
                using (Stream stream = answer.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    serverCode = (int)answer.StatusCode;
                    response = memory.ToArray();
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                throw new ClientCommException(string.Format(Localizer.Localize("The license server could not be reached: {0}"), ex.Message), ex);
            }
            finally
            {
                // Busy is cleared on every exit path, including exceptions.
                Busy = false;
            }
        }

        public void Dispose()
        {
        }
    }
}
