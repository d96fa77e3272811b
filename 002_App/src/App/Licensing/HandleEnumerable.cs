/*
 * Wraps a native list handle so its element pointers can be enumerated with foreach. The count and
 * each element are read by index through the store, and every native call is routed through the
 * context's error dispatcher with this object as the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Licensing.Core;

namespace App.Licensing;

internal sealed class HandleEnumerable : LicenseContextBase, IEnumerable<IntPtr>, IEnumerable
{
	public HandleEnumerable(IProductContext context, ListHandle listHandle)
		: base(context)
	{
		SetHandle(listHandle);
	}

	protected override void DisposeCore(bool disposing)
	{
		base.DisposeCore(disposing);
	}

	internal uint GetCount()
	{
		uint count = 0u;
		GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().GetListCount((nint)GetHandle(), out count, (nint)GetDispatcher().GetErrorReport())), this);
		return count;
	}

	private bool TryGetElement(out IntPtr element, uint index)
	{
		IntPtr value = IntPtr.Zero;
		element = IntPtr.Zero;
		if (!GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().GetListElement((nint)GetHandle(), out value, index, (nint)GetDispatcher().GetErrorReport())), this))
		{
			return false;
		}
		element = value;
		return true;
	}

	public IEnumerator<IntPtr> GetEnumerator()
	{
		// The count is read once when enumeration starts, not when GetEnumerator is called,
		// because the iterator body runs lazily on the first MoveNext.
		int count = (int)GetCount();
		for (int index = 0; index < count; index++)
		{
			// A failed read or a zero pointer ends the sequence early, so fewer than count
			// elements may be yielded.
			if (!TryGetElement(out var element, (uint)index) || element == IntPtr.Zero)
			{
				yield break;
			}
			yield return element;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
