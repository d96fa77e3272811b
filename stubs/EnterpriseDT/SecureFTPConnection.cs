// Stand-in for the commercial EnterpriseDT FTP library, written from its callers (FtpTransfer.cs).
// Only the members FtpTransfer calls are here; FluentFTP does the FTP work and SSH.NET the SFTP work.
// Failures come out as the exceptions FtpTransfer's catch blocks map to a ConnectionStatus:
//   wrong user or password       -> FTPAuthenticationException / SFTPAuthenticationException
//   remote file missing          -> NotSupportedException ("Remote file not found: ...")
//   no server, refused, timed out -> IOException ("Could not connect to ...")
//   empty or unknown host name   -> FormatException
//   any other server answer      -> FTPException / SFTPException
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EnterpriseDT.Net.Ftp.Ssh;
using FluentFTP;
using FluentFTP.Exceptions;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace EnterpriseDT.Net.Ftp
{
    public enum FileTransferProtocol { FTP, SFTP }

    public enum SecureFTPServerValidationType { None }

    public class SecureFTPConnection : IDisposable
    {
        private const int TimeoutMilliseconds = 15000;

        private FtpClient ftp;
        private SftpClient sftp;

        // Licence properties: kept, never checked.
        public string LicenseOwner { get; set; }
        public string LicenseKey { get; set; }

        public string ServerAddress { get; set; }
        public int ServerPort { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public FileTransferProtocol Protocol { get; set; } = FileTransferProtocol.FTP;
        // Only None exists: the server's certificate or host key is accepted as it is.
        public SecureFTPServerValidationType ServerValidation { get; set; } = SecureFTPServerValidationType.None;

        public void Connect()
        {
            Close();
            string host = ResolveHost(ServerAddress);
            int port = ServerPort > 0 ? ServerPort : (Protocol == FileTransferProtocol.SFTP ? 22 : 21);
            try
            {
                if (Protocol == FileTransferProtocol.SFTP)
                {
                    sftp = new SftpClient(host, port, UserName ?? "", Password ?? "");
                    sftp.ConnectionInfo.Timeout = TimeSpan.FromMilliseconds(TimeoutMilliseconds);
                    // SSH.NET can wait for ever on a server that never says "SSH-" (an FTP server, say).
                    SftpClient client = sftp;
                    if (!Task.Run(() => client.Connect()).Wait(TimeoutMilliseconds))
                        throw new TimeoutException("No SSH server answered");
                }
                else
                {
                    ftp = new FtpClient(host, UserName ?? "", Password ?? "", port);
                    ftp.Config.ConnectTimeout = TimeoutMilliseconds;
                    ftp.Config.ReadTimeout = TimeoutMilliseconds;
                    ftp.Config.DataConnectionConnectTimeout = TimeoutMilliseconds;
                    ftp.Config.DataConnectionReadTimeout = TimeoutMilliseconds;
                    ftp.Config.DataConnectionType = FtpDataConnectionType.AutoPassive;
                    ftp.Connect();
                }
            }
            catch (Exception e)
            {
                Close();
                throw Translate(e, host, port, null);
            }
        }

        public void UploadByteArray(byte[] bytes, string remoteFile)
        {
            try
            {
                if (sftp != null)
                {
                    using (var stream = new MemoryStream(bytes))
                        sftp.UploadFile(stream, remoteFile, true);
                }
                else if (ftp != null)
                {
                    if (ftp.UploadBytes(bytes, remoteFile, FtpRemoteExists.Overwrite) == FtpStatus.Failed)
                        throw new FTPException("Upload failed: " + remoteFile);
                }
                else
                {
                    throw new FTPException("Not connected");
                }
            }
            catch (Exception e)
            {
                throw Translate(e, ServerAddress, ServerPort, null);
            }
        }

        public byte[] DownloadByteArray(string remoteFile)
        {
            try
            {
                if (sftp != null)
                {
                    using (var stream = new MemoryStream())
                    {
                        sftp.DownloadFile(remoteFile, stream);
                        return stream.ToArray();
                    }
                }
                if (ftp != null)
                {
                    if (!ftp.DownloadBytes(out byte[] bytes, remoteFile))
                        throw new NotSupportedException("Remote file not found: " + remoteFile);
                    return bytes;
                }
                throw new FTPException("Not connected");
            }
            catch (Exception e)
            {
                throw Translate(e, ServerAddress, ServerPort, remoteFile);
            }
        }

        public void DownloadFile(string localPath, string remoteFile)
        {
            byte[] bytes = DownloadByteArray(remoteFile);
            File.WriteAllBytes(localPath, bytes);
        }

        public void Close()
        {
            if (ftp != null)
            {
                try { if (ftp.IsConnected) ftp.Disconnect(); } catch (Exception) { }
                ftp.Dispose();
                ftp = null;
            }
            if (sftp != null)
            {
                try { if (sftp.IsConnected) sftp.Disconnect(); } catch (Exception) { }
                sftp.Dispose();
                sftp = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        // An empty or unknown host name is a FormatException, which FtpTransfer reports as InvalidHost.
        private static string ResolveHost(string address)
        {
            string host = (address ?? "").Trim();
            if (host.Length == 0)
                throw new FormatException("No server address given");
            if (IPAddress.TryParse(host, out IPAddress ip))
                return ip.ToString();
            IPAddress[] found;
            try
            {
                found = Dns.GetHostAddresses(host);
            }
            catch (Exception e) when (e is SocketException || e is ArgumentException)
            {
                throw new FormatException("Unknown host: " + host, e);
            }
            IPAddress chosen = found.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? found.FirstOrDefault();
            if (chosen == null)
                throw new FormatException("Unknown host: " + host);
            return chosen.ToString();
        }

        private static Exception Translate(Exception e, string host, int port, string remoteFile)
        {
            if (e is AggregateException && e.InnerException != null)
                return Translate(e.InnerException, host, port, remoteFile);
            // FluentFTP wraps the real cause of a failed transfer.
            if (e is FtpException && !(e is FtpCommandException) && e.InnerException != null)
                return Translate(e.InnerException, host, port, remoteFile);

            switch (e)
            {
                case FTPException _:
                case NotSupportedException _:
                case FormatException _:
                    return e;
                case FtpAuthenticationException _:
                    return new FTPAuthenticationException(e.Message, e);
                case SshAuthenticationException _:
                    return new SFTPAuthenticationException(e.Message, e);
                case SftpPathNotFoundException _:
                    return new NotSupportedException("Remote file not found: " + remoteFile, e);
                case FtpCommandException c when remoteFile != null && c.CompletionCode == "550":
                    return new NotSupportedException("Remote file not found: " + remoteFile, e);
                case SocketException _:
                case TimeoutException _:
                case SshConnectionException _:
                case SshOperationTimeoutException _:
                case IOException _:
                    return new IOException("Could not connect to " + host + ":" + port + ": " + e.Message, e);
                case SshException _:
                    return new SFTPException(e.Message, e);
                case FtpException _:
                    return new FTPException(e.Message, e);
                default:
                    return e;
            }
        }
    }
}
