/*
 * Keeps a managed list of license sources in step with a native license source collection held by
 * the store. It offers overloads that load trial data, capability responses, buffers, served
 * buffers, certificates and short-code sources from bytes, streams or file paths. Stream and path
 * overloads read everything into memory and forward to the byte or text overload. That overload
 * takes the lock on the list, checks for duplicates by type, server instance, name or host id, and
 * then calls AddLicenseSource, which asks the store to attach the source's handle before appending
 * it. Native handle lifetimes are handled by LicenseSourceCollectionHandle, LicenseSource and
 * LicenseHandleBase, and every store call goes through the error dispatcher with small state
 * objects that carry out-parameters back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriVia;
using App.Licensing.Core;
using App.Licensing.Responses;
using LicenseSources;

namespace App.Licensing
{
	internal sealed class LicenseSourceCollection : LicenseContextBase, ILicenseSourceCollection, IEnumerable<LicenseSource>, System.Collections.IEnumerable
	{
		/// <summary>
		/// Forwards to the parameterless AddTrustedStorageLicenseSource, so a default-instance
		/// ServerLicenseSource is added only when none is present yet.
		/// </summary>
		public void y() => AddTrustedStorageLicenseSource();

		/// <summary>
		/// The managed mirror of the native collection; it also serves as the lock object for every
		/// method that reads or changes the set of sources.
		/// </summary>
		private readonly LicenseSourceList sources = new LicenseSourceList();
		
		public LicenseSourceCollection(IProductContext context) : base(context)
		{
			// The native collection handle is created here, before any source is added, because
			// TryAdd and QueryStatus both pass GetHandle() to the store.
			this.AttachHandle();
		}
		/// <summary>
		/// Maps an option to the exact runtime type that HasSource and FindSource compare with
		/// GetType(), so a subclass of the mapped type never matches. TrustedStorage maps to
		/// ServerLicenseSource; any other value throws.
		/// </summary>
		private static Type ConvertOptionToType(LicenseSourceOption option)
		{
			switch (option)
			{
			case LicenseSourceOption.Trials:
				return typeof(TrialLicenseSource);
			case LicenseSourceOption.TrustedStorage:
				return typeof(ServerLicenseSource);
			case LicenseSourceOption.ShortCode:
				return typeof(ShortCodeLicenseSource);
			default:
				throw new Exception(Localizer.Localize("Unexpected value in ConvertOptionToType()"));
			}
		}

		private void AttachHandle()
		{
			this.SetHandle(new LicenseSourceCollectionHandle(base.GetContext()));
		}

		protected override void DisposeCore(bool disposing)
		{
			base.DisposeCore(disposing);
		}
		/// <summary>
		/// Disposes every source and then empties the list, all under the lock, so no other locked
		/// method sees half-disposed entries.
		/// </summary>
		internal void Clear()
		{
			lock (sources)
			{
				foreach (LicenseSource current in sources)
				{
					current.Dispose();
				}
				sources.Clear();
			}
		}
		internal int GetCount()
		{
			int count;
			lock (sources)
			{
				count = sources.Count;
			}
			return count;
		}
		/// <summary>
		/// Reads the collection status from the store through the dispatcher, which runs
		/// QueryStatus against this object's handle.
		/// </summary>
		public uint GetStatus()
		{
			return base.GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(QueryStatus), this);
		}
		/// <summary>
		/// Scans without taking the lock itself; callers such as AddTrialLicenseSource and
		/// AddShortCodeLicenseSource already hold the lock on sources.
		/// </summary>
		private bool HasSource(LicenseSourceOption option)
		{
			Type type = ConvertOptionToType(option);
			foreach (LicenseSource current in sources)
			{
				if (current.GetType() == type)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// When option differs from the enum's default value, the server instance is ignored and
		/// the type-only overload decides. Only the default option also compares
		/// GetServerInstance() with serverInstance.
		/// </summary>
		private bool HasSource(LicenseSourceOption option, LicenseServerInstance serverInstance)
		{
			if (option != default(LicenseSourceOption))
			{
				return this.HasSource(option);
			}
			Type type = ConvertOptionToType(option);
			foreach (LicenseSource current in sources)
			{
				if (current.GetType() == type && current.GetServerInstance() == serverInstance)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// At most one trial source is kept: a second call finds the existing TrialLicenseSource
		/// and does nothing.
		/// </summary>
		public void AddTrialLicenseSource()
		{
			lock (sources)
			{
				if (!this.HasSource(LicenseSourceOption.Trials))
				{
					this.AddLicenseSource(new TrialLicenseSource(base.GetContext()));
				}
			}
		}
		/// <summary>
		/// Always makes sure the trial source exists first. The data is handed to the host context
		/// only when it is non-null and non-empty, so null or an empty array just adds the source.
		/// </summary>
		public void AddTrialLicenseSource(byte[] trialLicenseData)
		{
			this.AddTrialLicenseSource();
			lock (sources)
			{
				if (trialLicenseData != null && trialLicenseData.Length != 0)
				{
					base.GetContext().GetHostContext().ProcessTrial(trialLicenseData);
				}
			}
		}
		public void AddTrialLicenseSource(System.IO.Stream trialLicenseData)
		{
			this.AddTrialLicenseSource();
			lock (sources)
			{
				// The whole remaining stream is read into one array sized by Length, which is cast
				// to int for Read.
				if (trialLicenseData != null && trialLicenseData.Length > 0L)
				{
					long num = trialLicenseData.Length;
					byte[] bytes = new byte[num];
					trialLicenseData.Read(bytes, 0, (int)num);
					base.GetContext().GetHostContext().ProcessTrial(bytes);
				}
			}
		}
		public void AddTrialLicenseSource(string trialLicensePath)
		{
			this.AddTrialLicenseSource();
			lock (sources)
			{
				// A null or empty path only ensures the trial source. A path that names no file
				// makes EnsureFileExists throw FileNotFoundException before anything is read.
				if (!string.IsNullOrEmpty(trialLicensePath))
				{
					this.EnsureFileExists(trialLicensePath, "AddTrialLicenseSource");
					base.GetContext().GetHostContext().ProcessTrial(System.IO.File.ReadAllBytes(trialLicensePath));
				}
			}
		}
		/// <summary>
		/// Adds the default-instance server source unless HasSource reports a ServerLicenseSource
		/// already matching LicenseServerInstance.Default.
		/// </summary>
		public void AddTrustedStorageLicenseSource()
		{
			lock (sources)
			{
				if (!this.HasSource(LicenseSourceOption.TrustedStorage, LicenseServerInstance.Default))
				{
					this.AddLicenseSource(new ServerLicenseSource(base.GetContext()));
				}
			}
		}
		/// <summary>
		/// One server source may exist per server instance; the new source is built with that
		/// instance so later lookups by instance can find it.
		/// </summary>
		public void AddTrustedStorageLicenseSource(LicenseServerInstance serverInstance)
		{
			lock (sources)
			{
				if (!this.HasSource(LicenseSourceOption.TrustedStorage, serverInstance))
				{
					this.AddLicenseSource(new ServerLicenseSource(base.GetContext(), serverInstance));
				}
			}
		}
		/// <summary>
		/// These capability-response overloads add no entry to the list. They hand the bytes to
		/// LicenseMessageFactory with LicenseServerInstance.Unknown and return its response, or
		/// null for null or empty input.
		/// </summary>
		public ICapabilityResponse AddTrustedStorageLicenseSource(byte[] capabilityResponseData)
		{
			if (capabilityResponseData == null || capabilityResponseData.Length == 0)
			{
				return null;
			}
			return LicenseMessageFactory.ProcessCapabilityResponse(base.GetContext(), capabilityResponseData, LicenseServerInstance.Unknown, true, true);
		}
		public ICapabilityResponse AddTrustedStorageLicenseSource(System.IO.Stream capabilityResponseData)
		{
			if (capabilityResponseData == null || capabilityResponseData.Length == 0L)
			{
				return null;
			}
			long num = capabilityResponseData.Length;
			byte[] capabilityResponse = new byte[num];
			capabilityResponseData.Read(capabilityResponse, 0, (int)num);
			return LicenseMessageFactory.ProcessCapabilityResponse(base.GetContext(), capabilityResponse, LicenseServerInstance.Unknown, true, true);
		}
		/// <summary>
		/// A null or empty path returns null without touching the file system; a missing file
		/// throws FileNotFoundException.
		/// </summary>
		public ICapabilityResponse AddTrustedStorageLicenseSource(string capabilityResponsePath)
		{
			if (string.IsNullOrEmpty(capabilityResponsePath))
			{
				return null;
			}
			this.EnsureFileExists(capabilityResponsePath, "AddTrustedStorageLicenseSource");
			return LicenseMessageFactory.ProcessCapabilityResponse(base.GetContext(), System.IO.File.ReadAllBytes(capabilityResponsePath), LicenseServerInstance.Unknown, true, true);
		}
		/// <summary>
		/// First makes sure a server source for serverInstance exists, so FindSourceByInstance can
		/// hand the factory that source. A null response returns null without processing.
		/// </summary>
		internal ICapabilityResponse ProcessResponse(LicenseResponse response, LicenseServerInstance serverInstance)
		{
			ICapabilityResponse result = null;
			this.AddTrustedStorageLicenseSource(serverInstance);
			lock (sources)
			{
				if (response != null)
				{
					try
					{
						// The value is returned from inside the try, so the lock is released only
						// after the finally block has run.
						return LicenseMessageFactory.ProcessCapabilityResponseLocked(base.GetContext(), this.FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance), response);
					}
					finally
					{
						// Runs after every processing attempt, whether it succeeded or threw.
						base.GetContext().GetSettings().ReturnInvalidLicenses();
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Each name in the batch is checked against the sources already in the list before any
		/// buffer is added, so one clash throws and nothing from the batch gets added. Empty names
		/// skip the check.
		/// </summary>
		public void AddBufferLicenseSource(BufferLicenseSources buffers)
		{
			if (buffers == null || buffers.Count == 0)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid buffers in AddBufferLicenseSource()"));
			}
			lock (sources)
			{
				// First pass: only validates names.
				foreach (System.Collections.Generic.KeyValuePair<string, byte[]> current in buffers)
				{
					if (!string.IsNullOrEmpty(current.Key) && this.FindSourceByName(current.Key) != null)
					{
						throw new InvalidParameterException(Localizer.Localize("Another license source with the same name already exists."));
					}
				}
				// Second pass: adds every buffer, including those with empty names.
				foreach (System.Collections.Generic.KeyValuePair<string, byte[]> current2 in buffers)
				{
					this.AddLicenseSource(new BufferLicenseSource(base.GetContext(), current2.Value, current2.Key));
				}
			}
		}
		/// <summary>
		/// Unnamed buffers are allowed any number of times. A non-empty name that FindSourceByName
		/// already knows makes the call throw InvalidParameterException.
		/// </summary>
		public void AddBufferLicenseSource(byte[] buffer, string name)
		{
			if (buffer == null || buffer.Length == 0)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid buffer in AddBufferLicenseSource()"));
			}
			lock (sources)
			{
				if (!string.IsNullOrEmpty(name) && this.FindSourceByName(name) != null)
				{
					throw new InvalidParameterException(Localizer.Localize("Another license source with the same name already exists."));
				}
				this.AddLicenseSource(new BufferLicenseSource(base.GetContext(), buffer, name));
			}
		}
		public void AddBufferLicenseSource(System.IO.Stream buffer, string name)
		{
			if (buffer == null || buffer.Length == 0L)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid buffer in AddBufferLicenseSource()"));
			}
			// Reads the full stream length into memory, then reuses the byte overload for
			// validation, the name check and locking.
			long num = buffer.Length;
			byte[] array = new byte[num];
			buffer.Read(array, 0, (int)num);
			this.AddBufferLicenseSource(array, name);
		}
		/// <summary>
		/// The path is checked with File.Exists and InvalidParameterException is thrown here,
		/// unlike EnsureFileExists, which throws FileNotFoundException.
		/// </summary>
		public void AddBufferLicenseSource(string path, string name)
		{
			if (!System.IO.File.Exists(path))
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid path in AddBufferLicenseSource()"));
			}
			this.AddBufferLicenseSource(System.IO.File.ReadAllBytes(path), name);
		}
		/// <summary>
		/// Null or empty entries in the list are skipped rather than rejected. The capability
		/// responses returned by the single-buffer overload are discarded.
		/// </summary>
		public void AddServedBufferLicenseSource(System.Collections.Generic.List<byte[]> buffers)
		{
			if (buffers == null || buffers.Count == 0)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid served buffers in AddServedBufferLicenseSource"));
			}
			foreach (byte[] current in buffers)
			{
				if (current != null && current.Length != 0)
				{
					this.AddServedBufferLicenseSource(current);
				}
			}
		}
		public ICapabilityResponse AddServedBufferLicenseSource(byte[] buffer)
		{
			if (buffer == null || buffer.Length == 0)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid buffer in AddServedBufferLicenseSource"));
			}
			ICapabilityResponse result;
			lock (sources)
			{
				// Parses the buffer only to learn its server id and details. The same bytes are
				// then used either to reactivate a matching file source or to create a new one.
				ICapabilityResponse responseDetails = LicenseMessageFactory.CreateAndDisposeCapabilityResponse(base.GetContext(), buffer);
				// At most one LicenseFileSource per host id is reused. FindHostSource skips
				// invalidated sources, so an invalidated one for the same host leads to a second
				// source being added.
				LicenseFileSource source = this.FindHostSource(responseDetails.ServerId);
				if (source != null)
				{
					source.ActivateFromBytes(buffer);
				}
				else
				{
					this.AddLicenseSource(new LicenseFileSource(base.GetContext(), buffer));
				}
				result = responseDetails;
			}
			return result;
		}
		public ICapabilityResponse AddServedBufferLicenseSource(System.IO.Stream buffer)
		{
			if (buffer == null || buffer.Length == 0L)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid stream in AddServedBufferLicenseSource"));
			}
			long num = buffer.Length;
			byte[] array = new byte[num];
			buffer.Read(array, 0, (int)num);
			return this.AddServedBufferLicenseSource(array);
		}
		public ICapabilityResponse AddServedBufferLicenseSource(string path)
		{
			if (!System.IO.File.Exists(path))
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid path in AddServedBufferLicenseSource"));
			}
			return this.AddServedBufferLicenseSource(System.IO.File.ReadAllBytes(path));
		}
		/// <summary>
		/// Same find-or-create pattern as the served-buffer overload, but fed from a parsed
		/// response instead of raw bytes.
		/// </summary>
		internal void AddServedResponse(LicenseResponse response)
		{
			if (response == null)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid response in AddServedBufferLicenseSource"));
			}
			lock (sources)
			{
				LicenseFileSource responseGroupInMemory = this.FindHostSource(response.ServerId);
				if (responseGroupInMemory == null)
				{
					// Created with no bytes and false; it gets its content from
					// ActivateFromRequest and is marked not invalidated before being added, so
					// FindHostSource can match it next time.
					responseGroupInMemory = new LicenseFileSource(base.GetContext(), null, false);
					responseGroupInMemory.ActivateFromRequest(response);
					responseGroupInMemory.SetIsInvalidated(false);
					this.AddLicenseSource(responseGroupInMemory);
				}
				else
				{
					responseGroupInMemory.ActivateFromRequest(response);
				}
			}
		}
		/// <summary>
		/// Does not take the lock itself; every caller in this class holds the lock on sources. The
		/// store is asked first, and the source joins the managed list only when the store returns
		/// true.
		/// </summary>
		private void AddLicenseSource(LicenseSource source)
		{
			var state = new AddSourceState(); state.Collection = this; state.Source = source;

            if (state.Source == null)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid parameter in AddLicenseSource()"));
			}
			bool flag = false;
			try
			{
				flag = base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryAdd), this);
			}
			catch
			{
				state.Source.Dispose();
				throw;
			}
			if (flag)
			{
				this.sources.Add(state.Source);
			}
		}
		/// <summary>
		/// The message includes the calling method's name. For example, caller
		/// "AddTrialLicenseSource" gives a message that starts with "AddTrialLicenseSource():
		/// Invalid license file path".
		/// </summary>
		private void EnsureFileExists(string path, string caller)
		{
			if (!System.IO.File.Exists(path))
			{
				throw new System.IO.FileNotFoundException(string.Format(Localizer.Localize("{0}(): Invalid license file path \"{1}\""), caller, path), path);
			}
		}
		/// <summary>
		/// Reads the list without locking. LicenseSource.LoadFeatures uses it to choose whether
		/// server-obtained features are suppressed.
		/// </summary>
		internal bool Contains(LicenseSource source)
		{
			return sources.Contains(source);
		}
		/// <summary>
		/// Returns the first source whose exact type matches the option, or null.
		/// </summary>
		internal LicenseSource FindSource(LicenseSourceOption option)
		{
			Type type = ConvertOptionToType(option);
			foreach (LicenseSource current in sources)
			{
				if (current.GetType() == type)
				{
					return current;
				}
			}
			return null;
		}
		internal LicenseSource FindSourceByInstance(LicenseSourceOption option, LicenseServerInstance serverInstance)
		{
			Type type = ConvertOptionToType(option);
			foreach (LicenseSource current in sources)
			{
				if (current.GetType() == type && current.GetServerInstance() == serverInstance)
				{
					return current;
				}
			}
			return null;
		}
		/// <summary>
		/// Only buffer sources (by host name) and certificate sources (by name) can match; every
		/// other source type is passed over. Callers guard against empty names before calling.
		/// </summary>
		internal LicenseSource FindSourceByName(string name)
		{
			foreach (LicenseSource current in sources)
			{
				if ((current is BufferLicenseSource && ((BufferLicenseSource)current).GetHostName() == name) || (current is CertificateLicenseSource && ((CertificateLicenseSource)current).GetName() == name))
				{
					return current;
				}
			}
			return null;
		}
		internal LicenseFileSource FindHostSource(System.Collections.Generic.KeyValuePair<HostIdEnum, string> serverId)
		{
			foreach (LicenseSource current in sources)
			{
				// Only file sources whose IsInvalidated() is false are matched. Both the key and the
				// value of the host entry must equal the server id.
				if (current is LicenseFileSource && !((LicenseFileSource)current).IsInvalidated() && ((LicenseFileSource)current).GetHostEntry().Key == serverId.Key && ((LicenseFileSource)current).GetHostEntry().Value == serverId.Value)
				{
					return (LicenseFileSource)current;
				}
			}
			return null;
		}
		/// <summary>
		/// Directory.GetFiles is outside the try, so a bad directory or pattern throws to the
		/// caller. The return value counts only files that were recognised and processed without an
		/// exception.
		/// </summary>
		public int AddFilesToLicenseSources(string path, string searchPattern)
		{
			int num = 0;
			string[] files = System.IO.Directory.GetFiles(path, searchPattern);
			if (files.Length != 0)
			{
				string[] array = files;
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					// Any failure on a single file, reading it included, is swallowed. That file is
					// left uncounted and the loop moves on.
					try
					{
						byte[] array2 = System.IO.File.ReadAllBytes(text);
						// Empty files are skipped and not counted.
						if (array2.Length != 0)
						{
							MessageTypeEnum messageType = base.GetContext().GetSettings().MessageType(array2);
							switch (messageType)
							{
							case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_BUFFER_LICENSE:
								// Each imported buffer gets a name of its own, so two files read
								// within one clock tick do not collide.
								this.AddBufferLicenseSource(array2, "Buffer-" + Guid.NewGuid().ToString());
								num++;
								continue;
							case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_TRIAL:
                                DateTime dateTime;
								// A trial file already loaded is not processed again but still
								// adds one to the count.
								if (!base.GetContext().GetSettings().TrialIsLoaded(text, out dateTime))
								{
									base.GetContext().GetSettings().ProcessTrial(text);
								}
								num++;
								continue;
							// break, not continue, so only this case falls through to
							// AddServedBufferLicenseSource below the switch.
							case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_BUFFER_CAPABILITY_RESPONSE:
								break;
							// Unrecognised message types are skipped and not counted.
							default:
								continue;
							}
							this.AddServedBufferLicenseSource(array2);
							num++;
						}
					}
					catch
					{
					}
				}
			}
			return num;
		}
		private void AddCertificateSource(string certificate, string name)
		{
			lock (sources)
			{
				if (!string.IsNullOrEmpty(name))
				{
					// Name uniqueness is checked through the context's source collection. An
					// empty or null name skips the check and creates an unnamed certificate
					// source.
					if (base.GetContext().GetLicenseSources().FindSourceByName(name) == null)
					{
						this.AddLicenseSource(new CertificateLicenseSource(base.GetContext(), certificate, name));
					}
					else
					{
						throw new InvalidParameterException(Localizer.Localize("Another license source with the same name already exists."));
					}
				}
				else
				{
					this.AddLicenseSource(new CertificateLicenseSource(base.GetContext(), certificate, null));
				}
			}
		}
		/// <summary>
		/// A missing file throws FileNotFoundException, and the certificate is read as text, not
		/// bytes.
		/// </summary>
		public void AddCertificateLicenseSource(string certificateFilePath, string name)
		{
			this.EnsureFileExists(certificateFilePath, "AddCertificateLicenseSource");
			this.AddCertificateSource(System.IO.File.ReadAllText(certificateFilePath), name);
		}
		public void AddCertificateLicenseSource(System.IO.Stream certificateStream, string name)
		{
			// Rejects null and zero-length streams. The rest of the stream is read as text with a
			// default StreamReader and passed to the shared certificate path.
			if (certificateStream == null || certificateStream.Length == 0L)
			{
				throw new InvalidParameterException(Localizer.Localize("Invalid certificateStream in AddCertificateLicenseSource()"));
			}
			string certificate = new System.IO.StreamReader(certificateStream).ReadToEnd();
			this.AddCertificateSource(certificate, name);
		}
		/// <summary>
		/// As with trials, at most one ShortCodeLicenseSource is kept.
		/// </summary>
		public void AddShortCodeLicenseSource()
		{
			lock (sources)
			{
				if (!this.HasSource(LicenseSourceOption.ShortCode))
				{
					this.AddLicenseSource(new ShortCodeLicenseSource(base.GetContext()));
				}
			}
		}
		/// <summary>
		/// An empty or null name always gives false, matching the way the add methods treat unnamed
		/// sources.
		/// </summary>
		public bool NamedLicenseSourceExists(string name)
		{
			bool result;
			lock (sources)
			{
				result = (!string.IsNullOrEmpty(name) && this.FindSourceByName(name) != null);
			}
			return result;
		}
		/// <summary>
		/// Throws ResponseTypeInvalidException unless the bytes are a served buffer capability
		/// response. Returns true only when a matching non-invalidated host source exists and both
		/// its expiration date and the response's served time have values; otherwise the result is
		/// false and responseIsStale stays false.
		/// </summary>
		public bool ServedBufferLicenseSourceExists(byte[] response, out bool responseIsStale)
		{
			responseIsStale = false;
			bool result;
			lock (sources)
			{
				ICapabilityResponse responseDetails = base.GetContext().GetSettings().GetResponseDetails(response);
				if (responseDetails.Type != MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_BUFFER_CAPABILITY_RESPONSE)
				{
					throw new ResponseTypeInvalidException((int)ErrorCode.FLXERR_CAPABILITY_RESPONSE_TYPE_INVALID, Localizer.Localize("Response is not a served buffer capability response."));
				}
				LicenseFileSource responseGroupInMemory = this.FindHostSource(responseDetails.ServerId);
				if (responseGroupInMemory != null && responseGroupInMemory.GetExpirationDate().HasValue && responseDetails.ServedTime.HasValue)
				{
					// Stale means the stored expiration is not earlier than the new response's
					// served time. For example, expiration at T+5 against served time T+3 gives
					// true, and expiration T+2 against T+3 gives false.
					responseIsStale = (responseGroupInMemory.GetExpirationDate().Value >= responseDetails.ServedTime.Value);
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

        /// <summary>
        /// Enumerates the live list lazily without taking the lock, so changing the collection
        /// while enumerating can make List throw.
        /// </summary>
        public System.Collections.Generic.IEnumerator<LicenseSource> GetEnumerator()
        {
            foreach (LicenseSource current in this.sources)
            {
                yield return current;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        /// <summary>
        /// The store writes the status through the out argument; the zero start value is what
        /// callers get if the store leaves it unset.
        /// </summary>
        private uint QueryStatus()
        {
            uint option = 0u;
            GetStore().GetLicenseSourceCollectionStatus(this.GetHandle(), out option, base.GetDispatcher().GetErrorReport());
            return option;
        }

		/// <summary>
		/// Carries the collection and source into the dispatcher's parameterless BoolCall, since
		/// the store call needs both handles.
		/// </summary>
		private sealed class AddSourceState
		{
			public LicenseSourceCollection Collection;
			public LicenseSource Source;

			public AddSourceState()
			{
			}

			internal bool TryAdd()
			{
				return Collection.GetStore().AddLicenseSource(Collection.GetHandle(), Source.GetHandle(), Collection.GetDispatcher().GetErrorReport());
			}
		}

	}

	/// <summary>
	/// Owns the native collection handle. The constructor asks the store to create it through the
	/// dispatcher, and Dispose releases it at most once.
	/// </summary>
	internal sealed class LicenseSourceCollectionHandle : SafeContextHandle
	{
		public LicenseSourceCollectionHandle(IProductContext context) : base(context)
		{
			base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.CreateHandle), this);
		}

		protected override void Dispose(bool disposing)
		{
			// The state object is filled before the isDisposed check so Release can see the owner
			// and whether disposal is explicit.
			HandleReleaseState state = new HandleReleaseState();
			
			{
                state.Owner = this;
                state.Disposing = disposing;
			}
			
			
			if (isDisposed)
			{
				return;
			}
			// Release runs only for a live handle. The handle is marked invalid only when the
			// store reports success, so a failed release leaves it valid.
			if (!IsInvalid && !IsClosed && base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.Release), this))
			{
				SetHandleAsInvalid();
			}
			base.Dispose(state.Disposing);
		}
		/// <summary>
		/// The store writes the new native handle straight into the inherited handle field.
		/// </summary>
		private bool CreateHandle()
		{
			return this.GetStore().CreateLicenseSourceCollection(out handle, base.GetDispatcher().GetErrorReport());
		}
		
		private sealed class HandleReleaseState
		{
			public LicenseSourceCollectionHandle Owner;
			public bool Disposing;
			
			public HandleReleaseState()
			{
			}
			
			/// <summary>
			/// An error report is passed only on explicit disposal; on the finalizer path
			/// IntPtr.Zero is passed instead of touching the dispatcher's report.
			/// </summary>
			internal bool Release()
			{
				return Owner.GetStore().ReleaseLicenseSourceCollection(ref Owner.handle, this.Disposing ? Owner.GetDispatcher().GetErrorReport().DangerousGetHandle() : System.IntPtr.Zero);
			}
		
		}
	}
	/// <summary>
	/// Base for every source kind in the collection. Each getter reads from the store through the
	/// dispatcher using this source's handle, and syncRoot serialises feature and attribute reads.
	/// </summary>
	internal abstract class LicenseSource : LicenseContextBase, ILicenseDetails
	{
		protected abstract void InitializeSource(bool p0);
		private object syncRoot = new object();
		public LicenseSource(IProductContext context, bool acquire) : base(context)
		{
			// InitializeSource is abstract and runs from this base constructor, before any derived
			// constructor body. An override must not rely on fields that the derived constructor
			// sets.
			this.InitializeSource(acquire);
		}
		
		public VelriVia.LicenseSourceType GetSourceType()
		{
			return this.QuerySourceType();
		}
		public VelriVia.IFeatureCollection GetFeatures()
		{
			return this.LoadFeatures();
		}
		public VelriVia.ReadOnlyDictionary GetAttributes()
		{
			return this.LoadAttributes();
		}
		public string GetLicenseId()
		{
			return this.LoadLicenseId();
		}
		public VelriVia.LicenseServerInstance GetServerInstance()
		{
			return this.LoadServerInstance();
		}
		
		private VelriVia.LicenseSourceType QuerySourceType()
		{
			return (VelriVia.LicenseSourceType)base.GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(ReadSourceType), this);
		}
		private VelriVia.IFeatureCollection LoadFeatures()
		{
			FeatureList features = null;
			VelriVia.LicenseSourceType key;
			bool flag;
			// Features are suppressed for sources not held in the source collection, except
			// buffer, certificate and served-buffer sources. Sources that are in the collection
			// always get suppression.
			if (!base.GetContext().GetLicenseSources().Contains(this))
			{
				VelriVia.LicenseSourceType sourceType = this.QuerySourceType();
				key = sourceType;
				flag = (sourceType != VelriVia.LicenseSourceType.ELVAVEL_LICENSE_SOURCE_BUFFER && key != VelriVia.LicenseSourceType.ELVAVEL_LICENSE_SOURCE_CERTIFICATE && key != VelriVia.LicenseSourceType.ELVAVEL_LICENSE_SOURCE_SERVED_BUFFER);
			}
			else
			{
				flag = true;
			}
			bool suppressServerObtainedFeatures = flag;
			lock (this.syncRoot)
			{
                // The store writes the native list handle into state.Handle, which ListHandle and
                // HandleEnumerable then wrap.
                var state = new FeatureLoadState(); state.Owner = this; state.Handle = default;

                // When the store call reports false, an empty FeatureList is returned instead of
                // null.
                if (base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryLoadFeatures), this))
				{
					using (HandleEnumerable handles = new HandleEnumerable(base.GetContext(), new ListHandle(base.GetContext(), state.Handle)))
					{
						System.Collections.Generic.List<VelriVia.IFeature> list = new System.Collections.Generic.List<VelriVia.IFeature>();
						foreach (System.IntPtr intPtr in handles)
						{
							// Every feature gets the same suppression flag computed above for this
							// source.
							list.Add(LicenseFeature.Create(base.GetContext(), suppressServerObtainedFeatures, intPtr));
						}
						// The list is built before the using block ends, which disposes
						// HandleEnumerable along with the native list it wraps.
						features = new FeatureList(list);
					}
				}
				else
				{
					features = new FeatureList(new System.Collections.Generic.List<VelriVia.IFeature>());
				}
			}
			return features;
		}
		private VelriVia.ReadOnlyDictionary LoadAttributes()
		{
			VelriVia.ReadOnlyDictionary result;
			lock (this.syncRoot)
			{
				IntPtr optionsHandleDanger = base.GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(ReadAttributesHandle), this);
				DictionaryHandle dictionaryHandle = new DictionaryHandle(base.GetContext(), optionsHandleDanger);
				// An invalid attributes handle gives a ReadOnlyDictionary built from null rather
				// than an exception.
				if (dictionaryHandle.IsInvalid)
				{
					result = new VelriVia.ReadOnlyDictionary(null);
				}
				else
				{
					using (DictionaryWrapper wrapper = new DictionaryWrapper(base.GetContext(), dictionaryHandle))
					{
						result = wrapper.ToReadOnlyDictionary();
					}
				}
			}
			return result;
		}
		private string LoadLicenseId()
		{
            var state = new NameLoadState();
            state.Owner = this;
			state.Name = null;
			
            // The dispatcher's bool result is ignored; the id is whatever the store wrote into the
            // out field.
            base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryLoadName), this);
			
            return state.Name;
		}
		private VelriVia.LicenseServerInstance LoadServerInstance()
		{
            var state = new ServerInstanceLoadState();
            state.Owner = this;
			// Instance starts at Default, but the out argument is overwritten by the store call,
			// and the bool result is not checked.
			state.Instance = (int)VelriVia.LicenseServerInstance.Default;
			
            base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.TryLoadServerInstance), this);
			
            return (VelriVia.LicenseServerInstance)state.Instance;
		}
		
		/// <summary>
		/// Exposes the same object that guards LoadFeatures and LoadAttributes, so outside code can
		/// lock it to serialise with those reads.
		/// </summary>
		public object GetRawValue()
		{
			return this.syncRoot;
		}
		
		private uint ReadSourceType()
		{
			return GetStore().GetLicenseSourceType(this.GetHandle());
		}
		
        private nint ReadAttributesHandle()
		{
			return GetStore().GetLicenseSourceAttributes(this.GetHandle());
		}
	
        /// <summary>
        /// Each of these state classes lets a parameterless BoolCall reach an out-parameter store
        /// call, and the caller reads the result back from the field after Invoke.
        /// </summary>
        private sealed class FeatureLoadState
		{
			public System.IntPtr Handle;
			public LicenseSource Owner;
			
			public FeatureLoadState()
			{
			}
			
			internal bool TryLoadFeatures()
			{
				return Owner.GetStore().GetLicenseSourceFeatures(Owner.GetHandle(), out Handle, Owner.GetDispatcher().GetErrorReport());
			}
		}
		private sealed class NameLoadState
		{
			public LicenseSource Owner;
			public string Name;
			
			public NameLoadState()
			{
			}
			
			internal bool TryLoadName()
			{
				return Owner.GetStore().GetLicenseSourceName(Owner.GetHandle(), out Name, Owner.GetDispatcher().GetErrorReport());
			}
		}
		private sealed class ServerInstanceLoadState
		{
			public LicenseSource Owner;
			public int Instance;
			
			public ServerInstanceLoadState()
			{
			}
			
			internal bool TryLoadServerInstance()
			{
				return Owner.GetStore().GetLicenseSourceServerInstance(Owner.GetHandle(), out Instance, Owner.GetDispatcher().GetErrorReport());
			}
		
		}
	}
	/// <summary>
	/// Base for handles whose native object is freed with ReleaseLicenseSource. The constructor
	/// that takes acquire defers to the abstract InitializeHandle.
	/// </summary>
	internal abstract class LicenseHandleBase : SafeContextHandle
	{
		protected abstract void InitializeHandle(bool p0);
		
		public LicenseHandleBase(IProductContext context) : base(context)
		{
		}
		/// <summary>
		/// Like LicenseSource, this calls an abstract method from a base constructor, so derived
		/// constructor code has not run yet.
		/// </summary>
		public LicenseHandleBase(IProductContext context, bool acquire) : base(context)
		{
			this.InitializeHandle(acquire);
		}
		
		protected override void Dispose(bool disposing)
		{
			ReleaseState state = new ReleaseState();
			
			{
                state.Owner = this;
                state.Disposing = disposing;
			}
			
			if (isDisposed)
			{
				return;
			}
			// Unlike LicenseSourceCollectionHandle.Dispose, the result of the release is ignored
			// here; ReleaseState.Release itself marks the handle invalid when the store succeeds.
			if (!IsInvalid && !IsClosed)
			{
				this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(state.Release), this);
			}
			base.Dispose(state.Disposing);
		}
		private sealed class ReleaseState
		{
			public LicenseHandleBase Owner;
			public bool Disposing;
			
			public ReleaseState()
			{
			}
			
			internal bool Release()
			{
				// An error report is passed only on explicit disposal; on the finalizer path
				// IntPtr.Zero is passed.
				bool num = Owner.GetStore().ReleaseLicenseSource(ref Owner.handle, this.Disposing ? Owner.GetDispatcher().GetErrorReport().DangerousGetHandle() : System.IntPtr.Zero);
				if (num)
				{
					Owner.SetHandleAsInvalid();
				}
				return num;
			}
		
		}
	}
}
