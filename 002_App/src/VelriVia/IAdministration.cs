namespace VelriVia
{
    /// <summary>
    /// Deletion of stored licensing data.
    /// </summary>
    public interface IAdministration
    {
        bool Delete(DeleteOption option);

        void DeleteShortCode(int templateId);

        void DeleteTrustedStorageServerInstance(LicenseServerInstance instance);
    }
}
