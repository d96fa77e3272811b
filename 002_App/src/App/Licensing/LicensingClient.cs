/*
 * Gives callers one licensing client over a LicenseSession: it checks the identity and storage
 * path, creates the session, and applies an optional host id and storage path through the
 * session's ErrorDispatcher, so a failed native apply surfaces as an exception. Accessors expose
 * the session's managers and a lazily built administration object after a disposed check. Version
 * values are read from the activation channel while alive and cached from the session's status
 * event, so they can still be returned after disposal. Dispose consults the disposing event and
 * the reference count before anything is released.
 */
using System;
using System.IO;
using App.Licensing.Core;
using App.Licensing.Storage;
using VelriVia;

namespace App.Licensing
{
	internal sealed class LicensingClient : ILicensing, IDisposable
	{
		public ILicenseManager A() => LicenseManager;

		internal void AddDisposing(DisposingHandler handler)
		{
			this.disposing += handler;
		}

		internal void RemoveDisposing(DisposingHandler handler)
		{
			this.disposing -= handler;
		}

		private LicensingClient()
		{
		}

		/// <summary>
		/// Examples: "lic" gives separator -1 and "/lic" gives 0, both rejected; for "dir/sub/lic"
		/// the parent "dir/sub" must already exist, while the file itself need not. A null or empty
		/// path skips the check.
		/// </summary>
		private static void ValidateParameters(byte[] identity, string storagePath)
		{
			if (identity == null || identity.Length == 0)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid identity parameter in GetLicensing()."));
			}
			if (!string.IsNullOrEmpty(storagePath))
			{
				int separator = storagePath.LastIndexOfAny(new char[]
				{
					Path.DirectorySeparatorChar,
					Path.AltDirectorySeparatorChar
				});
				if (separator <= 0 || !Directory.Exists(storagePath.Substring(0, separator)))
				{
					throw new InvalidParameterException(Localizer.Localize("Invalid storage path parameter in GetLicensing()."));
				}
			}
		}

		internal LicensingClient(byte[] identity, byte[] identityBytes, string storagePath, string customHostId)
		{
			this.Initialize(identity, identityBytes, storagePath, customHostId);
		}

		/// <summary>
		/// The status handler is attached before the host id and storage path are applied so that
		/// any later session disposal still fills the cached version fields. When applying either
		/// fails, the new session is disposed before the exception leaves.
		/// </summary>
		private void Initialize(byte[] identity, byte[] identityBytes, string storagePath, string customHostId)
		{
			LicensingClient.ValidateParameters(identity, storagePath);
			this.identityBytes = identityBytes;
			this.session = new LicenseSession(identity);
			this.session.AddStatusChanged(new LicenseSession.StatusChangedHandler(this.StoreStatus));
			try
			{
				if (!string.IsNullOrEmpty(customHostId))
				{
					this.CustomHostId = customHostId;
				}
				if (!string.IsNullOrEmpty(storagePath))
				{
					this.SetStoragePath(storagePath);
				}
			}
			catch
			{
				this.session.Dispose();
				throw;
			}
		}

		public string CustomHostId
		{
			get
			{
				return this.customHostId;
			}
			set
			{
				this.ThrowIfDisposed();
				// Nothing happens when the value is unchanged, null to null included. The field is
				// set before the apply, so if ApplyCustomHostId returns false and the dispatcher
				// throws, the new value stays stored; the settings manager receives the value
				// first, then the channel.
				if (this.customHostId != value)
				{
					this.customHostId = value;
					if (this.session != null && this.session.GetSettings() != null)
					{
						this.session.GetSettings().SetHostNameValue(value);
					}
					this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.ApplyCustomHostId), this);
				}
			}
		}

		/// <summary>
		/// Subscribed to the session's status event in Initialize, so all five caches are filled
		/// when the session is disposed.
		/// </summary>
		internal void StoreStatus(object sender, uint major, uint minor, uint build, uint revision, uint flags)
		{
			this.cachedMajor = new uint?(major);
			this.cachedMinor = new uint?(minor);
			this.cachedBuild = new uint?(build);
			this.cachedRevision = new uint?(revision);
			this.cachedFlags = new uint?(flags);
		}

		/// <summary>
		/// Starts at 1; Dispose only releases resources when it is at or below 0 after the
		/// disposing handlers have run.
		/// </summary>
		internal int ReferenceCount
		{
			get
			{
				return this.referenceCount;
			}
			set
			{
				this.referenceCount = value;
			}
		}

		internal IProductContext GetContext()
		{
			this.ThrowIfDisposed();
			return this.session;
		}

		internal LicenseTransport GetInternalIdentity()
		{
			this.ThrowIfDisposed();
			return this.session.GetTransport();
		}

		internal Storage.LicenseManager GetInternalPublisher()
		{
			this.ThrowIfDisposed();
			return this.session.GetHostContext();
		}

		internal LicenseSourceCollection GetInternalLicenseSources()
		{
			this.ThrowIfDisposed();
			return this.session.GetSettings().GetSourceRegistry();
		}

		private ErrorDispatcher GetDispatcher()
		{
			this.ThrowIfDisposed();
			return this.session.GetState();
		}

		private ActivationChannel GetChannel()
		{
			this.ThrowIfDisposed();
			return this.session.GetCache();
		}

		private void ThrowIfDisposed()
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(Localizer.Localize("Licensing"), Localizer.Localize("Attempt to access LicenseManager on disposed object"));
			}
		}

		public VelriVia.ILicenseManager LicenseManager
		{
			get
			{
				this.ThrowIfDisposed();
				return this.session.GetSettings();
			}
		}

		internal global::LicenseClient.LicenseManager GetLicenseManagerCore()
		{
			this.ThrowIfDisposed();
			return this.session.GetSettings();
		}

		public VelriVia.IPrivateDataSource PrivateDataSource
		{
			get
			{
				this.ThrowIfDisposed();
				return this.session.GetPrivateDataStore();
			}
		}

		/// <summary>
		/// While alive each read refreshes the cache from the activation channel; after disposal
		/// the last cached value is returned, or null if neither a read nor StoreStatus ever set
		/// it. The four getters below follow the same rule.
		/// </summary>
		internal uint? GetCachedFlags()
		{
			if (!this.disposed)
			{
				this.cachedFlags = new uint?(this.GetContext().GetCache().GetFlags());
			}
			return this.cachedFlags;
		}

		internal uint? GetCachedBuild()
		{
			if (!this.disposed)
			{
				this.cachedBuild = new uint?(this.GetContext().GetCache().GetBuild());
			}
			return this.cachedBuild;
		}

		internal uint? GetCachedMajor()
		{
			if (!this.disposed)
			{
				this.cachedMajor = new uint?(this.GetContext().GetCache().GetMajor());
			}
			return this.cachedMajor;
		}

		internal uint? GetCachedRevision()
		{
			if (!this.disposed)
			{
				this.cachedRevision = new uint?(this.GetContext().GetCache().GetRevision());
			}
			return this.cachedRevision;
		}

		internal uint? GetCachedMinor()
		{
			if (!this.disposed)
			{
				this.cachedMinor = new uint?(this.GetContext().GetCache().GetMinor());
			}
			return this.cachedMinor;
		}

		public VelriVia.IAdministration Administration
		{
			get
			{
				this.ThrowIfDisposed();
				// Double-checked creation under administrationLock, with the disposed check
				// repeated after the lock is taken.
				if (this.administration == null)
				{
					lock (this.administrationLock)
					{
						this.ThrowIfDisposed();
						if (this.administration == null)
						{
							this.administration = new LicenseAdministration(this.GetContext());
						}
					}
				}
				return this.administration;
			}
		}

		internal byte[] GetIdentityBytes()
		{
			return this.identityBytes;
		}

		internal string GetStoragePath()
		{
			return this.storagePath;
		}

		internal void SetStoragePath(string path)
		{
			// The path is stored before the apply, and the dispatcher throws the mapped exception
			// if ApplyStoragePath returns false; unlike Initialize, no directory check is made
			// here.
			this.ThrowIfDisposed();
			this.storagePath = path;
			this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.ApplyStoragePath), this);
		}

		public string Version
		{
			get
			{
				// The parts are gathered in a VersionQuery because FetchVersion must fit the
				// parameterless VoidCall shape and still have somewhere to write its out values.
				// Example: parts 1, 2, 3, "4", "5" and status 0 format as "1.2.3.4.5.0".
				LicensingClient.VersionQuery query = new LicensingClient.VersionQuery();
				query.owner = this;
				this.ThrowIfDisposed();
				query.major = 0;
				query.minor = 0;
				query.build = 0;
				query.revisionText = string.Empty;
				query.flagsText = string.Empty;
				query.status = 0;
				this.GetDispatcher().Invoke(new ErrorDispatcher.VoidCall(query.FetchVersion), this);
				return string.Format("{0}.{1}.{2}.{3}.{4}.{5}", new object[]
				{
					query.major,
					query.minor,
					query.build,
					query.revisionText,
					query.flagsText,
					query.status
				});
			}
		}

		private bool ApplyCustomHostId()
		{
			// The error handle is fetched inside the call so the native side reports into the same
			// Error the dispatcher inspects when this returns false.
			return this.GetChannel().SetHostId(this.customHostId, (nint)this.GetDispatcher().GetErrorReport());
		}

		private bool ApplyStoragePath()
		{
			return this.GetContext().GetCache().SetStoragePath(this.storagePath, (nint)this.GetDispatcher().GetErrorReport());
		}

		/// <summary>
		/// Integers that are not ErrorCode members return the localized "Unknown error." text.
		/// </summary>
		public string GetErrorDescription(int code)
		{
			if (Enum.IsDefined(typeof(ErrorCode), code))
			{
				return this.GetErrorDescription((ErrorCode)code);
			}
			return Localizer.Localize("Unknown error.");
		}

		public string GetErrorDescription(ErrorCode code)
		{
			return EnumDescriptions.GetDescription(code);
		}

		public void Close()
		{
			this.Dispose();
		}

		public void Dispose()
		{
			if (this.disposed)
			{
				return;
			}
			// Handlers run before the count is tested, and with none the count is forced to 0.
			// Example: count 1 and no handlers gives 0, so resources are released; if handlers
			// leave it at 2, nothing is released and disposed stays false.
			if (this.disposing != null)
			{
				this.disposing(this);
			}
			else
			{
				this.referenceCount = 0;
			}
			if (this.referenceCount <= 0)
			{
				this.Dispose(true);
			}
		}

		private void Dispose(bool disposingManaged)
		{
			if (this.disposed)
			{
				return;
			}
			if (disposingManaged)
			{
				// Clearing the host id goes through the setter while the session is still live, so
				// a stored id is reset on the channel before the session is disposed; when it is
				// already null this does nothing.
				this.CustomHostId = null;
				if (this.session != null)
				{
					this.session.Dispose();
					// The session raises its status event during its own disposal, so the handler
					// is removed only afterwards and StoreStatus still fills the caches.
					this.session.RemoveStatusChanged(new LicenseSession.StatusChangedHandler(this.StoreStatus));
					this.session = null;
				}
			}
			this.disposed = true;
			GC.SuppressFinalize(this);
		}

		public bool IsDisposed()
		{
			return this.disposed;
		}

		private bool disposed;

		private uint? cachedFlags = null;

		private uint? cachedMajor = null;

		private uint? cachedMinor = null;

		private uint? cachedBuild = null;

		private uint? cachedRevision = null;

		private int referenceCount = 1;

		private byte[] identityBytes;

		private string customHostId;

		private string storagePath;

		private VelriVia.IAdministration administration;

		private LicenseSession session;

		private object administrationLock = new object();

		private event DisposingHandler disposing;

		internal delegate void DisposingHandler(object sender);

		/// <summary>
		/// Holds the out-parameter targets of one version read; owner supplies the channel.
		/// </summary>
		private sealed class VersionQuery
		{
			public void FetchVersion()
			{
				this.owner.GetChannel().GetVersion(out this.major, out this.minor, out this.build, out this.revisionText, out this.flagsText, out this.status);
			}

			public LicensingClient owner;

			public int major;

			public int minor;

			public int build;

			public string revisionText;

			public string flagsText;

			public int status;
		}
	}
}
