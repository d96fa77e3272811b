/*
 * Builds and reads the byte messages exchanged with a license server, through native wrappers
 * reached from the product context. The two Build methods fill a native message or request from an
 * options object, setting only the fields the options supply, and hand it to the settings to
 * serialize. The Create methods call the cache directly through the error dispatcher and wrap the
 * returned buffer. ProcessCapabilityResponse parses response bytes and picks a server instance. It
 * then either lets the settings handle the response or locks a trusted-storage source while
 * ProcessCapabilityResponseLocked applies it.
 */
using System;
using App.Licensing.Responses;
using LicenseSources;

namespace App.Licensing.Core {
    internal static class LicenseMessageFactory {
        internal static VelriVia.IInformationMessageData BuildInformationMessage(
            IProductContext context,
            VelriVia.IInformationMessageOptions options) {
            using (var message = new InformationMessage(context)) {
                message.SetServer(options.ServerInstance);
                // When existing features are requested, the server instance is also passed to
                // IsServerValid, and its return value is not used.
                if (options.AddExistingFeatures) {
                    message.IsServerValid(options.ServerInstance);
                }

                if (options.FeatureUsage.Count > 0)
                    foreach (var feature in options.FeatureUsage)
                        message.Register(feature.Name, feature.Version, feature.Count, feature.Expiration);

                // Vendor values are copied by type: strings and ints are set, and values of any
                // other type are skipped. For example, {"a": "x", "b": 2, "c": 1.5} sets only a
                // and b.
                if (options.VendorDictionary.Count > 0) {
                    using (var dict = new DictionaryWrapper(context)) {
                        foreach (var kvp in options.VendorDictionary) {
                            if (kvp.Value is string stringValue) {
                                dict.SetString(kvp.Key, stringValue);
                            } else if (kvp.Value is int intValue) {
                                dict.SetInt(kvp.Key, intValue);
                            }
                        }

                        message.SetVendorDictionary(dict);
                    }
                }

                if (options.UUID is not null) message.SetUuid(options.UUID);

                // Host id choice: a type together with a value builds a full host id, and a type
                // alone sets only the type. With no type, Ethernet is forced only when the
                // settings have no host name value.
                if (options.HostIdType is not null) {
                    if (options.HostId is not null) {
                        using var newHostId = new HostIdFeature(context, (VelriVia.HostIdEnum)options.HostIdType, options.HostId);
                        message.SetHostId(newHostId);
                    } else {
                        message.SetHostIdType((VelriVia.HostIdEnum)options.HostIdType);
                    }
                } else if (string.IsNullOrEmpty(context.GetSettings().GetHostNameValue())) {
                    message.SetHostIdType(VelriVia.HostIdEnum.ELVAVEL_HOSTID_TYPE_ETHERNET);
                }

                // AddVmInfo is nullable, so null and false both leave the VM information off.
                if (options.AddVmInfo is not null && options.AddVmInfo == true) {
                    message.SetVmInfo(true);
                }

                return context.GetSettings().BuildInformationMessage(message);
            }
        }

        internal static VelriVia.ICapabilityRequestData BuildCapabilityRequest(
            IProductContext context,
            VelriVia.ICapabilityRequestOptions options) {
            using (var request = new CapabilityRequest(context)) {
                // A null options object is replaced with defaults from the settings, so every
                // later read has an instance.
                options ??= context.GetSettings().CreateCapabilityRequestOptions();

                if (options.Rights.Count > 0)
                    foreach (var right in options.Rights)
                        request.ActivateRightsId(right.RightsId, right.Copies, right.RightsIdOptions);

                if (options.DesiredFeatures.Count > 0)
                    foreach (var feature in options.DesiredFeatures)
                        request.ActivateDesiredFeature(feature.Name, feature.Version, feature.Count, feature.DesiredFeatureOptions);
                // ServedBuffer must be not true for this branch to run, so null and false both set
                // the operation, the server instance and the request-all flag.
                if (options.ServedBuffer is not true) {
                    request.SetCapabilityOperation(options.Operation);
                    request.SetServerInstance(options.ServerInstance);

                    if (options.RequestAllFeatures == true) {
                        request.SetActive(true);
                    }
                }

                if (options.VendorDictionary.Count > 0) {
                    using (var dict = new DictionaryWrapper(context)) {
                        foreach (var kvp in options.VendorDictionary) {
                            if (kvp.Value is string stringValue) {
                                dict.SetString(kvp.Key, stringValue);
                            } else if (kvp.Value is int intValue) {
                                dict.SetInt(kvp.Key, intValue);
                            }
                        }

                        request.SetTarget(dict);
                    }
                }

                // Feature selectors accept only string values; other types are dropped before the
                // dictionary reaches ClearTarget.
                if (options.FeatureSelectors.Count > 0) {
                    using (var dict = new DictionaryWrapper(context)) {
                        foreach (var kvp in options.FeatureSelectors) {
                            if (kvp.Value is string stringValue) {
                                dict.SetString(kvp.Key, stringValue);
                            }
                        }

                        request.ClearTarget(dict);
                    }
                }

                // Each auxiliary host key and value pair is registered as given, in the
                // dictionary's enumeration order.
                if (options.AuxiliaryHostIds.Count > 0) {
                    foreach (var kvp in options.AuxiliaryHostIds) {
                        request.RegisterHost(kvp.Key, kvp.Value);
                    }
                }

                if (options.HostIdType is not null) {
                    if (options.HostId is not null) {
                        using var newHostId = new HostIdFeature(context, (VelriVia.HostIdEnum)options.HostIdType, options.HostId);
                        request.SetHostId(newHostId);
                    } else {
                        request.SetHostIdType((VelriVia.HostIdEnum)options.HostIdType);
                    }
                } else if (string.IsNullOrEmpty(context.GetSettings().GetHostNameValue())) {
                    request.SetHostIdType(VelriVia.HostIdEnum.ELVAVEL_HOSTID_TYPE_ETHERNET);
                }

                // A true OneTimeActivation replaces the borrow settings, so the validation
                // interval and expiration are applied only when it is null or false.
                if (options.OneTimeActivation is not null && (bool)options.OneTimeActivation) {
                    request.SetOfflineAllowed((bool)options.OneTimeActivation);
                } else {
                    if (options.BorrowGranularity is not null) {
                        // A day granularity is not sent, so only other interval values reach
                        // SetValidationInterval.
                        if (options.BorrowGranularity is not VelriVia.ExpirationValidationIntervalEnum.ELVAVEL_EVI_DAY) {
                            request.SetValidationInterval((VelriVia.ExpirationValidationIntervalEnum)options.BorrowGranularity);
                        }
                    }

                    if (options.BorrowInterval is not null) {
                        request.SetExpiration(options.BorrowInterval.Value);
                    }
                }

                if (options.ForceResponse is not null) request.SetValidationEnabled((bool)options.ForceResponse);

                // ServedBuffer and ForceIncludeUuid are exclusive here. With ServedBuffer true,
                // only the telemetry flag is set; otherwise ForceIncludeUuid, when present, sets
                // auto start.
                if (options.ServedBuffer is not null && (bool)options.ServedBuffer) {
                    request.SetTelemetryEnabled((bool)options.ServedBuffer);
                } else {
                    if (options.ForceIncludeUuid is not null)
                        request.SetAutoStart((bool)options.ForceIncludeUuid);
                }

                if (options.Incremental == true) {
                    request.SetStrictMode((bool)options.Incremental);
                }

                if (options.IncludeVendorDictionary is not null) request.SetRetryOnFailure((bool)options.IncludeVendorDictionary);

                // A non-empty key list first turns on CheckFeature and then validates each key in
                // list order.
                if (options.IncludeVendorDictionaryByKey.Count > 0) {
                    request.CheckFeature(true);
                    foreach (var key in options.IncludeVendorDictionaryByKey) {
                        request.ValidateKey(key);
                    }
                }

                // Each of the four string ids is applied only when non-empty, so an empty string
                // is treated like null.
                if (!string.IsNullOrEmpty(options.AcquisitionId))
                    request.SetHostName(options.AcquisitionId!);

                if (!string.IsNullOrEmpty(options.RequestorId))
                    request.SetProductName(options.RequestorId!);

                if (!string.IsNullOrEmpty(options.EnterpriseId))
                    request.SetVersion(options.EnterpriseId!);

                if (!string.IsNullOrEmpty(options.CorrelationId))
                    request.SetLocale(options.CorrelationId!);

                if (options.AddVmInfo is not null && options.AddVmInfo == true) {
                    request.ApplyOptionalFlag(true);
                }

                return context.GetSettings().BuildCapabilityRequest(request, options.ServerInstance);
            }
        }

        internal static VelriVia.IInformationMessageData CreateInformationMessage(
            IProductContext context,
            ILicenseServerConnection message) {
            // The buffer is filled only through the out parameter inside the lambda. Because the
            // lambda captures the local, the assignment is visible after Invoke returns.
            byte[]? buffer = null;
            if (message is null) {
                throw new VelriVia.InvalidParameterException(
                    Localizer.Localize("Invalid null parameter in GenerateInformationMessage()"));
            }

            // The result of Invoke is not examined; the buffer is wrapped as the native call left
            // it.
            context.GetState().Invoke(
                new ErrorDispatcher.BoolCall(() =>
                    context.GetCache().GenerateInformationMessage(
                        context.GetHostContext().GetHandle(),
                        context.GetTransport().GetHandle(),
                        message.GetConnection(),
                        out buffer,
                        context.GetState().GetErrorReport()
                    )),
                null);

            return new MessageDataBytes(buffer!);
        }

        internal static VelriVia.ICapabilityRequestData CreateCapabilityRequest(
            IProductContext context,
            ILicenseSettings request,
            VelriVia.LicenseServerInstance serverInstance) {
            if (request is null) {
                throw new VelriVia.InvalidParameterException(
                    Localizer.Localize("Invalid null parameter in GenerateCapabilityRequest()"));
            }

            // Three paths choose the trusted storage for the request. When the instance is
            // Invalid, none is used. When a trusted-storage source is registered for that
            // instance, that source is used. Otherwise a temporary ServerLicenseSource is used and
            // disposed right after the call.
            byte[]? byteArray = null;
            if (serverInstance != VelriVia.LicenseServerInstance.Invalid) {
                // The is not {} pattern binds trustedStorageHandle only when the lookup returns
                // non-null, so the else branch can use it without a null check.
                if (context.GetLicenseSources().FindSourceByInstance(VelriVia.LicenseSourceOption.TrustedStorage, serverInstance) is not {} trustedStorageHandle) {
                    using (var newTrustedStorageHandle = new ServerLicenseSource(context, serverInstance)) {
                        context.GetState().Invoke(
                            new ErrorDispatcher.BoolCall(() =>
                                context.GetCache().GenerateCapabilityRequest(
                                    context.GetHostContext().GetHandle(),
                                    context.GetTransport().GetHandle(),
                                    newTrustedStorageHandle.GetHandle(),
                                    request.GetHandle(),
                                    out byteArray,
                                    context.GetState().GetErrorReport()
                                )),
                            null);
                    }
                }
                else {
                    context.GetState().Invoke(
                        new ErrorDispatcher.BoolCall(() =>
                            context.GetCache().GenerateCapabilityRequest(
                                context.GetHostContext().GetHandle(),
                                context.GetTransport().GetHandle(),
                                trustedStorageHandle.GetHandle(),
                                request.GetHandle(),
                                out byteArray,
                                context.GetState().GetErrorReport()
                            )),
                        null);
                }
            }
            else {
                context.GetState().Invoke(
                    new ErrorDispatcher.BoolCall(() =>
                        context.GetCache().GenerateCapabilityRequest(
                            context.GetHostContext().GetHandle(),
                            context.GetTransport().GetHandle(),
                            request.GetHandle(),
                            out byteArray,
                            context.GetState().GetErrorReport()
                        )),
                    null);
            }

            return new CapabilityRequestData(byteArray!);
        }

        internal static VelriVia.ICapabilityResponse ProcessCapabilityResponse(
            IProductContext context,
            byte[] data,
            VelriVia.LicenseServerInstance serverInstance,
            bool noServerLookup,
            bool bufferSource) {
            // Both null and zero-length data are rejected before any native object is built.
            if (data is null || data.Length == 0) {
                throw new VelriVia.InvalidParameterException(
                    string.Format(
                        Localizer.Localize(
                            "Invalid null or empty capability response data provided to {0}"),
                        nameof(ProcessCapabilityResponse)));
            }

            var tb = context.GetTransport();

            // A buffer capability response takes this shortcut unless noServerLookup is set. With
            // bufferSource true, its bytes are first registered as a served-buffer license source.
            if (context.GetSettings().MessageType(data) == VelriVia.MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_BUFFER_CAPABILITY_RESPONSE &&
                !noServerLookup) {
                if (bufferSource) {
                    context.GetSettings().AddServedBufferLicenseSource(data);
                }

                using var bufferResponse = new LicenseResponse(
                    context,
                    (TransportHandle)tb.GetHandle(),
                    data
                );
                return new CapabilityResponse(bufferResponse);
            }

            {
                using var response = new LicenseResponse(
                    context,
                    (TransportHandle)tb.GetHandle(),
                    data
                );

                VelriVia.ICapabilityResponse? result = null;
                // The lookup key falls back from the caller's instance, to the one parsed from the
                // response, to Default. For example, Invalid from the caller and Invalid in the
                // response gives Default.
                var lookupKey = serverInstance;
                if (lookupKey == VelriVia.LicenseServerInstance.Invalid) {
                    lookupKey = response.ServerInstance;
                    if (lookupKey == VelriVia.LicenseServerInstance.Invalid) {
                        lookupKey = VelriVia.LicenseServerInstance.Default;
                    }
                }

                var trustedStorage = context.GetLicenseSources()
                    .FindSourceByInstance(VelriVia.LicenseSourceOption.TrustedStorage, lookupKey);
                // A registered trusted storage, or a buffer source, lets the settings process the
                // response. Otherwise a temporary ServerLicenseSource for the key is built, used
                // under the lock below, and disposed when the block ends.
                if (trustedStorage is not null || bufferSource) {
                    result = context.GetSettings().GetCapabilityResponse(response, lookupKey);
                } else {
                    using var trustedStorageHandle = new ServerLicenseSource(context, lookupKey);
                    trustedStorage = trustedStorageHandle;
                    result = ProcessCapabilityResponseLocked(context, trustedStorage, response);
                }

                return result;
            }
        }

        internal static VelriVia.ICapabilityResponse ProcessCapabilityResponseLocked(
            IProductContext context,
            LicenseSource trustedStorage,
            LicenseResponse source) {
            VelriVia.ICapabilityResponse? result = null;

            // An invalid response handle skips the native call and leaves the result null.
            if (!source.IsHandleInvalid()) {
                // Locking on the source's raw value serializes native processing against the same
                // storage. The result is set only when the dispatcher reports success.
                lock (trustedStorage.GetRawValue()) {
                    if (context.GetState().Invoke(
                            new ErrorDispatcher.BoolCall(() =>
                                context.GetCache().ProcessCapabilityResponse(context.GetHostContext().GetHandle(), context.GetTransport().GetHandle(), source.GetHandle(), trustedStorage.GetHandle(), context.GetState().GetErrorReport())),
                            null)) {
                                result = new CapabilityResponse(source);
                            }
                }
            }

            return result!;
        }

        /// <summary>
        /// Unlike its neighbours, this method returns the LicenseResponse directly without
        /// disposing it, so the caller owns it.
        /// </summary>
        internal static VelriVia.ICapabilityResponse CreateCapabilityResponse(
            IProductContext context,
            byte[] data) {
            var tb = context.GetTransport();
            return new LicenseResponse(
                        context,
                        (TransportHandle)tb.GetHandle(),
                        data
                    );
        }
        /// <summary>
        /// The LicenseResponse is disposed at method exit, after the CapabilityResponse has been
        /// constructed from it.
        /// </summary>
        internal static VelriVia.ICapabilityResponse CreateAndDisposeCapabilityResponse(IProductContext context, byte[] data) {
            using var response = new LicenseResponse(
                context,
                (TransportHandle)context.GetTransport().GetHandle(),
                data
            );

            return new CapabilityResponse(response);
        }
    }
}
