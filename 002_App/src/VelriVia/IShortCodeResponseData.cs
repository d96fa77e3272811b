/*
 * Gives the template ID and publisher data from a short code response.
 */
using System;

namespace VelriVia
{
    public interface IShortCodeResponseData
    {
        int GetTemplateId { get; }

        Byte[] GetPublisherData { get; }
    }
}
