/*
 * Holds the template id and publisher data read once from a ResponseReader in the constructor, so
 * the values stay available after the reader is disposed. The Get-named members are read-only
 * properties, not methods.
 */
using VelriVia;

namespace App.Licensing.Storage
{
    internal sealed class ShortCodeResponseData : IShortCodeResponseData
    {
        private int templateId;
        private byte[] publisherData;

        public ShortCodeResponseData(ResponseReader response)
        {
            this.templateId = response.GetTemplateId();
            this.publisherData = response.GetPublisherData();
        }

        public int GetTemplateId
        {
            get
            {
                return templateId;
            }
        }
        
        public byte[] GetPublisherData
        {
            get
            {
                return publisherData;
            }
        }

    }
}
