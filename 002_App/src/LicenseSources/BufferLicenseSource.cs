/*
 * Turns a licence held in a byte array into a licence source for the native store.
 * BufferLicenseSource refuses a null or empty buffer and keeps an optional host name. It then
 * gives the work to a BufferLicenseHandle. The handle loads the buffer through the store's
 * LoadBufferSource, or AcquireBufferSource when acquire is true. The call runs through the
 * dispatcher, which passes it the error report.
 */
using System;
using App.Licensing.Core;
using VelriVia;

namespace LicenseSources
{
	internal sealed class BufferLicenseSource : App.Licensing.LicenseSource, IHostName
	{
		private string name;
		/// <summary>
		/// Builds the same source as the four-argument constructor with acquire false.
		/// </summary>
		public BufferLicenseSource(IProductContext context, byte[] buffer, string name) : base(context, false)
		{
			this.Setup(buffer, name, false);
		}
		public BufferLicenseSource(IProductContext context, byte[] buffer, string name, bool acquire) : base(context, acquire)
		{
			this.Setup(buffer, name, acquire);
		}
		
		protected override void InitializeSource(bool acquire)
		{
		}
		public string GetHostName()
		{
			return this.name;
		}
		private void Setup(byte[] buffer, string name, bool acquire)
		{
			if (buffer == null || buffer.Length == 0)
			{
				throw new VelriVia.InvalidParameterException(Localizer.Localize("Buffer must not be null or empty"));
			}
			// An empty name becomes null, so GetHostName returns null for both null and "".
			this.name = (string.IsNullOrEmpty(name) ? null : name);
			this.SetHandle(new BufferLicenseHandle(base.GetContext(), buffer, acquire));
		}
	
	}
	internal sealed class BufferLicenseHandle : App.Licensing.LicenseHandleBase
	{
		public BufferLicenseHandle(IProductContext context, byte[] buffer, bool acquire) : base(context)
		{
			if (buffer == null || buffer.Length == 0)
			{
				throw new VelriVia.InvalidParameterException();
			}
			this.Load(buffer, acquire);
		}
		
		protected override void InitializeHandle(bool acquire)
		{
		}
		private void Load(byte[] buffer, bool acquire)
		{
			BufferLoadState state = new BufferLoadState();
			
			{
                state.Owner = this;
                state.Buffer = buffer;
			}
			
			if (state.Buffer == null || state.Buffer.Length == 0)
			{
				return;
			}
			if (!acquire)
			{
				this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryLoadBuffer), this);
				return;
			}
			this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryAcquireBuffer), this);
		}
		/// <summary>
		/// Holds the owner and the buffer so that each load method fits the dispatcher's
		/// parameterless BoolCall. Each method writes the native handle straight into the owner's
		/// handle field.
		/// </summary>
		private sealed class BufferLoadState
		{
			public BufferLicenseHandle Owner;
			public byte[] Buffer;
			
			public BufferLoadState()
			{
			}
			
			internal bool TryLoadBuffer()
			{
				return Owner.GetStore().LoadBufferSource(out Owner.handle, Owner.GetServices().GetHandle(), Buffer, Owner.GetDispatcher().GetErrorReport());
			}
			internal bool TryAcquireBuffer()
			{
				return Owner.GetStore().AcquireBufferSource(out Owner.handle, Owner.GetServices().GetHandle(), Buffer, Owner.GetDispatcher().GetErrorReport());
			}
		
		}
	}
}
