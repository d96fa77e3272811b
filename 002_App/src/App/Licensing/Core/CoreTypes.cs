/*
 * Declares the shared vocabulary of the licensing core. It holds numeric enums backed by short or
 * ushort, a structure holding two uints, and interfaces for error details, server connections,
 * host identity, license settings, license details and the product context. None of it carries
 * behavior; implementers supply it, and the product context interface is how the other licensing
 * classes reach their shared services.
 */
using System;
using System.Collections.Generic;

using VelriVia;

namespace App.Licensing.Core
{
    #region Enums

    /// <summary>
    /// Backed by short. A cast from any short outside 0 to 6 still succeeds in C# but matches no
    /// named member, so a switch over it needs a default case.
    /// </summary>
    internal enum StatusShort : short
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
    }

    /// <summary>
    /// Values jump from 5 to 20 and 30, so the range is not contiguous. It cannot serve as an
    /// index, and a range test such as value &lt;= 5 does not cover every member.
    /// </summary>
    internal enum ResultCode : ushort
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Twenty = 20,
        Thirty = 30,
    }

    internal enum CategoryShort : short
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
    }

    /// <summary>
    /// The Description texts are what EnumDescriptions.GetDescription returns, after localization.
    /// </summary>
    internal enum ProtocolError : ushort
    {
        /// <summary>
        /// Success is 0 and every failure kind is nonzero, so a test against zero separates success
        /// from failure.
        /// </summary>
        [Description("Success")]
        Success = 0,
        [Description("Failure")]
        Failure = 1,
        [Description("Badly formed protocol")]
        BadlyFormedProtocol = 2,
        [Description("Unexpected type")]
        UnexpectedType = 3,
        [Description("Bad type length")]
        BadTypeLength = 4,
        [Description("Unknown function identifier")]
        UnknownFunctionId = 5,
        [Description("Unknown handle")]
        UnknownHandle = 6,
        [Description("Handle type mismatch")]
        HandleTypeMismatch = 7,
        [Description("Internal handle error")]
        InternalHandleError = 8,
    }

    #endregion

    #region Structures

    /// <summary>
    /// A value type, so assignment and passing by value copy both fields; a default instance has
    /// both fields at zero.
    /// </summary>
    internal struct UintPair
    {
        public uint first;
        public uint second;
    }

    #endregion

    #region Interfaces

    /// <summary>
    /// ToString is listed even though every object already has one, so an implementer satisfies it
    /// with the inherited object.ToString unless it overrides it. Code and sub code are offered
    /// both as int and as 16-bit ushort accessors.
    /// </summary>
    internal interface IErrorInfo
    {
        int GetErrorCode();
        string GetErrorMessage();
        ErrorCategory GetCategory();
        int GetSubCode();
        string GetDetail();
        List<IStatusInformation> GetStatusInformation();
        int GetLineNumber();
        ushort GetCode16();
        ushort GetSubCode16();
        string ToString();
    }

    internal interface ILicenseServerConnection
    {
        bool IsServerValid(LicenseServerInstance server);
        bool Register(string name, string value, long count, DateTime? expiration);
        void SetServer(LicenseServerInstance server);
        SafeContextHandle GetConnection();
        void SetConnection(SafeContextHandle connection);
    }

    internal interface IHostName
    {
        string GetHostName();
    }

    /// <summary>
    /// GetExpirationDate returns DateTime?, so an implementer may return null instead of a date.
    /// </summary>
    internal interface IHostRecord
    {
        KeyValuePair<HostIdEnum, string> GetHostEntry();
        DateTime? GetExpirationDate();
    }

    internal interface ILicenseSettings
    {
        SafeContextHandle GetHandle();
        void SetHandle(SafeContextHandle handle);
        void SetExpiration(uint expiration);
        void SetValidationInterval(ExpirationValidationIntervalEnum interval);
        void SetValidationEnabled(bool value);
        void SetAutoStart(bool value);
        void SetRetryOnFailure(bool value);
        void SetOfflineAllowed(bool value);
        void SetTelemetryEnabled(bool value);
        void SetHostName(string value);
        void SetProductName(string value);
        void SetVersion(string value);
        void SetLocale(string value);
        void SetServerInstance(LicenseServerInstance server);
        void SetCapabilityOperation(CapabilityRequestOperation operation);
    }

    internal interface ILicenseDetails
    {
        LicenseSourceType GetSourceType();
        IFeatureCollection GetFeatures();
        ReadOnlyDictionary GetAttributes();
        string GetLicenseId();
        LicenseServerInstance GetServerInstance();
        object GetRawValue();
    }

    /// <summary>
    /// Gives access to the settings, host context, transport, private data store, error
    /// dispatcher, cache and sources that the licensing classes share. The settings object is also
    /// where a short code environment removes itself on dispose.
    /// </summary>
    internal interface IProductContext
    {
        /// <summary>
        /// Two different classes named LicenseManager appear here, one in LicenseClient and one in
        /// App.Licensing.Storage. The global:: prefixes keep each return type unambiguous from
        /// inside App.Licensing.Core.
        /// </summary>
        global::LicenseClient.LicenseManager GetSettings();
        global::App.Licensing.Storage.LicenseManager GetHostContext();
        global::App.Licensing.LicenseTransport GetTransport();
        global::App.Licensing.Storage.PrivateDataStore GetPrivateDataStore();
        ErrorDispatcher GetState();
        global::App.Licensing.Storage.ActivationChannel GetCache();
        global::App.Licensing.LicenseSourceCollection GetLicenseSources();
    }

    #endregion
}
