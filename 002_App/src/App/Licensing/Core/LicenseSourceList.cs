/*
 * A plain list of LicenseSource entries that adds no members.
 */
namespace App.Licensing.Core
{
	internal class LicenseSourceList : System.Collections.Generic.List<App.Licensing.LicenseSource>
	{
	}
}
