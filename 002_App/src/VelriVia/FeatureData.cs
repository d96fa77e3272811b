using System;

namespace VelriVia
{
    /// <summary>
    /// A feature named in a request: name, version, count, optional expiration and desired
    /// feature options.
    /// </summary>
    public sealed class FeatureData
    {
        public FeatureData(string name, string version, long count, DateTime? expiration)
        {
            Name = name;
            Version = version;
            Count = count;
            Expiration = expiration;
        }

        public string Name { get; set; }

        public string Version { get; set; }

        public long Count { get; set; }

        public DateTime? Expiration { get; set; }

        public IDesiredFeatureOptions DesiredFeatureOptions { get; set; }
    }
}
