/*
 * Builds feature collections from the licensing sources a product context can reach: a source
 * option, a trusted-storage server instance, a source name, a host id, a file, a raw buffer or a
 * certificate string. Lookups first check the context's registered source list and read a found
 * source directly. Otherwise a temporary source is constructed, its features are read, and the
 * using block disposes the source. Name, host-id and unrecognized-buffer lookups return an empty
 * FeatureList rather than null when nothing matches.
 */
using System.Collections.Generic;
using System.IO;
using App.Licensing.Responses;
using VelriVia;
using LicenseSources;

namespace App.Licensing.Core;

internal static class FeatureCollectionFactory
{
	/// <summary>
	/// Maps each supported option to a fresh, non-borrow source; any other option value throws
	/// InvalidParameterException.
	/// </summary>
	private static LicenseSource CreateLicenseSourceFromOption(IProductContext context, LicenseSourceOption option)
	{
		return option switch
		{
			LicenseSourceOption.Trials => new TrialLicenseSource(context), 
			LicenseSourceOption.TrustedStorage => new ServerLicenseSource(context), 
			LicenseSourceOption.ShortCode => new ShortCodeLicenseSource(context), 
			_ => throw new InvalidParameterException(Localizer.Localize("Unsupported LicenseSourceOption provided in CreateLicenseSourceFromOption()")), 
		};
	}

	internal static IFeatureCollection GetFeatureCollectionFromOption(IProductContext context, LicenseSourceOption option, bool isBorrow)
	{
		// Borrow requests bypass the registered list entirely and always build a new source with
		// the borrow flag set, which is disposed once its features are read.
		if (option == LicenseSourceOption.TrustedStorage && isBorrow)
		{
			using LicenseSource trustedSource = new ServerLicenseSource(context, true);
			return trustedSource.GetFeatures();
		}
		if (option == LicenseSourceOption.Trials && isBorrow)
		{
			using LicenseSource trialSource = new TrialLicenseSource(context, true);
			return trialSource.GetFeatures();
		}
		if (option == LicenseSourceOption.ShortCode && isBorrow)
		{
			using LicenseSource shortCodeSource = new ShortCodeLicenseSource(context, true);
			return shortCodeSource.GetFeatures();
		}
		// Non-borrow path: a source already registered with the context is read but not disposed
		// here, since the using blocks only cover sources this method creates.
		LicenseSource source = context.GetLicenseSources().FindSource(option);
		if (source != null)
		{
			return source.GetFeatures();
		}
		// No registered source, so a temporary one is created; unsupported options throw from
		// CreateLicenseSourceFromOption.
		using (LicenseSource createdSource = CreateLicenseSourceFromOption(context, option))
		{
			return createdSource.GetFeatures();
		}
	}

	internal static IFeatureCollection GetTrustedStorageFeatureCollection(IProductContext context, VelriVia.LicenseServerInstance instance, bool isBorrow)
	{
		// The unknown instance value is rejected before any lookup or construction.
		if (instance == VelriVia.LicenseServerInstance.ELVAVEL_LICENSE_SERVER_TYPE_UNKNOWN)
		{
			throw new InvalidParameterException(Localizer.Localize("Invalid server instance in GetTrustedStorageFeatureCollection"));
		}
		LicenseSource source = null;
		// Only non-borrow requests may reuse a registered source matched by both option and
		// instance; a borrow always gets a new server source below.
		if (!isBorrow)
		{
			source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, instance);
		}
		if (source != null)
		{
			return source.GetFeatures();
		}
		using LicenseSource trustedSource = new ServerLicenseSource(context, instance, isBorrow);
		return trustedSource.GetFeatures();
	}

	internal static IFeatureCollection GetFeatureCollectionByName(IProductContext context, string name)
	{
		LicenseSource source = context.GetLicenseSources().FindSourceByName(name);
		// A missing name yields an empty list instead of null, so callers can enumerate the result
		// without a null check.
		if (source == null)
		{
			return new FeatureList(new List<IFeature>());
		}
		return source.GetFeatures();
	}

	internal static IFeatureCollection GetFeatureCollectionByHostId(IProductContext context, KeyValuePair<HostIdEnum, string> hostId)
	{
		LicenseSource source = context.GetLicenseSources().FindHostSource(hostId);
		if (source == null)
		{
			return new FeatureList(new List<IFeature>());
		}
		return source.GetFeatures();
	}

	internal static IFeatureCollection GetFeatureCollectionFromFile(IProductContext context, LicenseSourceType sourceType, string path, bool isBorrow)
	{
		// A missing file is reported as an invalid parameter before anything is read.
		if (!File.Exists(path))
		{
			throw new InvalidParameterException(Localizer.Localize("Invalid path in GetFeatureCollectionFromFile"));
		}
		// Certificates are read as text. Every other source type is read as raw bytes and
		// classified by content in GetFeatureCollectionFromBuffer, so sourceType only chooses
		// between these two paths.
		if (sourceType == LicenseSourceType.ELVAVEL_LICENSE_SOURCE_CERTIFICATE)
		{
			string certificate = File.ReadAllText(path);
			return GetFeatureCollectionFromCertificate(context, certificate, isBorrow);
		}
		byte[] buffer = File.ReadAllBytes(path);
		return GetFeatureCollectionFromBuffer(context, buffer, isBorrow);
	}

	internal static IFeatureCollection GetFeatureCollectionFromBuffer(IProductContext context, byte[] buffer, bool isBorrow)
	{
		// The settings object inspects the buffer bytes to pick the message type, which decides
		// the parser: buffer licenses, capability responses (plain or served) parsed with the
		// transport handle, and buffer capability responses read as license files.
		switch (context.GetSettings().MessageType(buffer))
		{
			case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_BUFFER_LICENSE:
			{
				using LicenseSource bufferSource = new BufferLicenseSource(context, buffer, (string)null, isBorrow);
				return bufferSource.GetFeatures();
			}
			case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_CAPABILITY_RESPONSE:
			case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_SERVED_CAPABILITY_RESPONSE:
			{
				using LicenseResponse response = new LicenseResponse(context, (TransportHandle)context.GetTransport().GetHandle(), buffer);
				// A response without a feature collection yields an empty list rather than null.
				return response.FeatureCollection ?? new FeatureList(new List<IFeature>());
			}
			case MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_BUFFER_CAPABILITY_RESPONSE:
			{
				using LicenseSource fileSource = new LicenseFileSource(context, buffer, isBorrow);
				return fileSource.GetFeatures();
			}
			// Unrecognized message types produce an empty list rather than an error.
			default:
				return new FeatureList(new List<IFeature>());
		}
	}

	internal static IFeatureCollection GetFeatureCollectionFromCertificate(IProductContext context, string certificate, bool isBorrow)
	{
		using LicenseSource certificateSource = new CertificateLicenseSource(context, certificate, (string)null, isBorrow);
		return certificateSource.GetFeatures();
	}
}
