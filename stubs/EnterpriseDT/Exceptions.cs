// Stand-in for the commercial EnterpriseDT FTP library, written from its callers (FtpTransfer.cs).
using System;

namespace EnterpriseDT.Net.Ftp
{
    /// <summary>A failure reported by the FTP server (answers FtpTransfer maps to Unknown).</summary>
    public class FTPException : Exception
    {
        public FTPException(string message) : base(message) { }
        public FTPException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The FTP server refused the user name or password.</summary>
    public class FTPAuthenticationException : FTPException
    {
        public FTPAuthenticationException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace EnterpriseDT.Net.Ftp.Ssh
{
    /// <summary>A failure reported by the SFTP (SSH) server.</summary>
    public class SFTPException : FTPException
    {
        public SFTPException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The SFTP (SSH) server refused the user name or password.</summary>
    public class SFTPAuthenticationException : SFTPException
    {
        public SFTPAuthenticationException(string message, Exception inner) : base(message, inner) { }
    }
}
