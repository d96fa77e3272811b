namespace VelriVia
{
    /// <summary>
    /// Opens the licensing client for one product identity and licence store.
    /// </summary>
    public static class LicensingFactory
    {
        /// <summary>
        /// The identity must be non-empty; the parent folder of storagePath must exist. hostId
        /// becomes the client's custom host id. Each call opens a new client, which the caller
        /// disposes.
        /// </summary>
        public static ILicensing GetLicensing(byte[] identity, string storagePath, string hostId)
        {
            return new global::App.Licensing.LicensingClient(identity, identity == null ? null : (byte[])identity.Clone(), storagePath, hostId);
        }
    }
}
