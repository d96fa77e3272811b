/*
 * SafeContextHandle for a native list that releases the list through the store on dispose, unless
 * it was created with skipRelease.
 */
using System;
using App.Licensing.Core;

namespace App.Licensing;

internal sealed class ListHandle : SafeContextHandle
{
	/// <summary>
	/// When true, Dispose leaves the native list unreleased and only marks this wrapper disposed.
	/// </summary>
	private bool skipRelease;

	public ListHandle(IProductContext context, IntPtr nativeHandle)
		: base(context)
	{
		AssignHandle(nativeHandle);
	}

	public ListHandle(IProductContext context, IntPtr nativeHandle, bool skipRelease)
		: base(context)
	{
		AssignHandle(nativeHandle);
		this.skipRelease = skipRelease;
	}

	private void AssignHandle(IntPtr nativeHandle)
	{
		handle = nativeHandle;
	}

	protected override void Dispose(bool disposing)
	{
		// Returns immediately once isDisposed is set, so a second Dispose does not call
		// ReleaseList again.
		if (isDisposed)
		{
			return;
		}
		if (!IsInvalid && !IsClosed && !skipRelease)
		{
			GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate
			{
				// An error report is passed only on the explicit-dispose path; with disposing
				// false, IntPtr.Zero is passed instead.
				return GetStore().ReleaseList(ref handle, disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);
			}), this);
		}
		base.Dispose(disposing);
	}
}
