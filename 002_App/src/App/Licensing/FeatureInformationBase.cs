/*
 * Immutable name, version and count record for a feature; the uncounted flag is computed once at
 * construction with the same sentinel test LicenseFeature uses.
 */
using App.Licensing.Responses;
using VelriVia;

namespace App.Licensing;

internal sealed class FeatureInformationBase : IFeatureInformation
{
	public string A() => Name;

	private readonly string name;

	private readonly string version;

	private readonly long count;

	private readonly bool isUncounted;

	public FeatureInformationBase(string name, string version, long count)
	{
		this.name = name;
		this.version = version;
		this.count = count;
		isUncounted = LicenseFeature.IsUncountedValue(count);
	}

	public string Name => name;

	public string Version => version;

	public long Count => count;

	public bool IsUncounted => isUncounted;
}
