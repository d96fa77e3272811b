/*
 * Settable holder for a name, identity bytes, host id and storage path.
 */
using VelriVia;

namespace App.Licensing
{
	internal sealed class LicensingOptions : ILicensingOptions
	{
		internal LicensingOptions()
		{
		}

		public string Name { get; set; }

		public byte[] Identity { get; set; }

		public string HostId { get; set; }

		public string StoragePath { get; set; }
	}
}
