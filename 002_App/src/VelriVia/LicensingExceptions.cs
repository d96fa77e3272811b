/*
 * Declares the exception types the licensing layer raises for failures. PublicLicensingException
 * carries the error code of a public failure and is the base of a set of sealed subclasses. A
 * single catch of that base, like the ones in ServerLicenseSource, receives any of them and can
 * branch on Code. Internal and callout failures get classes of their own beside it, and the last
 * three types derive from other bases. All constructors except PublicLicensingException's two are
 * internal, so only that type can be constructed outside this assembly.
 */
using System;
using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// A failure the native library reports with a public error code.
    /// </summary>
    [Serializable]
    public class PublicLicensingException : ElvavelException
    {
        /// <summary>
        /// Public, so code outside this assembly can raise a public failure from just a number, for
        /// example (int)ErrorCode.FLXERR_ITEM_NOT_FOUND.
        /// </summary>
        public PublicLicensingException(int code) : base(code)
        {
        }

        /// <summary>
        /// Same as the code-only form plus a message; ResponseTypeInvalidException reaches this
        /// overload through its own (code, message) constructor.
        /// </summary>
        public PublicLicensingException(int code, string message) : base(code, message)
        {
        }

        /// <summary>
        /// The IErrorInfo form is internal, and the IErrorInfo constructor of every subclass below
        /// chains to it through base(errorInfo).
        /// </summary>
        internal PublicLicensingException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    /// <summary>
    /// A native error code this library does not know.
    /// </summary>
    [Serializable]
    public sealed class InternalLicensingException : ElvavelException
    {
        /// <summary>
        /// Derives from ElvavelException, not PublicLicensingException, so a catch written for
        /// PublicLicensingException, as in ServerLicenseSource, lets this type propagate untouched.
        /// </summary>
        internal InternalLicensingException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    /// <summary>
    /// A failure in a callout (ErrorCategory.FLXERRCAT_CALLOUT).
    /// </summary>
    [Serializable]
    public sealed class CalloutException : ElvavelException
    {
        /// <summary>
        /// Another sibling of PublicLicensingException, so the Code checks in ServerLicenseSource
        /// never see a callout failure; it goes past them to the caller.
        /// </summary>
        internal CalloutException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    /// <summary>
    /// The capability response type does not fit the operation.
    /// </summary>
    [Serializable]
    public sealed class ResponseTypeInvalidException : PublicLicensingException
    {
        /// <summary>
        /// The only subclass with a (code, message) constructor, so it can be raised with a chosen
        /// number and text without an IErrorInfo.
        /// </summary>
        internal ResponseTypeInvalidException(int code, string message) : base(code, message)
        {
        }

        /// <summary>
        /// The IErrorInfo path, matching the other subclasses; both constructors end in
        /// PublicLicensingException.
        /// </summary>
        internal ResponseTypeInvalidException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class BadParameterException : PublicLicensingException
    {
        /// <summary>
        /// Like the types after it, this adds no members; the type tells a catch which failure it
        /// is, while the number stays in the inherited Code.
        /// </summary>
        internal BadParameterException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class CorruptDataException : PublicLicensingException
    {
        internal CorruptDataException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class MaxDataSizeExceededException : PublicLicensingException
    {
        internal MaxDataSizeExceededException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InsufficientDataException : PublicLicensingException
    {
        internal InsufficientDataException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InputTypeMismatchException : PublicLicensingException
    {
        internal InputTypeMismatchException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ResponseMachineTypeMismatchException : PublicLicensingException
    {
        internal ResponseMachineTypeMismatchException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ResponseHostIdMismatchException : PublicLicensingException
    {
        /// <summary>
        /// Sealed and derived from PublicLicensingException, so catching this exact type or the
        /// base both work, but no further subtype can be declared.
        /// </summary>
        internal ResponseHostIdMismatchException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ResponseStaleException : PublicLicensingException
    {
        internal ResponseStaleException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ServerErrorResponseException : PublicLicensingException
    {
        /// <summary>
        /// A catch on ServerErrorResponseException alone is narrower than one on
        /// PublicLicensingException; the base catch also takes every sibling here.
        /// </summary>
        internal ServerErrorResponseException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ResponseExpiredException : PublicLicensingException
    {
        internal ResponseExpiredException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class AnchorBreakException : PublicLicensingException
    {
        internal AnchorBreakException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class BindingBreakException : PublicLicensingException
    {
        internal BindingBreakException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class TSCorruptedDataException : PublicLicensingException
    {
        internal TSCorruptedDataException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class TSInconsistentDataException : PublicLicensingException
    {
        internal TSInconsistentDataException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class VersionNotFoundException : PublicLicensingException
    {
        internal VersionNotFoundException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InsufficientCountException : PublicLicensingException
    {
        internal InsufficientCountException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureExpiredException : PublicLicensingException
    {
        internal FeatureExpiredException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureHostIdMismatchException : PublicLicensingException
    {
        internal FeatureHostIdMismatchException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureNotStartedException : PublicLicensingException
    {
        internal FeatureNotStartedException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureNotFoundException : PublicLicensingException
    {
        /// <summary>
        /// ServerLicenseSource filters by Code rather than by type, so whichever subclass carries
        /// 0x70000035 is handled the same way there, this one or NotFoundException.
        /// </summary>
        internal FeatureNotFoundException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class TrialAlreadyLoadedException : PublicLicensingException
    {
        internal TrialAlreadyLoadedException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class TrialExpiredException : PublicLicensingException
    {
        internal TrialExpiredException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class PlatformNotEnabledException : PublicLicensingException
    {
        internal PlatformNotEnabledException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InvalidKeysException : PublicLicensingException
    {
        internal InvalidKeysException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ExpiredKeysException : PublicLicensingException
    {
        internal ExpiredKeysException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InvalidSignatureException : PublicLicensingException
    {
        internal InvalidSignatureException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class AlreadyExistsException : PublicLicensingException
    {
        internal AlreadyExistsException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class NotFoundException : PublicLicensingException
    {
        /// <summary>
        /// Its base is PublicLicensingException, so it is caught by the same base catch as
        /// FeatureNotFoundException; only a type-specific catch tells the two apart.
        /// </summary>
        internal NotFoundException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class WindbackDetectedException : PublicLicensingException
    {
        internal WindbackDetectedException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class IndexOutOfBounds : PublicLicensingException
    {
        /// <summary>
        /// Named without the Exception suffix that the other types here carry; it is still a
        /// PublicLicensingException and is caught as one.
        /// </summary>
        internal IndexOutOfBounds(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InfoMessageUsageException : PublicLicensingException
    {
        internal InfoMessageUsageException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class UnknownKeywordException : PublicLicensingException
    {
        internal UnknownKeywordException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class UnsupportedKeywordException : PublicLicensingException
    {
        internal UnsupportedKeywordException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class BadShortCodeCRCException : PublicLicensingException
    {
        internal BadShortCodeCRCException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ChecksumSegmentLengthMismatchException : PublicLicensingException
    {
        internal ChecksumSegmentLengthMismatchException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ChecksumValidationFailedException : PublicLicensingException
    {
        internal ChecksumValidationFailedException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InvalidCharsetException : PublicLicensingException
    {
        internal InvalidCharsetException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class SchemeNotSupportedException : PublicLicensingException
    {
        internal SchemeNotSupportedException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class ShortCodeLicenseExpiredException : PublicLicensingException
    {
        internal ShortCodeLicenseExpiredException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class InvalidVersionException : PublicLicensingException
    {
        internal InvalidVersionException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureOverdraftNotSupportedClientException : PublicLicensingException
    {
        /// <summary>
        /// The client and server overdraft types are separate classes, so a catch for one does not
        /// receive the other.
        /// </summary>
        internal FeatureOverdraftNotSupportedClientException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureOverdraftNotSupportedServerException : PublicLicensingException
    {
        internal FeatureOverdraftNotSupportedServerException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureMeteredNotSupportedServerException : PublicLicensingException
    {
        internal FeatureMeteredNotSupportedServerException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureLicenseModelConflictException : PublicLicensingException
    {
        internal FeatureLicenseModelConflictException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }

    [Serializable]
    public sealed class FeatureMeteredAttributeConflictException : PublicLicensingException
    {
        /// <summary>
        /// The last subclass of PublicLicensingException; the types after it derive from
        /// TaskException and TaskManagerException instead.
        /// </summary>
        internal FeatureMeteredAttributeConflictException(IErrorInfo errorInfo) : base(errorInfo)
        {
        }
    }
    /// <summary>
    /// A parameter passed to the licensing API is not valid.
    /// </summary>
    [Serializable]
    public sealed class InvalidParameterException : TaskException
    {
        /// <summary>
        /// The only parameterless constructor in this file; nothing is passed on to TaskException.
        /// </summary>
        internal InvalidParameterException()
        {
        }

        /// <summary>
        /// Takes a message but no code or IErrorInfo, unlike the licensing failures above.
        /// </summary>
        internal InvalidParameterException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The licensing API was used in a state that does not allow the call.
    /// </summary>
    [Serializable]
    public sealed class UsageException : TaskException
    {
        /// <summary>
        /// A message is the only input; no error code travels with this exception.
        /// </summary>
        internal UsageException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The session with the native library failed.
    /// </summary>
    [Serializable]
    public sealed class SvcSessionException : TaskManagerException
    {
        /// <summary>
        /// Message-only form; it sits under TaskManagerException rather than TaskException.
        /// </summary>
        internal SvcSessionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Passes the underlying exception on to TaskManagerException together with the message, so
        /// the cause travels with the session error.
        /// </summary>
        internal SvcSessionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
