/*
 * Disposable top-level entry point that exposes the license manager, private data source and
 * administration, a custom host ID, error text by int or ErrorCode, Close, and the version.
 */
namespace VelriVia
{
    public interface ILicensing : System.IDisposable
    {
        ILicenseManager LicenseManager { get; }
        /// <summary>
        /// Short name of LicenseManager.
        /// </summary>
        ILicenseManager A();

        IPrivateDataSource PrivateDataSource { get; }

        IAdministration Administration { get; }

        string CustomHostId { get; set; }

        string GetErrorDescription(int code);

        string GetErrorDescription(ErrorCode code);

        void Close();

        string Version { get; }
    }
}
