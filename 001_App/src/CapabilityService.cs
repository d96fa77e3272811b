/*
 * Performs one round trip with the licensing server. A capability request is built from a card's
 * licence store, optionally naming one activation ID, then sent as a binary message to the address
 * in TokenStore.SecondaryToken. The reply is fed back into the same store, and every status
 * message it carries is logged against the card's address. Callers use the three methods in that
 * order with one ILicensing.
 */
using VelriVia;
using SecureRENVOFENSystemTool.src;
using System;
using System.Linq;

namespace App
{
    public static class CapabilityService
    {
        public static ICapabilityRequestData BuildCapabilityRequest(ILicensing licensing, String? activationID = null)
        {
            ICapabilityRequestOptions? options = licensing.A().CreateCapabilityRequestOptions();
            if (activationID != null)
            {
                // With an ID, one unit of that right is requested; a null ID adds no rights, which
                // is the form SyncLicense sends.
                options.AddRightsId(activationID, 1);
            }
            options.ForceResponse = true;
            return licensing.A().CreateCapabilityRequest(options);
        }

        public static byte[]? SendCapabilityRequest(ICapabilityRequestData request)
        {
            byte[]? response = null;

            String Address = TokenStore.SecondaryToken;
            // Setting ServicePointManager.SecurityProtocol affects the whole process, not only
            // this request.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            IComm clientComm = CommFactory.Create(Address);
            try
            {
                clientComm.SendBinaryMessage(request.ToArray(), out response);
            }
            finally
            {
                ((IDisposable) clientComm).Dispose();
            }
            return response;
        }

        public static ICapabilityResponse ApplyCapabilityResponse(ILicensing licensing, RenvofenDevice device, byte[]? binCapResponse, ActivityLogger logger)
        {
            device.IsLicensed();
            ICapabilityResponse response = licensing.A().ProcessCapabilityResponse(binCapResponse);
            // Each status message in the reply gets its own log line. Any code other than the
            // three named ones uses the generic entry 35, so a reply with several messages
            // produces several lines.
            response.S().ForEach(
                status => {
                    switch (status.Code)
                    {
                        case MessageStatusCode.ClockWindbackDetected:
                        {
                            logger.Log(logger.GetEntries().Checks()[32], device.Address);

                            break;
                        }
                        case MessageStatusCode.ActivationIDExpired:
                        {
                            logger.Log(logger.GetEntries().Checks()[33], device.Address);

                            break;
                        }
                        case MessageStatusCode.BadActivationID:
                        {
                            logger.Log(logger.GetEntries().Checks()[34], device.Address);

                            break;
                        }

                        default:
                        {
                            logger.Log(logger.GetEntries().Checks()[35], device.Address);
                            break;
                        }
                    }
                });
            return response;
        }
    }
}
