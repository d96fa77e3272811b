/*
 * Snapshot of one licensed feature read from a native feature handle. Create runs the private
 * constructor under the context's error dispatcher. The constructor pulls every scalar, status
 * field and date part in one GetFeatureDetails call, turns the date parts into DateTime values,
 * derives perpetual and metered-undo state, and then loads host ids. After construction no field
 * is reassigned; only the grace-period and remaining-undo queries change over time, because they
 * compare against the current clock. ToString renders the snapshot as one comma-separated line
 * followed by indented status lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using App.Licensing.Core;
using App.Licensing.Storage;
using VelriVia;

namespace App.Licensing.Responses;

internal sealed class LicenseFeature : IFeature, IFeatureInformation, IExtendedLicensingAttributes, IHostIdCollection
{
	public string A() => Name;
	public DateTime? C() => Expiration;

	internal const string UncountedText = "uncounted";

	/// <summary>
	/// Sentinel count meaning uncounted; it equals int.MaxValue and matches the literal checked by
	/// IsUncountedValue.
	/// </summary>
	private const long UncountedCount = 2147483647L;

	private const string Separator = ", ";

	private const string Indent = "     ";

	private readonly string name;

	private readonly string version;

	private readonly string vendorString;

	private readonly string issuer;

	private readonly string notice;

	private readonly string serialNumber;

	private readonly long count;

	/// <summary>
	/// Set only when the feature was read with acquisition; otherwise it stays 0.
	/// </summary>
	private readonly long availableAcquisitionCount;

	private readonly long maxCount;

	private readonly DateTime? expiration;

	private readonly DateTime? finalExpiration;

	private readonly DateTime? entitlementExpiration;

	private readonly DateTime? issued;

	private readonly DateTime? startDate;

	private readonly bool isPerpetual;

	/// <summary>
	/// Raw native status code, exposed cast to ErrorCode by ValidStatusForAcquisition.
	/// </summary>
	private int acquisitionStatus;

	private int servingStatus;

	private bool isPreview;

	private bool isServed;

	private bool isMetered;

	private bool isMeteredReusable;

	/// <summary>
	/// Set only for metered, non-reusable features with a positive undo interval; null otherwise.
	/// </summary>
	private readonly TimeSpan? meteredUndoInterval;

	/// <summary>
	/// Local clock time at construction plus the native remaining-undo seconds;
	/// UndoIntervalRemaining counts down to it.
	/// </summary>
	private readonly DateTime? undoDeadline;

	/// <summary>
	/// Host id strings grouped by host id type, filled by FetchHostIds during construction.
	/// </summary>
	private Dictionary<HostIdEnum, List<string>> hostIds;

	private VelriVia.LicenseServerInstance serverInstance;

	/// <summary>
	/// A null context throws directly. Otherwise construction runs inside the dispatcher's Invoke,
	/// and result stays null when TryCreate reports failure.
	/// </summary>
	public static LicenseFeature Create(IProductContext context, bool withAcquisition, IntPtr handle)
	{
		if (context == null)
		{
			throw new VelriVia.InvalidParameterException(Localizer.Localize("Context cannot be null"));
		}
		LicenseFeature result = null;
		ErrorDispatcher source = context.GetState();
		source.Invoke(new ErrorDispatcher.BoolCall(() => TryCreate(context, withAcquisition, handle, source, out result)), null);
		return result;
	}

	/// <summary>
	/// Turns the InvalidOperationException thrown on a failed native read into a false result for
	/// the dispatcher; other exceptions, such as InvalidParameterException for a zero handle,
	/// propagate.
	/// </summary>
	private static bool TryCreate(IProductContext context, bool withAcquisition, IntPtr handle, ErrorDispatcher dispatcher, out LicenseFeature feature)
	{
		try
		{
			feature = new LicenseFeature(context, withAcquisition, handle, dispatcher);
		}
		catch (InvalidOperationException)
		{
			feature = null;
			return false;
		}
		return true;
	}

	private LicenseFeature(IProductContext context, bool withAcquisition, IntPtr handle, ErrorDispatcher dispatcher)
	{
		if (context == null)
		{
			throw new VelriVia.InvalidParameterException(Localizer.Localize("Context cannot be null"));
		}
		if (handle == IntPtr.Zero)
		{
			throw new VelriVia.InvalidParameterException(Localizer.Localize("feature parameter is not valid"));
		}
		// One native call fills all text fields, the counts, the two status fields, the metered
		// flags, and six uint parts for each of five dates; withAcquisition is passed as byte 0 or
		// 1.
		if (!context.GetCache().GetFeatureDetails((nint)context.GetHostContext().GetHandle(), handle, Convert.ToByte(withAcquisition), out name, out version, out vendorString, out issuer, out notice, out serialNumber, out int rawCount, out int rawAvailableCount, out int rawMaxCount, out uint expiration1, out uint expiration2, out uint expiration3, out uint expiration4, out uint expiration5, out uint expiration6, out uint entitlement1, out uint entitlement2, out uint entitlement3, out uint entitlement4, out uint entitlement5, out uint entitlement6, out uint final1, out uint final2, out uint final3, out uint final4, out uint final5, out uint final6, out uint issued1, out uint issued2, out uint issued3, out uint issued4, out uint issued5, out uint issued6, out uint start1, out uint start2, out uint start3, out uint start4, out uint start5, out uint start6, out acquisitionStatus, out servingStatus, out byte preview, out byte served, out byte metered, out byte meteredReusable, out int instance, out uint undoInterval, out int undoRemaining, (nint)dispatcher.GetErrorReport()))
		{
			throw new InvalidOperationException("InvalidOperationException");
		}
		count = rawCount;
		maxCount = rawMaxCount;
		isPreview = Convert.ToBoolean(preview);
		isServed = Convert.ToBoolean(served);
		isMetered = Convert.ToBoolean(metered);
		isMeteredReusable = Convert.ToBoolean(meteredReusable);
		serverInstance = (VelriVia.LicenseServerInstance)instance;
		uint undoRemainingSeconds = (uint)undoRemaining;
		if (withAcquisition)
		{
			availableAcquisitionCount = rawAvailableCount;
		}
		// CreateDate combines each group of six parts into a nullable date.
		expiration = context.GetCache().CreateDate(expiration1, expiration2, expiration3, expiration4, expiration5, expiration6);
		entitlementExpiration = context.GetCache().CreateDate(entitlement1, entitlement2, entitlement3, entitlement4, entitlement5, entitlement6);
		finalExpiration = context.GetCache().CreateDate(final1, final2, final3, final4, final5, final6);
		issued = context.GetCache().CreateDate(issued1, issued2, issued3, issued4, issued5, issued6);
		startDate = context.GetCache().CreateDate(start1, start2, start3, start4, start5, start6);
		// Perpetual means the raw expiration equals ActivationChannel.MinimumDate; the Expiration
		// getter then reports null.
		isPerpetual = IsPerpetualDate(expiration);
		if (isMetered && !isMeteredReusable && undoInterval > 0)
		{
			// The interval arrives in seconds and is scaled by 10,000,000 ticks per second, so 300
			// seconds gives 3,000,000,000 ticks, which is five minutes.
			meteredUndoInterval = new TimeSpan((long)undoInterval * 10000000L);
			// The deadline is fixed at construction, so the remaining interval is measured from
			// when this object was built.
			undoDeadline = DateTime.Now;
			undoDeadline = undoDeadline.Value.AddSeconds(undoRemainingSeconds);
		}
		hostIds = new Dictionary<HostIdEnum, List<string>>();
		// A failed host id fetch aborts construction the same way a failed detail read does.
		if (!context.GetCache().FetchHostIds(ref hostIds, handle, (nint)dispatcher.GetErrorReport()))
		{
			throw new InvalidOperationException("InvalidOperationException");
		}
	}

	public string Name => name;

	public string Version => version;

	public DateTime? Expiration
	{
		get
		{
			if (!IsPerpetual)
			{
				return expiration;
			}
			return null;
		}
	}

	public DateTime? FinalExpiration
	{
		get
		{
			// A final expiration equal to the minimum date is reported as null, as Expiration does
			// for a perpetual date; a missing value also returns null.
			if (!finalExpiration.HasValue || finalExpiration != ActivationChannel.MinimumDate)
			{
				return finalExpiration;
			}
			return null;
		}
	}

	public DateTime? EntitlementExpiration
	{
		get
		{
			if (!entitlementExpiration.HasValue || entitlementExpiration != ActivationChannel.MinimumDate)
			{
				return entitlementExpiration;
			}
			return null;
		}
	}

	public bool IsInGracePeriod
	{
		get
		{
			DateTime now = DateTime.Now;
			DateTime? dateTime = entitlementExpiration;
			// In grace when the entitlement has ended (at or before now) and the final expiration
			// is absent or still ahead. For example, an entitlement that ended yesterday with a
			// final date of tomorrow gives true, while no entitlement date gives false.
			if (dateTime.HasValue && dateTime <= now)
			{
				dateTime = finalExpiration;
				if (!dateTime.HasValue || dateTime > now)
				{
					return true;
				}
			}
			return false;
		}
	}

	public bool IsPerpetual => isPerpetual;

	/// <summary>
	/// Uncounted is decided only by the count equalling 2147483647, the same sentinel
	/// FeatureInformationBase uses.
	/// </summary>
	public bool IsUncounted => IsUncountedValue(count);

	public long UncountedValue => 2147483647L;

	internal static bool IsUncountedValue(long value)
	{
		return value == 2147483647L;
	}

	internal static bool IsPerpetualDate(DateTime? date)
	{
		// A null date is never perpetual.
		if (date.HasValue)
		{
			return date.Value == ActivationChannel.MinimumDate;
		}
		return false;
	}

	public long Count => count;

	public long MaxCount => maxCount;

	public long AvailableAcquisitionCount => availableAcquisitionCount;

	public string VendorString => vendorString;

	public string Issuer => issuer;

	public DateTime? Issued => issued;

	public string Notice => notice;

	public string SerialNumber => serialNumber;

	public DateTime? StartDate => startDate;

	public ErrorCode ValidStatusForAcquisition()
	{
		return (ErrorCode)acquisitionStatus;
	}

	[Obsolete("ValidStatusForServing is deprecated. This function is no longer relevant to the client kit.")]
	public ErrorCode ValidStatusForServing()
	{
		return (ErrorCode)servingStatus;
	}

	public bool IsPreview => isPreview;

	public bool IsServed => isServed;

	public bool IsMetered => isMetered;

	public bool IsMeteredReusable => isMeteredReusable;

	public TimeSpan? MeteredUndoInterval => meteredUndoInterval;

	public TimeSpan? UndoIntervalRemaining
	{
		get
		{
			// Only metered, non-reusable features with a recorded deadline have a remaining
			// interval.
			if (!isMetered || isMeteredReusable || !undoDeadline.HasValue)
			{
				return null;
			}
			DateTime now = DateTime.Now;
			long ticks;
			// Past the deadline the remaining interval clamps to zero instead of going negative.
			if (now < undoDeadline.Value)
			{
				ticks = undoDeadline.Value.Ticks - now.Ticks;
			}
			else
			{
				ticks = 0L;
			}
			return new TimeSpan(ticks);
		}
	}

	public VelriVia.LicenseServerInstance ServerInstance => serverInstance;

	public Dictionary<HostIdEnum, List<string>> HostIds => hostIds;

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(Name);
		stringBuilder.Append(", ");
		stringBuilder.Append(Version);
		// Preview features also list Max Count, while other features show only Count; either count
		// equal to 2147483647 prints as uncounted.
		if (IsPreview)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(Localizer.Localize("Type=preview"));
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Count={0}"), IsUncounted ? Localizer.Localize("uncounted") : Count.ToString()));
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Max Count={0}"), (maxCount == 2147483647L) ? Localizer.Localize("uncounted") : MaxCount.ToString()));
		}
		else
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Count={0}"), IsUncounted ? Localizer.Localize("uncounted") : Count.ToString()));
		}
		if (IsServed)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append("isServed");
		}
		// Perpetual expirations print as permanent; Expiration.HasValue is false for them, so
		// IsPerpetual is checked first.
		if (IsPerpetual || Expiration.HasValue)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Expiration={0}"), IsPerpetual ? Localizer.Localize("permanent") : Expiration.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)));
		}
		// The raw fields are tested with IsPerpetualDate because the public getters return null
		// for minimum dates, which would otherwise hide the permanent case.
		if (IsPerpetualDate(finalExpiration) || FinalExpiration.HasValue)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Final Expiration={0}"), IsPerpetualDate(finalExpiration) ? Localizer.Localize("permanent") : FinalExpiration.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)));
		}
		if (IsPerpetualDate(entitlementExpiration) || EntitlementExpiration.HasValue)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Entitlement Expiration={0}"), IsPerpetualDate(entitlementExpiration) ? Localizer.Localize("permanent") : EntitlementExpiration.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)));
		}
		if (IsMetered)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Model=metered{0}"), IsMeteredReusable ? " reusable" : string.Empty));
			// The undo interval is printed in seconds and only when it is positive.
			if (meteredUndoInterval.HasValue && meteredUndoInterval.Value.TotalSeconds > 0.0)
			{
				stringBuilder.Append(", ");
				stringBuilder.Append(string.Format(Localizer.Localize(" Undo Interval={0}"), meteredUndoInterval.Value.TotalSeconds));
			}
		}
		if (!string.IsNullOrEmpty(VendorString))
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Vendor String={0}"), VendorString));
		}
		if (!string.IsNullOrEmpty(Issuer))
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Issuer={0}"), Issuer));
		}
		if (Issued.HasValue)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Issued={0}"), Issued.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)));
		}
		if (!string.IsNullOrEmpty(Notice))
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Notice={0}"), Notice));
		}
		if (!string.IsNullOrEmpty(SerialNumber))
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("SN={0}"), SerialNumber));
		}
		if (StartDate.HasValue)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("Start={0}"), StartDate.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)));
		}
		if (ServerInstance != VelriVia.LicenseServerInstance.ELVAVEL_LICENSE_SERVER_TYPE_UNKNOWN)
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(string.Format(Localizer.Localize("License Server Instance={0}"), ServerInstance.ToString()));
		}
		// Status lines follow on their own lines, each indented by five spaces.
		stringBuilder.AppendLine(string.Empty);
		stringBuilder.Append("     ");
		if (ValidStatusForAcquisition() == ErrorCode.ELVAVEL_SUCCESS)
		{
			stringBuilder.AppendLine(Localizer.Localize("Valid for acquisition"));
		}
		else
		{
			string text = Localizer.Localize("unknown error");
			// If the description lookup throws, the localized unknown-error text is kept.
			try
			{
				text = EnumDescriptions.GetDescription(ValidStatusForAcquisition());
			}
			catch
			{
			}
			stringBuilder.AppendLine(string.Format(Localizer.Localize("Not valid for acquisition: {0}"), text));
		}
		if (IsInGracePeriod)
		{
			stringBuilder.Append("     ");
			stringBuilder.AppendLine(Localizer.Localize("In grace period"));
		}
		return stringBuilder.ToString();
	}
}
