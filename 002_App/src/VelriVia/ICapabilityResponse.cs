/*
 * Describes the parsed server response that ICapabilities returns from ProcessCapabilityResponse
 * and GetResponseDetails. It gives the message type, server name and URIs, status entries, renew
 * interval, UUID, correlation ID, vendor dictionary and features. The inherited interfaces add
 * virtual machine and host ID data.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
    public interface ICapabilityResponse : IVirtualMachineInformation, IHostIdCollection
    {
        MessageTypeEnum Type { get; }

        uint RenewInterval { get; }

        String ServerName { get; }

        String ServerURI { get; }

        String BackupServerURI { get; }

        List<IResponseStatus> Status { get; }
        /// <summary>
        /// Short name of Status.
        /// </summary>
        List<IResponseStatus> S();

        byte[] UUID { get; }

        String CorrelationId { get; }

        bool IsPreview { get; }

        bool ConfirmationRequestNeeded { get; }

        bool CloneSuspect { get; }

        LicenseServerInstance ServerInstance { get; }

        KeyValuePair<HostIdEnum, String> ServerId { get; }

        /// <summary>
        /// ServedTime is nullable, so a response can carry no served time at all.
        /// </summary>
        DateTime? ServedTime { get; }

        ReadOnlyDictionary VendorDictionary { get; }

        IFeatureCollection FeatureCollection { get; }
        /// <summary>
        /// Short name of FeatureCollection.
        /// </summary>
        IFeatureCollection Y();
    }
}
