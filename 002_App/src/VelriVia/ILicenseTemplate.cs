/*
 * Describes a short code license template: numeric ID, features, expiration, vendor dictionary,
 * machine type and raw template bytes.
 */
using System;

namespace VelriVia
{
    public interface ILicenseTemplate
    {
	    int Id { get; }

	    IFeatureCollection FeatureCollection { get; }

	    DateTime? Expiration { get; }

	    ReadOnlyDictionary VendorDictionary { get; }

	    MachineTypeEnum MachineType { get; }

        byte[] TemplateBuffer { get; }
    }
}
