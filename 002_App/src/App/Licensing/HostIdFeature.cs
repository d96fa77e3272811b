/*
 * Owns a native host id handle created from a type and string value, and reads the value and type
 * back through the store, each read routed through the error dispatcher.
 */
using App.Licensing.Core;
using VelriVia;

namespace App.Licensing;

internal sealed class HostIdFeature : LicenseContextBase
{
	internal HostIdFeature(IProductContext context, HostIdEnum hostIdType, string hostIdValue)
		: base(context)
	{
		CreateHandle(hostIdType, hostIdValue);
	}

	private void CreateHandle(HostIdEnum hostIdType, string hostIdValue)
	{
		SetHandle(new HostIdHandle(base.GetContext(), hostIdType, hostIdValue));
	}

	protected override void DisposeCore(bool disposing)
	{
		base.DisposeCore(disposing);
	}

	internal string GetHostIdValue()
	{
		return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(ReadHostIdValue), this);
	}

	internal HostIdEnum GetHostIdType()
	{
		// The dispatcher returns a raw uint that is cast back to the enum; a number outside the
		// enum's members is kept as-is by the cast.
		return (HostIdEnum)GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(ReadHostIdType), this);
	}

	/// <summary>
	/// Returns false for the eight listed types and true for every other value, including types not
	/// named here.
	/// </summary>
	internal static bool IsUserDefinedHostId(HostIdEnum hostIdType)
	{
		switch (hostIdType)
		{
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_LONGHOSTID:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_ETHERNET:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_VSN:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_INTERNET6:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_FLEXID9:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_FLEXID10:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_VM_UUID:
			case HostIdEnum.ELVAVEL_HOSTID_TYPE_CONTAINER_ID:
				return false;
			default:
				return true;
		}
	}

	private string ReadHostIdValue()
	{
		return GetStore().GetHostIdString((nint)GetHandle());
	}

	private uint ReadHostIdType()
	{
		return GetStore().GetHostIdType((nint)GetHandle());
	}
}
