/*
 * Runs licensing calls one at a time and turns the error state they leave behind into exceptions.
 * Each Invoke overload first rejects a disposed LicenseContextBase target, then, under a shared
 * lock, runs the delegate and has CheckError inspect a lazily created Error object that the call
 * can fill through the handle from GetErrorReport. CheckError maps a defined error code to an
 * exception type from a static table built from two parallel arrays, and otherwise falls back to
 * general licensing exceptions. After a non-success code the Error is disposed and dropped, so the
 * next call starts with a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VelriVia;
using RenneTia;

namespace App.Licensing.Core
{
	internal class ErrorDispatcher : IDisposable
	{
		public ErrorDispatcher(IProductContext context)
		{
			this.callLock = new object();
			this.errorLock = new object();
			this.context = context;
		}

		/// <summary>
		/// Only LicenseContextBase targets with an invalid handle are rejected, and types named
		/// Error or ErrorHandle are exempt so the error objects can still be queried; any other
		/// target, including null, passes.
		/// </summary>
		private static void EnsureTargetNotDisposed(Delegate call, object target)
		{
			LicenseContextBase contextBase = target as LicenseContextBase;
			if (contextBase != null && contextBase.IsHandleInvalid())
			{
				string name = target.GetType().Name;
				if (name != "Error" && name != "ErrorHandle")
				{
					throw new ObjectDisposedException(target.GetType().Name, "An attempt was made to call a method on an object that has been previously disposed.");
				}
			}
		}

		/// <summary>
		/// Double-checked creation: the unlocked test skips the lock once an Error exists, and the
		/// second test inside errorLock keeps two threads from each creating one, so the result is
		/// never null.
		/// </summary>
		internal Error GetError()
		{
			if (this.error == null)
			{
				lock (this.errorLock)
				{
					if (this.error == null)
					{
						this.error = new Error(this.context);
					}
				}
			}
			return this.error;
		}

		/// <summary>
		/// Creates the Error the same way as GetError, then returns its handle so a native call can
		/// write its status into the very object CheckError reads once the call returns.
		/// </summary>
		internal SafeContextHandle GetErrorReport()
		{
			if (this.error == null)
			{
				lock (this.errorLock)
				{
					if (this.error == null)
					{
						this.error = new Error(this.context);
					}
				}
			}
			return this.error.GetHandle();
		}

		/// <summary>
		/// Walks out through DeclaringType to the outermost type, so a nested helper such as
		/// LicensingClient.VersionQuery is judged as LicensingClient; calls coming from Error or
		/// ErrorHandle are never checked.
		/// </summary>
		private static bool ShouldCheck(Type callerType)
		{
			Type type = callerType;
			while (type.DeclaringType != null)
			{
				type = type.DeclaringType;
			}
			return type.Name != "ErrorHandle" && type.Name != "Error";
		}

		private void CheckError(Type callerType)
		{
			// Nothing is checked once disposed, for calls from the error types, or when the
			// Error's handle is invalid; the GetError call here creates the Error if none exists
			// yet.
			if (this.disposed || !ErrorDispatcher.ShouldCheck(callerType) || this.GetError().IsHandleInvalid())
			{
				return;
			}
			Exception ex = null;
			int num = this.GetError().GetErrorCode();
			// Codes that are not ErrorCode members take the category branch further down.
			if (Enum.IsDefined(typeof(ErrorCode), num))
			{
				ErrorCode errorCode = (ErrorCode)num;
				// For these two codes ex stays null: the Error is still disposed and cleared
				// below, but nothing is thrown.
				if (errorCode != ErrorCode.FLXERR_NO_UUID_FOUND && errorCode != ErrorCode.FLXERR_PUBLISHER_DATA_NOT_SET)
				{
					// Success returns before the disposal step, so the current Error object is
					// kept for the next call.
					if (errorCode == ErrorCode.FLXERR_SUCCESS)
					{
						return;
					}
					// Example: FLXERR_FEATURE_EXPIRED is paired with FeatureExpiredException, so
					// that type is built here; a defined code without a pair becomes
					// PublicLicensingException.
					if (ErrorDispatcher.errorTypes.ContainsKey(errorCode))
					{
						Type type = ErrorDispatcher.errorTypes[errorCode];
						// Only non-public instance constructors are searched, so a public
						// constructor with this signature is not found. The IErrorInfo form
						// receives the Error itself, the int form below receives only the code,
						// and if neither exists the general exception is used.
						ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[]
						{
							typeof(IErrorInfo)
						}, null);
						if (constructor != null)
						{
							ex = (Exception)constructor.Invoke(new object[]
							{
								this.GetError()
							});
						}
						else
						{
							ConstructorInfo constructor2 = type.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[]
							{
								typeof(int)
							}, null);
							if (constructor2 != null)
							{
								ex = (Exception)constructor2.Invoke(new object[]
								{
									this.GetError().GetErrorCode()
								});
							}
							else
							{
								ex = new PublicLicensingException(this.GetError());
							}
						}
					}
					else
					{
						ex = new PublicLicensingException(this.GetError());
					}
				}
			}
			else if (this.GetError().GetCategory() == ErrorCategory.FLXERRCAT_CALLOUT)
			{
				ex = new CalloutException(this.GetError());
			}
			else
			{
				ex = new InternalLicensingException(this.GetError());
			}
			// The Error is disposed and cleared after the exception has been built from it and
			// before it is thrown, so the next GetError creates a new one.
			this.error.Dispose();
			this.error = null;
			if (ex != null)
			{
				throw ex;
			}
		}

		/// <summary>
		/// For a delegate such as this.ApplyStoragePath this yields LicensingClient, which
		/// ShouldCheck then judges.
		/// </summary>
		internal static Type GetDelegateTargetType(Delegate call)
		{
			return call.Method.DeclaringType;
		}

		/// <summary>
		/// The disposal check runs outside callLock; the call and its error check run together
		/// inside it, so no other call through this dispatcher can run between them and change the
		/// shared Error.
		/// </summary>
		internal void Invoke(ErrorDispatcher.VoidCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
			}
		}

		internal ushort Invoke(ErrorDispatcher.UShortCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				ushort result = call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				return result;
			}
		}

		internal string Invoke(ErrorDispatcher.StringCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				string result = call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				return result;
			}
		}

		/// <summary>
		/// Unlike the other overloads, a true result skips the error check; only false leads to
		/// CheckError.
		/// </summary>
		internal bool Invoke(ErrorDispatcher.BoolCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				bool flag = call();
				if (!flag)
				{
					this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				}
				return flag;
			}
		}

		internal uint Invoke(ErrorDispatcher.UIntCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				uint result = call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				return result;
			}
		}

		internal int Invoke(ErrorDispatcher.IntCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				int result = call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				return result;
			}
		}

		internal nint Invoke(ErrorDispatcher.IntPtrCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				nint result = call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				return result;
			}
		}

		internal DateTime? Invoke(ErrorDispatcher.DateTimeCall call, object target)
		{
			ErrorDispatcher.EnsureTargetNotDisposed(call, target);
			lock (this.callLock)
			{
				DateTime? result = call();
				this.CheckError(ErrorDispatcher.GetDelegateTargetType(call));
				return result;
			}
		}

		public void Dispose()
		{
			this.Release(true);
		}

		/// <summary>
		/// Repeated calls return at once. Once marked disposed, CheckError does nothing for later
		/// calls.
		/// </summary>
		protected void Release(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			if (disposing && this.error != null)
			{
				this.error.Dispose();
				this.error = null;
			}
			this.disposed = true;
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Static field initializers run before this body, so both arrays exist here. Pairs are
		/// taken by index up to the shorter length (46 in each), so the two arrays must stay in the
		/// same order; a repeated code would make Add throw and fail type initialization.
		/// </summary>
		static ErrorDispatcher()
		{
			ErrorDispatcher.errorTypes = new Dictionary<ErrorCode, Type>();
			int num = (ErrorDispatcher.mappedCodes.Length <= ErrorDispatcher.mappedExceptionTypes.Length) ? ErrorDispatcher.mappedCodes.Length : ErrorDispatcher.mappedExceptionTypes.Length;
			for (int i = 0; i < num; i++)
			{
				ErrorDispatcher.errorTypes.Add(ErrorDispatcher.mappedCodes[i], ErrorDispatcher.mappedExceptionTypes[i]);
			}
		}

		/// <summary>
		/// Serializes every Invoke on this dispatcher.
		/// </summary>
		private readonly object callLock;

		/// <summary>
		/// Guards only the lazy creation of error.
		/// </summary>
		private readonly object errorLock;

		/// <summary>
		/// Handed to each new Error.
		/// </summary>
		private readonly IProductContext context;

		private static readonly Dictionary<ErrorCode, Type> errorTypes;

		private const string ErrorHandleTypeName = "ErrorHandle";

		private const string ErrorTypeName = "Error";

		/// <summary>
		/// Entry i here pairs with entry i of mappedExceptionTypes.
		/// </summary>
		private static readonly ErrorCode[] mappedCodes = new ErrorCode[]
		{
			ErrorCode.FLXERR_BAD_PARAM,
			ErrorCode.FLXERR_DATA_CORRUPTED,
			ErrorCode.FLXERR_DATA_EXCEEDS_MAX_SIZE,
			ErrorCode.FLXERR_DATA_INSUFFICIENT,
			ErrorCode.FLXERR_INPUT_TYPE_MISMATCH,
			ErrorCode.FLXERR_MACHINE_TYPE_MISMATCH,
			ErrorCode.FLXERR_RESPONSE_HOST_ID_MISMATCH,
			ErrorCode.FLXERR_RESPONSE_STALE,
			ErrorCode.FLXERR_RESPONSE_SERVER_ERROR,
			ErrorCode.FLXERR_RESPONSE_EXPIRED,
			ErrorCode.FLXERR_TS_ANCHOR_BREAK,
			ErrorCode.FLXERR_TS_BINDING_BREAK,
			ErrorCode.FLXERR_TS_CORRUPTED,
			ErrorCode.FLXERR_TS_INCONSISTENT_DATA,
			ErrorCode.FLXERR_FEATURE_VERSION_NOT_FOUND,
			ErrorCode.FLXERR_FEATURE_INSUFFICIENT_COUNT,
			ErrorCode.FLXERR_FEATURE_EXPIRED,
			ErrorCode.FLXERR_FEATURE_HOST_ID_MISMATCH,
			ErrorCode.FLXERR_FEATURE_NOT_STARTED,
			ErrorCode.FLXERR_FEATURE_NOT_FOUND,
			ErrorCode.FLXERR_TRIAL_ALREADY_LOADED,
			ErrorCode.FLXERR_TRIAL_EXPIRED,
			ErrorCode.FLXERR_VENDOR_KEYS_NOT_ENABLED,
			ErrorCode.FLXERR_VENDOR_KEYS_INVALID,
			ErrorCode.FLXERR_VENDOR_KEYS_EXPIRED,
			ErrorCode.FLXERR_SIGNATURE_INVALID,
			ErrorCode.FLXERR_ITEM_ALREADY_EXISTS,
			ErrorCode.FLXERR_ITEM_NOT_FOUND,
			ErrorCode.FLXERR_WINDBACK_DETECTED,
			ErrorCode.FLXERR_INDEX_OUT_OF_BOUND,
			ErrorCode.FLXERR_INFORMATION_MESSAGE_USAGE_TYPE_CONFLICT,
			ErrorCode.FLXERR_UNKNOWN_CERTIFICATE_KEYWORD,
			ErrorCode.FLXERR_UNSUPPORTED_CERTIFICATE_KEYWORD,
			ErrorCode.FLXERR_BAD_SHORT_CODE_CRC,
			ErrorCode.FLXERR_CHECKSUM_SEGMENT_LENGTH_MISMATCH,
			ErrorCode.FLXERR_CHECKSUM_FAILURE,
			ErrorCode.FLXERR_INVALID_CHARSET,
			ErrorCode.FLXERR_SCHEME_NOT_SUPPORTED,
			ErrorCode.FLXERR_SHORT_CODE_LICENSE_EXPIRED,
			ErrorCode.FLXERR_VERSION_STRING_INVALID,
			ErrorCode.FLXERR_FEATURE_OVERDRAFT_NOT_SUPPORTED,
			ErrorCode.FLXERR_FEATURE_SERVER_OVERDRAFT_NOT_SUPPORTED,
			ErrorCode.FLXERR_FEATURE_SERVER_METERED_NOT_SUPPORTED,
			ErrorCode.FLXERR_LICENSE_MODEL_CONFLICT,
			ErrorCode.FLXERR_FEATURE_METERED_ATTRIBUTE_CONFLICT,
			ErrorCode.FLXERR_CAPABILITY_RESPONSE_TYPE_INVALID
		};

		private static readonly Type[] mappedExceptionTypes = new Type[]
		{
			typeof(BadParameterException),
			typeof(CorruptDataException),
			typeof(MaxDataSizeExceededException),
			typeof(InsufficientDataException),
			typeof(InputTypeMismatchException),
			typeof(ResponseMachineTypeMismatchException),
			typeof(ResponseHostIdMismatchException),
			typeof(ResponseStaleException),
			typeof(ServerErrorResponseException),
			typeof(ResponseExpiredException),
			typeof(AnchorBreakException),
			typeof(BindingBreakException),
			typeof(TSCorruptedDataException),
			typeof(TSInconsistentDataException),
			typeof(VersionNotFoundException),
			typeof(InsufficientCountException),
			typeof(FeatureExpiredException),
			typeof(FeatureHostIdMismatchException),
			typeof(FeatureNotStartedException),
			typeof(FeatureNotFoundException),
			typeof(TrialAlreadyLoadedException),
			typeof(TrialExpiredException),
			typeof(PlatformNotEnabledException),
			typeof(InvalidKeysException),
			typeof(ExpiredKeysException),
			typeof(InvalidSignatureException),
			typeof(AlreadyExistsException),
			typeof(NotFoundException),
			typeof(WindbackDetectedException),
			typeof(IndexOutOfBounds),
			typeof(InfoMessageUsageException),
			typeof(UnknownKeywordException),
			typeof(UnsupportedKeywordException),
			typeof(BadShortCodeCRCException),
			typeof(ChecksumSegmentLengthMismatchException),
			typeof(ChecksumValidationFailedException),
			typeof(InvalidCharsetException),
			typeof(SchemeNotSupportedException),
			typeof(ShortCodeLicenseExpiredException),
			typeof(InvalidVersionException),
			typeof(FeatureOverdraftNotSupportedClientException),
			typeof(FeatureOverdraftNotSupportedServerException),
			typeof(FeatureMeteredNotSupportedServerException),
			typeof(FeatureLicenseModelConflictException),
			typeof(FeatureMeteredAttributeConflictException),
			typeof(ResponseTypeInvalidException)
		};

		/// <summary>
		/// Null until first needed, and null again after CheckError sees a non-success code or
		/// Release disposes it.
		/// </summary>
		private Error error;

		protected bool disposed;

		/// <summary>
		/// Parameterless call shapes, one per result type, so the Invoke overloads can return the
		/// call's value after checking errors.
		/// </summary>
		internal delegate void VoidCall();

		internal delegate bool BoolCall();

		internal delegate uint UIntCall();

		internal delegate ushort UShortCall();

		internal delegate DateTime? DateTimeCall();

		internal delegate string StringCall();

		internal delegate int IntCall();

		internal delegate short ShortCall();

		internal delegate nint IntPtrCall();
	}
}
