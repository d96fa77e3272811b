/*
 * Owns one licensing session's parts: error dispatcher, activation channel, transport,
 * publisher-side manager, private data store and settings manager, each built with the session as
 * their IProductContext. The getters hand these out only after a disposed check, and the private
 * data store is created on first request and rebuilt when its handle goes invalid. Before the
 * channel is released, subscribers to the status event receive its version values.
 */
using System;
using VelriVia;
using App.Licensing.Core;
using App.Licensing.Storage;

namespace App.Licensing
{
	internal sealed class LicenseSession : IDisposable, IProductContext
	{
		public LicenseSession(byte[] identityData)
		{
            this.dispatcher = new ErrorDispatcher(this);
            this.activationChannel = new ActivationChannel();
            this.identity = new LicenseTransport(this, identityData);
            // Storage.LicenseManager and global::LicenseClient.LicenseManager are different types
            // sharing a simple name; publisher holds the first and licenseManager the second.
            this.publisher = new Storage.LicenseManager(this);
            // Runs during construction, so an exception from it makes the constructor fail.
            this.publisher.EnsureServicesApplied();
            this.privateDataLock = new object();
            this.privateDataStore = null;
            this.licenseManager = new global::LicenseClient.LicenseManager(this);

		}

		internal void AddStatusChanged(StatusChangedHandler handler)
		{
			this.statusChanged += handler;
		}

		internal void RemoveStatusChanged(StatusChangedHandler handler)
		{
			this.statusChanged -= handler;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Children are released roughly in reverse dependency order; the activation channel goes
		/// last so the status callback below can still read version values from it. The finalizer
		/// releases nothing here: each child's native handle has its own finalizer.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (this.disposed || !disposing)
			{
				return;
			}
			if (this.licenseManager != null)
			{
				this.licenseManager.Dispose();
				this.licenseManager = null;
			}
			if (this.privateDataStore != null)
			{
				this.privateDataStore.Dispose();
				this.privateDataStore = null;
			}
			if (this.publisher != null)
			{
				this.publisher.Dispose();
				this.publisher = null;
			}
			if (this.identity != null)
			{
				this.identity.Dispose();
				this.identity = null;
			}
			if (this.dispatcher != null)
			{
				this.dispatcher.Dispose();
				this.dispatcher = null;
			}
			if (this.activationChannel != null)
			{
				if (this.statusChanged != null)
				{
					// The arguments are read while the channel is still alive;
					// LicensingClient.StoreStatus caches them so its version getters can still
					// answer after disposal.
					this.statusChanged(this, this.activationChannel.GetMajor(), this.activationChannel.GetMinor(), this.activationChannel.GetBuild(), this.activationChannel.GetRevision(), this.activationChannel.GetFlags());
				}
				this.activationChannel.Dispose();
				this.activationChannel = null;
			}
			this.disposed = true;
		}

		/// <summary>
		/// The string passed goes into the message, while the reported object name is always
		/// "Context".
		/// </summary>
		private void ThrowIfDisposed(string memberName)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException("Context", string.Format(Localizer.Localize("Attempt to access {0} on disposed object."), memberName));
			}
		}

		/// <summary>
		/// The finalizer passes disposing false, so managed children, which may already be
		/// finalized, are left alone.
		/// </summary>
		~LicenseSession()
		{
			this.Dispose(false);
		}

		public global::LicenseClient.LicenseManager GetSettings()
		{
			this.ThrowIfDisposed("LicenseManager");
			return this.licenseManager;
		}

		public LicenseSourceCollection GetLicenseSources()
		{
			this.ThrowIfDisposed("LicenseManager");
			return this.licenseManager.GetSourceRegistry();
		}

		public Storage.LicenseManager GetHostContext()
		{
			this.ThrowIfDisposed("Publisher");
			return this.publisher;
		}

		public LicenseTransport GetTransport()
		{
			this.ThrowIfDisposed("Identity");
			return this.identity;
		}

		public PrivateDataStore GetPrivateDataStore()
		{
			this.ThrowIfDisposed("PrivateDataSource");
			// A store whose handle has become invalid is replaced rather than returned; both
			// checks are repeated inside privateDataLock so concurrent callers create only one
			// replacement.
			if (this.privateDataStore == null || this.privateDataStore.IsHandleInvalid())
			{
				lock (this.privateDataLock)
				{
					this.ThrowIfDisposed("PrivateDataSource");
					if (this.privateDataStore == null || this.privateDataStore.IsHandleInvalid())
					{
						this.privateDataStore = new PrivateDataStore(this);
					}
				}
			}
			return this.privateDataStore;
		}

		public ErrorDispatcher GetState()
		{
			this.ThrowIfDisposed("APIHelper");
			return this.dispatcher;
		}

		public ActivationChannel GetCache()
		{
			this.ThrowIfDisposed("FneInterface");
			return this.activationChannel;
		}

		private bool disposed;

		private global::LicenseClient.LicenseManager licenseManager;

		private Storage.LicenseManager publisher;

		private LicenseTransport identity;

		private object privateDataLock;

		private PrivateDataStore privateDataStore;

		private ErrorDispatcher dispatcher;

		private ActivationChannel activationChannel;

		/// <summary>
		/// Subscribers are added and removed only through AddStatusChanged and RemoveStatusChanged;
		/// it is null when nobody subscribed, which Dispose checks before raising it.
		/// </summary>
		private event StatusChangedHandler statusChanged;

		internal delegate void StatusChangedHandler(object sender, uint major, uint minor, uint build, uint revision, uint flags);
	}
}
