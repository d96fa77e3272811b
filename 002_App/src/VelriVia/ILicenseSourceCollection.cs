/*
 * Adds licenses to the manager from several source kinds, most offered as byte array, stream and
 * file path overloads. The kinds are trials, trusted storage, named buffers, served buffers,
 * certificates and short codes. The trusted storage overloads that take response data are obsolete
 * and point to ProcessCapabilityResponse. The single served buffer overloads return the parsed
 * ICapabilityResponse. NamedLicenseSourceExists and ServedBufferLicenseSourceExists check what has
 * already been added.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VelriVia
{
    public interface ILicenseSourceCollection
    {
        void AddTrialLicenseSource();

        void AddTrialLicenseSource(Byte[] trialLicenseData);

        void AddTrialLicenseSource(Stream trialLicenseData);

        void AddTrialLicenseSource(String trialLicensePath);

        void AddTrustedStorageLicenseSource();
        /// <summary>
        /// Short name of AddTrustedStorageLicenseSource().
        /// </summary>
        void y();

        /// <summary>
        /// Takes a LicenseServerInstance, so the trusted storage of any server slot from Default to
        /// Server10 can be added.
        /// </summary>
        void AddTrustedStorageLicenseSource(LicenseServerInstance serverInstance);

        [Obsolete("AddTrustedStorageLicenseSource(byte[]) is deprecated, please use " +
            "ProcessCapabilityResponse(byte[]) instead.")]
        ICapabilityResponse AddTrustedStorageLicenseSource(Byte[] capabilityResponseData);

        [Obsolete("AddTrustedStorageLicenseSource(Stream) is deprecated, please use " +
            "ProcessCapabilityResponse(Stream) instead.")]
        ICapabilityResponse AddTrustedStorageLicenseSource(Stream capabilityResponseData);

        [Obsolete("AddTrustedStorageLicenseSource(string) is deprecated, please use " +
            "ProcessCapabilityResponse(string) instead.")]
        ICapabilityResponse AddTrustedStorageLicenseSource(string capabilityResponsePath);


        /// <summary>
        /// Buffer sources carry a name, the same kind of string that NamedLicenseSourceExists
        /// takes.
        /// </summary>
        void AddBufferLicenseSource(BufferLicenseSources buffers);

        void AddBufferLicenseSource(Byte[] buffer, String name);

        void AddBufferLicenseSource(Stream buffer, String name);

        void AddBufferLicenseSource(String path, String name);


        void AddServedBufferLicenseSource(List<Byte[]> buffers);

        ICapabilityResponse AddServedBufferLicenseSource(Byte[] buffer);

        ICapabilityResponse AddServedBufferLicenseSource(Stream buffer);

        ICapabilityResponse AddServedBufferLicenseSource(String path);


        int AddFilesToLicenseSources(String path, String searchPattern);


        void AddCertificateLicenseSource(String certificateFilePath, String name);

        void AddCertificateLicenseSource(Stream certificateStream, String name);


        void AddShortCodeLicenseSource();


        bool NamedLicenseSourceExists(String name);

        /// <summary>
        /// Besides the bool result, returns a separate stale flag for the given response through
        /// responseIsStale.
        /// </summary>
        bool ServedBufferLicenseSourceExists(Byte[] response, out bool responseIsStale);
    }
}
