/*
 * Joins the license, extended-attribute and disposal contracts into one interface that also adds a
 * handle-validity check.
 */
using VelriVia;

namespace LicenseSources
{
    internal interface ILicenseSource : ILicense, IExtendedLicensingAttributes, System.IDisposable
    {
        [System.Runtime.CompilerServices.SpecialName]
        bool IsHandleInvalid();

    }
}
