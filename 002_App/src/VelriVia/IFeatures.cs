/*
 * Retrieves feature collections from many sources. A caller can get every loaded source paired
 * with its LicenseSourceType, one source chosen by LicenseSourceOption or by server instance, a
 * named source, or a server ID's source. Raw buffers, certificate strings, streams and files can
 * also be read this way. Most lookups have a second overload that adds a diagnostic flag.
 * FindFeature searches a given collection by name from a starting index and reports the match
 * position through an out parameter.
 */
using System.Collections.Generic;
using System.IO;

namespace VelriVia
{
    public interface IFeatures
    {
        List<KeyValuePair<LicenseSourceType, IFeatureCollection>> GetFeatureCollection();

        IFeatureCollection GetFeatureCollection(LicenseSourceOption option);

        IFeatureCollection GetTrustedStorageFeatureCollection(LicenseServerInstance serverInstance);
        IFeatureCollection GetFeatureCollection(LicenseSourceOption option, bool diagnostic);

        IFeatureCollection GetTrustedStorageFeatureCollection(LicenseServerInstance serverInstance, bool diagnostic);

        /// <summary>
        /// The string overloads differ in meaning. A lone string names a source, while a string
        /// with the diagnostic flag carries certificate data.
        /// </summary>
        IFeatureCollection GetFeatureCollection(string name);
        
        IFeatureCollection GetFeatureCollection(KeyValuePair<HostIdEnum, string> serverId);

        IFeatureCollection GetFeatureCollection(byte[] buffer);

        IFeatureCollection GetFeatureCollection(byte[] buffer, bool diagnostic);

        IFeatureCollection GetFeatureCollection(string certificateData, bool diagnostic);

        IFeatureCollection GetFeatureCollection(LicenseSourceType type, Stream dataStream);

        IFeatureCollection GetFeatureCollection(LicenseSourceType type, Stream dataStream, bool diagnostic);

        IFeatureCollection GetFeatureCollectionFromFile(LicenseSourceType type, string path);

        IFeatureCollection GetFeatureCollectionFromFile(LicenseSourceType type, string path, bool diagnostic);

        IFeature FindFeature(IFeatureCollection collection, string featureName, int startingIndex, out int featureIndex);
    }
}
