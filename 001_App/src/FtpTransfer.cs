/*
 * Moves files between this machine and a RenvofenDevice over FTP or SFTP, using the device's
 * address, port, user name and protocol. All three methods build the connection the same way and
 * unprotect the stored password with DPAPI for the current user. UploadFile lets failures
 * propagate. The two download methods map known exceptions to a ConnectionStatus so that callers
 * can tell bad credentials, connection failures and missing files apart.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Ssh;
using SecureRENVOFENSystemTool.src;

namespace App
{
    internal class FtpTransfer
    {
        /// <summary>
        /// Returns true whenever it returns at all. Any connect or upload failure propagates to the
        /// caller after the finally block has disposed the connection.
        /// </summary>
        public static bool UploadFile(RenvofenDevice device, byte[] data, string remoteFile)
        {
            bool result = true;
            SecureFTPConnection secureFTPConnection = new SecureFTPConnection();
            secureFTPConnection.LicenseOwner = Assets.ResourceKeys.hX();
            secureFTPConnection.LicenseKey = Assets.ResourceKeys.hx();
            secureFTPConnection.ServerAddress = device.Address;
            secureFTPConnection.ServerPort = device.Port;
            secureFTPConnection.UserName = device.UserName;
            // The bytes come from ParseDeviceFile, so this works only for the Windows user who
            // parsed the device file and only with the same entropy.
            secureFTPConnection.Password = Encoding.UTF8.GetString(ProtectedData.Unprotect(device.UserPassword.ToArray<byte>(), AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser));
            secureFTPConnection.Protocol = ((device.Protocol == AppConstants.AccessProtocol.ProtocolFTP) ? FileTransferProtocol.FTP : FileTransferProtocol.SFTP);
            secureFTPConnection.ServerValidation = SecureFTPServerValidationType.None;
            try
            {
                secureFTPConnection.Connect();
                secureFTPConnection.UploadByteArray(data, remoteFile);
                secureFTPConnection.Close();
            }
            finally
            {
                secureFTPConnection.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Saves remoteFile to localPath and returns Success, or returns a status mapped from the
        /// first matching catch. Each path disposes the connection exactly once.
        /// </summary>
        public static AppConstants.ConnectionStatus DownloadFile(RenvofenDevice device, string remoteFile, string localPath)
        {
            AppConstants.ConnectionStatus result = AppConstants.ConnectionStatus.Success;
            SecureFTPConnection secureFTPConnection = new SecureFTPConnection();
            secureFTPConnection.LicenseOwner = Assets.ResourceKeys.hX();
            secureFTPConnection.LicenseKey = Assets.ResourceKeys.hx();
            secureFTPConnection.ServerAddress = device.Address;
            secureFTPConnection.ServerPort = device.Port;
            secureFTPConnection.UserName = device.UserName;
            secureFTPConnection.Password = Encoding.UTF8.GetString(ProtectedData.Unprotect(device.UserPassword.ToArray<byte>(), AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser));
            secureFTPConnection.Protocol = ((device.Protocol == AppConstants.AccessProtocol.ProtocolFTP) ? FileTransferProtocol.FTP : FileTransferProtocol.SFTP);
            secureFTPConnection.ServerValidation = SecureFTPServerValidationType.None;
            try
            {
                secureFTPConnection.Connect();
                secureFTPConnection.DownloadFile(localPath, remoteFile);
                secureFTPConnection.Close();
                secureFTPConnection.Dispose();
            }
            catch (SFTPAuthenticationException)
            {
                secureFTPConnection.Dispose();
                result = AppConstants.ConnectionStatus.IncorrectCredentials;
            }
            catch (SFTPException ex)
            {
                secureFTPConnection.Dispose();
                // An SFTP error whose message contains hY() is treated as a credential failure;
                // any other SFTP error maps to Unknown.
                if (ex.Message.IndexOf(Assets.ResourceKeys.hY(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result = AppConstants.ConnectionStatus.IncorrectCredentials;
                }
                else
                {
                    result = AppConstants.ConnectionStatus.Unknown;
                }
            }
            catch (FTPAuthenticationException)
            {
                secureFTPConnection.Dispose();
                result = AppConstants.ConnectionStatus.IncorrectCredentials;
            }
            catch (FTPException)
            {
                secureFTPConnection.Dispose();
                result = AppConstants.ConnectionStatus.Unknown;
            }
            catch (IOException)
            {
                secureFTPConnection.Dispose();
                result = AppConstants.ConnectionStatus.CouldNotConnect;
            }
            catch (SocketException)
            {
                secureFTPConnection.Dispose();
                result = AppConstants.ConnectionStatus.Unknown;
            }
            catch (NotSupportedException ex2)
            {
                if (ex2.Message.IndexOf(Assets.ResourceKeys.hy(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result = AppConstants.ConnectionStatus.ResumeNotSupported;
                }
                else
                {
                    result = AppConstants.ConnectionStatus.FileNotFound;
                }
                secureFTPConnection.Dispose();
            }
            catch (FormatException)
            {
                secureFTPConnection.Dispose();
                result = AppConstants.ConnectionStatus.InvalidHost;
            }
            return result;
        }
        /// <summary>
        /// Downloads remoteFile into memory. On success the ref array is replaced with the
        /// downloaded bytes; on a caught failure it is left as the caller passed it and a
        /// non-Success status is returned.
        /// </summary>
        public static AppConstants.ConnectionStatus DownloadBytes(RenvofenDevice device, string remoteFile, ref byte[] data)
        {
            AppConstants.ConnectionStatus result = AppConstants.ConnectionStatus.Success;
            SecureFTPConnection secureFTPConnection = new SecureFTPConnection();
            secureFTPConnection.LicenseOwner = Assets.ResourceKeys.hX();
            secureFTPConnection.LicenseKey = Assets.ResourceKeys.hx();
            secureFTPConnection.ServerAddress = device.Address;
            secureFTPConnection.ServerPort = device.Port;
            secureFTPConnection.UserName = device.UserName;
            secureFTPConnection.Password = Encoding.UTF8.GetString(ProtectedData.Unprotect(device.UserPassword.ToArray<byte>(), AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser));
            secureFTPConnection.Protocol = ((device.Protocol == AppConstants.AccessProtocol.ProtocolFTP) ? FileTransferProtocol.FTP : FileTransferProtocol.SFTP);
            secureFTPConnection.ServerValidation = SecureFTPServerValidationType.None;
            try
            {
                secureFTPConnection.Connect();
                // The connection is not closed inside the try; closing and disposing happen once,
                // after the catch blocks.
                data = secureFTPConnection.DownloadByteArray(remoteFile);
            }
            catch (SFTPAuthenticationException)
            {
                result = AppConstants.ConnectionStatus.IncorrectCredentials;
            }
            catch (SFTPException ex)
            {
                if (ex.Message.IndexOf(Assets.ResourceKeys.hY(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result = AppConstants.ConnectionStatus.IncorrectCredentials;
                }
                else
                {
                    result = AppConstants.ConnectionStatus.Unknown;
                }
            }
            catch (FTPAuthenticationException)
            {
                result = AppConstants.ConnectionStatus.IncorrectCredentials;
            }
            catch (FTPException)
            {
                result = AppConstants.ConnectionStatus.Unknown;
            }
            catch (IOException ex2)
            {
                // The message test is ordinal, so it is case-sensitive, unlike the other message
                // tests in this class.
                if (ex2.Message.IndexOf(Assets.ResourceKeys.hZ(), StringComparison.Ordinal) >= 0)
                {
                    result = AppConstants.ConnectionStatus.FileNotFound;
                }
                else
                {
                    result = AppConstants.ConnectionStatus.CouldNotConnect;
                }
            }
            catch (SocketException)
            {
                result = AppConstants.ConnectionStatus.Unknown;
            }
            catch (NotSupportedException ex3)
            {
                if (ex3.Message.IndexOf(Assets.ResourceKeys.hy(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result = AppConstants.ConnectionStatus.ResumeNotSupported;
                }
                else
                {
                    result = AppConstants.ConnectionStatus.FileNotFound;
                }
            }
            catch (FormatException)
            {
                result = AppConstants.ConnectionStatus.InvalidHost;
            }
            secureFTPConnection.Close();
            secureFTPConnection.Dispose();
            return result;
        }
    }
}
