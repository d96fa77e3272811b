using System;
using App.Licensing.Core;

namespace LicenseClient
{
    /// <summary>
    /// A view of the licences the store still holds: those of the manager's list whose native
    /// handle is still valid.
    /// </summary>
    internal sealed class LicenseStoreSession : IDisposable
    {
        private readonly LicenseList held = new LicenseList();

        internal LicenseStoreSession(IProductContext context)
        {
            foreach (VelriVia.ILicense license in context.GetSettings().GetLicenseList().Copy())
            {
                if (!((License)license).IsHandleInvalid()) held.Add(license);
            }
        }

        internal LicenseList GetLicenses() => held.Copy();

        internal LicenseList GetLicenses(string feature)
        {
            LicenseList result = new LicenseList();
            result.AddRange(held.FindAll(license => license.Name == feature));
            return result;
        }

        internal int GetLicenseCount() => held.Count;

        internal bool Contains(License license) => held.Contains(license);

        public void Dispose()
        {
        }
    }
}
