/*
 * Collects what ICapabilities.CreateInformationMessage turns into an information message. Feature
 * usage records are added one at a time, and vendor dictionary items can be strings or ints. A
 * UUID and flags for existing features and VM info complete it.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
	public interface IInformationMessageOptions
	{
		/// <summary>
		/// time is nullable, so a usage record can omit its timestamp.
		/// </summary>
		void AddFeatureUsage(String featureName, String featureVersion, int featureCount, DateTime? time);

		void AddVendorDictionaryItem(String key, String data);

		void AddVendorDictionaryItem(String key, int data);

		bool AddExistingFeatures { get; set; }
		
		FeatureDataCollection FeatureUsage { get; }

		Dictionary<String, Object> VendorDictionary { get; }

		Byte[] UUID { get; set; }
		
		String HostId { get; }
		
		HostIdEnum? HostIdType { get; }
		
		LicenseServerInstance ServerInstance { get; }

		bool? AddVmInfo { get; set; }
	}
}
