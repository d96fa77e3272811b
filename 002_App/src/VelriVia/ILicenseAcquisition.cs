/*
 * Acquires licenses by feature name, with an optional version and count. It also returns or
 * releases a license, reports available counts for a name and version, and lists held licenses,
 * either all of them or those for one feature.
 */
using System.Collections.ObjectModel;

namespace VelriVia
{
    public interface ILicenseAcquisition
    {
        ILicense Acquire(string featurename, string version, long count);
		
		ILicense Acquire(string featurename, string version);

		ILicense Acquire(string featurename, long count);

		ILicense Acquire(string featurename);

		bool Return(ILicense license);

		bool Release(ILicense license);

		IFeatureInformation AvailableAcquisitionCount(string name, string version);

		ReadOnlyCollection<ILicense> Licenses();

		ReadOnlyCollection<ILicense> Licenses(string featureName);
	}
}
