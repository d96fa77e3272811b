/*
 * Lists the license attributes shared by IFeature and ILicense: vendor string, issuer, notice,
 * serial number, the issue, start and expiration dates, and the perpetual and metered flags.
 */
using System;

namespace VelriVia
{
    public interface IExtendedLicensingAttributes
    {
        String VendorString { get; }

        DateTime? Issued { get; }

        DateTime? Expiration { get; }
        /// <summary>
        /// Short name of Expiration.
        /// </summary>
        DateTime? C();

        DateTime? StartDate { get; }

        bool IsPerpetual { get; }

        String Issuer { get; }

        String Notice { get; }

        String SerialNumber { get; }

        bool IsMetered { get; }

        bool IsMeteredReusable { get; }

        TimeSpan? MeteredUndoInterval { get; }

        /// <summary>
        /// Both undo intervals are nullable TimeSpans, so a license may report neither.
        /// </summary>
        TimeSpan? UndoIntervalRemaining { get; }
    }
}
