/*
 * Holds the name, identity bytes, host ID and storage path for licensing setup.
 */
namespace VelriVia
{
    public interface ILicensingOptions
    {
        string Name { get; set; }

        byte[] Identity { get; set; }

        string HostId { get; set; }

        string StoragePath { get; set; }
    }
}
