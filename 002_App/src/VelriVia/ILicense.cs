/*
 * Represents an acquired license: name, version, count, returnable, stale and valid flags, return
 * and release actions, and requestor and acquisition IDs.
 */
using System;

namespace VelriVia
{
    public interface ILicense : IExtendedLicensingAttributes
	{
		String Name { get; }

		String Version { get; }

		long Count { get; }

		bool IsReturnable { get; }

		bool IsStale { get; }

		bool IsValid { get; }

		bool ReturnLicense();

		bool ReleaseLicense();

		String RequestorID { get; }

		String AcquisitionID { get; }
	}
}
