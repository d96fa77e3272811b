using App.Licensing.Core;
using LicenseSources;
using App.Licensing.Storage;
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace VelriVia
{
    /// <summary>
    /// Back-office allowed list of errors.
    /// </summary>
    public enum BackOfficeErrorCode
    {
        /// <summary>
        /// Corrupted binary message.
        /// </summary>
        [Description("Corrupted binary message")]
        ELVAVEL_BOS_ERR_MESSAGE_CORRUPTED = 0,

        /// <summary>
        /// Message type missing from binary message.
        /// </summary>
        [Description("Message type missing from binary message")]
        ELVAVEL_BOS_ERR_MISSING_MESSAGE_TYPE,

        /// <summary>
        /// Unknown message type received.
        /// </summary>
        [Description("Unexpected message type received")]
        ELVAVEL_BOS_ERR_BAD_MESSAGE_TYPE,

        /// <summary>
        /// Message missing the transaction ID.
        /// </summary>
        [Description("Message is missing the transaction ID (host ID)")]
        ELVAVEL_BOS_ERR_MISSING_TRANSACTION_ID,

        /// <summary>
        /// Message is missing the vendor name property.
        /// </summary>
        [Description("Message is missing vendor name property")]
        ELVAVEL_BOS_ERR_MISSING_VENDOR,

        /// <summary>
        /// (No longer used)
        /// </summary>
        [Description("(No longer used)")]
        ELVAVEL_BOS_ERR_CONVERTING_LICENSE,

        /// <summary>
        /// (No longer used)
        /// </summary>
        [Description("(No longer used)")]
        ELVAVEL_BOS_ERR_SIGNING_FAILED,

        /// <summary>
        /// Signature didn't pass validation.
        /// </summary>
        [Description("Signature didn't pass validation.")]
        ELVAVEL_BOS_ERR_SIGNATURE_INVALID,

        /// <summary>
        /// Invalid host ID for sync message.
        /// </summary>
        [Description("Invalid host ID for sync message")]
        ELVAVEL_BOS_ERR_INVALID_TRANSACTION_ID,

        /// <summary>
        /// (No longer used)
        /// </summary>
        [Description("(No longer used)")]
        ELVAVEL_BOS_ERR_PROCESSING_FULFILLMENT,

        /// <summary>
        /// Unexpected exception while generating response.
        /// </summary>
        [Description("Unexpected exception while generating response")]
        ELVAVEL_BOS_ERR_GENERATING_RESPONSE,

        /// <summary>
        /// Unknown privisioning identity (FNO)
        /// </summary>
        [Description("Unknown publisher identity name")]
        ELVAVEL_BOS_ERR_UNKNOWN_IDENTITY,

        /// <summary>
        /// Unknown provisioning vendor name (FNO)
        /// </summary>
        [Description("The publisher name in the message is unknown")]
        ELVAVEL_BOS_ERR_UNKNOWN_VENDOR,

        /// <summary>
        /// Provisioning vendor not licensed for use with FNE client
        /// </summary>
        [Description("Back-office not licensed for use with FNE client")]
        ELVAVEL_BOS_ERR_BACKOFFICE_LICENSE_UNAVAILABLE,

        /// <summary>
        /// Host Type not known to Back-office
        /// </summary>
        [Description("Host type is not known to back-office")]
        ELVAVEL_BOS_ERR_UNKNOWN_HOST_TYPE,

        /// <summary>
        /// Host Type in Request Does not match BackOffice
        /// </summary>
        [Description("Host type in request does not match back-office records for host")]
        ELVAVEL_BOS_ERR_MISMATCHED_HOST_TYPE,

        /// <summary>
        /// Host Identification Type does not match Back-office for host type
        /// </summary>
        [Description("Host ID type in request is not allowed for host type")]
        ELVAVEL_BOS_ERR_MISMATCHED_ID_TYPE,

        /// <summary>
        /// (No longer used)
        /// </summary>
        [Description("(No longer used)")]
        ELVAVEL_BOS_ERR_MISMATCHED_VENDOR,

        /// <summary>
        /// Device is On HOLD, Unable to process requests
        /// </summary>
        [Description("Host is on hold, unable to process requests")]
        ELVAVEL_BOS_ERR_DEVICE_ON_HOLD,

        /// <summary>
        /// Device Mismatched in request
        /// </summary>
        [Description("Request mismatched client vs. server")]
        ELVAVEL_BOS_ERR_MISMATCHED_DEVICE_TYPE,

        /// <summary>
        /// No   UUID was spcified in a Request
        /// </summary>
        [Description("Request missing expected UUID")]
        ELVAVEL_BOS_ERR_MISSING_UUID,

        /// <summary>
        /// UUID vs Device in request mismatched
        /// </summary>
        [Description("Request has mismatched UUID")]
        ELVAVEL_BOS_ERR_MISMATCHED_UUID,

        /// <summary>
        /// UUID vs Device in database mismatched
        /// </summary>
        [Description("Host's UUID does not match expected UUID for that host ID")]
        ELVAVEL_BOS_ERR_MISMATCHED_HOSTID_FOR_UUID,

        /// <summary>
        /// Bad Request
        /// </summary>
        [Description("Request has invalid content")]
        ELVAVEL_BOS_ERR_BAD_REQUEST,

        /// <summary>
        /// Device EID mismatched in request
        /// </summary>
        [Description("Enterprise ID in request does not match back-office records for host")]
        ELVAVEL_BOS_ERR_MISMATCHED_ENTERPRISE_ID,

        /// <summary>
        /// Unsupported IDTYPE
        /// </summary>
        [Description("Host ID type in request is not supported")]
        ELVAVEL_BOS_ERR_UNSUPPORTED_ID_TYPE,

        /// <summary>
        /// Mismatched Buffered Response for a Host
        /// </summary>
        [Description("Host cannot switch between buffered and normal capability response")]
        ELVAVEL_BOS_ERR_MISMATCHED_RESPONSE_TYPE,

        /// <summary>
        /// No virtual hosts allowed on this Back-office
        /// </summary>
        [Description("Back-office not configured to allow virtual hosts")]
        ELVAVEL_BOS_ERR_NO_VIRTUAL_HOSTS,

        /// <summary>
        /// Back-office is not licensed for FlexNet Embedded support
        /// </summary>
        [Description("Back-office not licensed for FlexNet Embedded support")]
        ELVAVEL_BOS_ERR_NOT_LICENSED,

        /// <summary>
        /// Binding grace period set to the past for BINDING_GRACE_PERIOD SOFT break
        /// </summary>
        [Description("SOFT breaking type should have a future date for bindingGracePeriodEnd")]
        ELVAVEL_BOS_ERR_NOT_FUTURE_DATE,

        /// <summary>
        /// Mismatched backup host ID
        /// </summary>
        [Description("Existing server has mismatched backup host ID with incoming request")]
        ELVAVEL_BOS_ERR_MISMATCHED_BACKUP_HOST_ID,

        /// <summary>
        /// Backup host ID same as primary
        /// </summary>
        [Description("Backup host ID same as primary")]
        ELVAVEL_BOS_ERR_BACKUP_HOST_ID_SAME_AS_PRIMARY,

        /// <summary>
        /// Backup host ID type of the host must be the same as primary
        /// </summary>
        [Description("Backup host ID must have same ID type as primary")]
        ELVAVEL_BOS_ERR_BACKUP_HOST_ID_NOT_SAME_TYPE_AS_PRIMARY,

        /// <summary>
        /// Backup host ID should not already exist in the OPS database
        /// </summary>
        [Description("Host entity already exists with same host ID as backup host")]
        ELVAVEL_BOS_ERR_BACKUP_HOST_ID_ALREADY_IN_USE,

        /// <summary>
        /// Host Type in Request Does not match supported host types
        /// </summary>
        [Description("Host type in request does not support the request host class.")]
        ELVAVEL_BOS_ERR_UNSUPPORTED_HOST_TYPE,

        /// <summary>
        /// Requested a creation of unkown host
        /// </summary>
        [Description("Creation of this unknown host is not allowed.")]
        ELVAVEL_BOS_ERR_HOST_CREATE_DENIED,

        /// <summary>
        /// Acess to this host denied
        /// </summary>
        [Description("Access to this host is not allowed.")]
        ELVAVEL_BOS_ERR_HOST_ACCESS_DENIED,

        /// <summary>
        /// Backoffice request lock acquisition error
        /// </summary>
        [Description("Unable to aquire lock for request processing")]
        ELVAVEL_BOS_ERR_LOCK_ACQUISITION_FAILED,

        /// <summary>
        /// Backoffice request processing timeout error
        /// </summary>
        [Description("Lock timed out during request processing")]
        ELVAVEL_BOS_ERR_LOCK_TIMED_OUT,

        /// <summary>
        /// Backoffice request processing transaction failed
        /// </summary>
        [Description("Transaction failed during request processing")]
        ELVAVEL_BOS_ERR_TRANSACTION_FAILED
    }

    /// <summary>
    /// Capability request operation
    /// </summary>
    public enum CapabilityRequestOperation
    {
        /// <summary>
        /// Undeterminied.
        /// </summary>
        [Description("Unknown")]
        Unknown = 0,

        /// <summary>
        /// Capability request type is for request.
        /// </summary>
        [Description("Request")]
        Request = 1,

        /// <summary>
        /// Capability request type is for report.
        /// </summary>
        [Description("Report")]
        Report = 2,

        /// <summary>
        /// Capability request type is for undo.
        /// </summary>
        [Description("Undo")]
        Undo = 3,

        /// <summary>
        /// Capability request type is for preview.
        /// </summary>
        [Description("Preview")]
        Preview = 4
    }

    /// <summary>
    /// Specifies which type of license data to delete from storage on RemoveLicense() call.
    /// </summary>
    public enum DeleteOption
    {
        /// <summary>
        /// Specifies to remove only the trusted storage file.
        /// </summary>
        TrustedStorage = 0,

        /// <summary>
        /// Specifies to remove only trial locals from the trusted storage file.
        /// </summary>
        Trials = 1,

        /// <summary>
        /// Specifies to remove only the private data from the trusted storage file.
        /// </summary>
        PrivateData = 2,

        /// <summary>
        /// Specifies to remove only the license short code.
        /// </summary>
        ShortCode = 3,
    }

    /// <summary>
    /// Type of the attribute value.
    /// </summary>
    public enum DictionaryValueTypeEnum
    {
        /// <summary>
        /// Unknown value
        /// </summary>
        ELVAVEL_DICTIONARY_UNKNOWN_VALUE = 0,

        /// <summary>
        /// String value
        /// </summary>
        ELVAVEL_DICTIONARY_STR_VALUE = 1,

        /// <summary>
        /// Integer value
        /// </summary>
        ELVAVEL_DICTIONARY_INT_VALUE = 2
    }

    /// <summary>
    /// Expresses the level and source of error defintion
    /// </summary>
    public enum ErrorCategory
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Description("Unknown")]
        FLXERRCAT_UNKNOWN = -1,

        /// <summary>
        /// No error, no category.
        /// </summary>
        [Description("None")]
        FLXERRCAT_NONE = 0,

        /// <summary>
        /// Error code is in the public error code range, and part of the licensing API interface for general consumption.
        /// </summary>
        [Description("Public")]
        FLXERRCAT_PUBLIC = 1,

        /// <summary>
        /// Error code is in the internal error code range, and not part of the public interface.
        /// </summary>
        [Description("Internal")]
        FLXERRCAT_INTERNAL = 2,

        /// <summary>
        /// Error code returned from some external call.
        /// </summary>
        [Description("External")]
        FLXERRCAT_EXTERNAL = 3,

        /// <summary>
        /// Error code reported from some callout specified by the application using an external library.
        /// </summary>
        [Description("Callout")]
        FLXERRCAT_CALLOUT = 4
    }
}
