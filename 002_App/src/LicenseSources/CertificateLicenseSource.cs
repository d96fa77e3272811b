/*
 * Turns a certificate string into a licence source: the source checks its arguments, keeps an
 * optional name, and builds a handle whose constructor loads the certificate through the native
 * store. The acquire flag, passed to both base constructors, selects whether the store loads or
 * acquires it. The chosen call runs through the handle's error dispatcher and writes the native
 * handle field.
 */
using System;
using App.Licensing.Core;
using VelriVia;

namespace LicenseSources
{
	internal sealed class CertificateLicenseSource : App.Licensing.LicenseSource, RenneTia.ILicenseSourceCertificate
	{
		private string name;
		public CertificateLicenseSource(IProductContext context, string certificate, string name) : base(context, false)
		{
			this.Setup(certificate, name, false);
		}
		public CertificateLicenseSource(IProductContext context, string certificate, string name, bool acquire) : base(context, acquire)
		{
			this.Setup(certificate, name, acquire);
		}
		
		private void Setup(string certificate, string name, bool acquire)
		{
			// Only null is rejected here. An empty certificate string still reaches the handle.
			if (certificate == null)
			{
				throw new VelriVia.InvalidParameterException(Localizer.Localize("Certificate string must not be null or empty"));
			}
			// Both null and empty names are stored as null, so GetName returns null for either.
			this.name = (string.IsNullOrEmpty(name) ? null : name);
			this.SetHandle(new CertificateLicenseHandle(base.GetContext(), certificate, acquire));
		}
		protected override void InitializeSource(bool acquire)
		{
		}
		public string GetName()
		{
			return this.name;
		}
	}
	internal sealed class CertificateLicenseHandle : App.Licensing.LicenseHandleBase
	{
		public CertificateLicenseHandle(IProductContext context, string certificate, bool acquire) : base(context, acquire)
		{
			this.Load(certificate, acquire);
		}
		
		protected override void InitializeHandle(bool acquire)
		{
		}
		private void Load(string certificate, bool acquire)
		{
			CertificateLoadState state = new CertificateLoadState();
			
			{
                state.Owner = this;
                state.Certificate = certificate;
			}
			
			// Setup has already rejected null, so this return only matters when the handle is
			// built directly; then no native call runs.
			if (state.Certificate == null)
			{
				return;
			}
			if (!acquire)
			{
				this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryLoadCertificate), this);
				return;
			}
			this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryAcquireCertificate), this);
		}
		/// <summary>
		/// Carries the owning handle and the certificate so that a parameterless BoolCall delegate
		/// can reach them inside the dispatcher.
		/// </summary>
		private sealed class CertificateLoadState
		{
			public CertificateLicenseHandle Owner;
			public string Certificate;
			
			public CertificateLoadState()
			{
			}
			
			internal bool TryLoadCertificate()
			{
				// The out argument writes straight into the owner's native handle field, and the
				// boolean result reports success to the dispatcher.
				return Owner.GetStore().LoadCertificateSource(out Owner.handle, Owner.GetServices().GetHandle(), Certificate, Owner.GetDispatcher().GetErrorReport());
			}
			
			internal bool TryAcquireCertificate()
			{
				return Owner.GetStore().AcquireCertificateSource(out Owner.handle, Owner.GetServices().GetHandle(), Certificate, Owner.GetDispatcher().GetErrorReport());
			}
		
		}
	}
}
