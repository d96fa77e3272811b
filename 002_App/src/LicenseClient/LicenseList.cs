using System.Collections.Generic;
using VelriVia;

namespace LicenseClient
{
    /// <summary>
    /// The licences a LicenseManager holds.
    /// </summary>
    internal sealed class LicenseList : List<ILicense>
    {
        internal LicenseList Copy()
        {
            LicenseList copy = new LicenseList();
            copy.AddRange(this);
            return copy;
        }

        /// <summary>
        /// Returns every held licence; each return removes the licence from its manager's list,
        /// so the loop works on a copy.
        /// </summary>
        internal void ReturnAll()
        {
            foreach (ILicense license in Copy())
            {
                ((License)license).ReturnLicense();
            }
        }
    }
}
