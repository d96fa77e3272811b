using System;
using System.IO;

namespace VelriVia
{
    /// <summary>
    /// Entry points for the capability exchange. Create*Options return objects for the caller to
    /// fill in before passing them to CreateInformationMessage or CreateCapabilityRequest.
    /// ProcessCapabilityResponse takes the server reply as bytes, a stream or a file path and, per
    /// its summaries, adds the licenses to the license sources. GetResponseDetails reads a reply
    /// without adding anything, so it can be used to inspect a response before committing it.
    /// Overloads that take a LicenseServerInstance name the target server explicitly; the others
    /// take none.
    /// </summary>
    public interface ICapabilities
    {
        /// <summary>
        /// Creates a desired feature options object. Currently desired feature options only support the partial functionality.
        /// </summary>
        IDesiredFeatureOptions CreateDesiredFeatureOptions();

        /// <summary>
        /// Creates a rights ID options object. Currently rights ID options only support the partial functionality.
        /// </summary>
        IRightsIdOptions CreateRightsIdOptions();

        /// <summary>
        /// Creates options for building an information message.
        /// </summary>
        IInformationMessageOptions CreateInformationMessageOptions();

        /// <summary>
        /// Creates options for building an information message.
        /// </summary>
        IInformationMessageOptions CreateInformationMessageOptions(LicenseServerInstance serverInstance);

        /// <summary>
        /// Create an information message.
        /// </summary>
        IInformationMessageData CreateInformationMessage(IInformationMessageOptions options);

        /// <summary>
        /// Creates options for building a capability request.
        /// </summary>
        ICapabilityRequestOptions CreateCapabilityRequestOptions();

        /// <summary>
        /// Creates options for building a capability request.
        /// </summary>
        ICapabilityRequestOptions CreateCapabilityRequestOptions(LicenseServerInstance serverInstance);

        /// <summary>
        /// Creates a capability request.
        /// </summary>
        ICapabilityRequestData CreateCapabilityRequest(ICapabilityRequestOptions options);

        /// <summary>
        /// Processes a capability response and adds the new licenses to the license sources.
        /// </summary>
        /// <param name="responseData">Response data received from the server.</param>
        ICapabilityResponse ProcessCapabilityResponse(Byte[] responseData);

        /// <summary>
        /// Processes a capability response and adds the new licenses to the license sources.
        /// </summary>
        /// <param name="responseData">Response data received from the server.</param>
        /// <param name="serverInstance">Server instance to use when adding new licenses to the license sources.</param>
        ICapabilityResponse ProcessCapabilityResponse(Byte[] responseData, LicenseServerInstance serverInstance);

        /// <summary>
        /// Processes a capability response and adds the new licenses to the license sources.
        /// </summary>
        /// <param name="responseData">Response data received from the server.</param>
        ICapabilityResponse ProcessCapabilityResponse(Stream responseData);

        /// <summary>
        /// Processes a capability response and adds the new licenses to the license sources.
        /// </summary>
        /// <param name="responseData">Response data received from the server.</param>
        /// <param name="serverInstance">Server instance to use when adding new licenses to the license sources.</param>
        ICapabilityResponse ProcessCapabilityResponse(Stream responseData, LicenseServerInstance serverInstance);

        /// <summary>
        /// Processes a capability response and adds the new licenses to the license sources.
        /// </summary>
        /// <param name="path">Path to the file containing the server response.</param>
        ICapabilityResponse ProcessCapabilityResponse(string path);

        /// <summary>
        /// Processes a capability response and adds the new licenses to the license sources.
        /// </summary>
        /// <param name="path">Path to the file containing the server response.</param>
        /// <param name="serverInstance">Server instance to use when adding new licenses to the license sources.</param>
        ICapabilityResponse ProcessCapabilityResponse(string path, LicenseServerInstance serverInstance);

        /// <summary>
        /// Provides access to the details of a server response. No licenses are added to the license source.
        /// </summary>
        /// <param name="path">Path to the file containing the server response.</param>
        ICapabilityResponse GetResponseDetails(string path);

        /// <summary>
        /// Provides access to the details of a server response. No licenses are added to the license source.
        /// </summary>
        /// <param name="response">Server response.</param>
        ICapabilityResponse GetResponseDetails(Byte[] response);
    }


    /// <summary>
    /// Serialized capability request returned by CreateCapabilityRequest.
    /// </summary>
    public interface ICapabilityRequestData
    {
        /// <summary>
        /// Yields the request as a byte array, the same type IComm.SendBinaryMessage takes as its
        /// request argument.
        /// </summary>
        byte[] ToArray();
    }
}
