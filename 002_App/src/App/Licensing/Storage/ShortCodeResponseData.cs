using VelriVia;

namespace App.Licensing.Storage
{
    /// <summary>
    /// An immutable copy of the response values, taken while the native reader is still open.
    /// </summary>
    internal sealed class ShortCodeResponseData : IShortCodeResponseData
    {
        private int templateId;
        private byte[] publisherData;

        public ShortCodeResponseData(ResponseReader response)
        {
            this.templateId = response.GetContext();
            this.publisherData = response.GetConfiguration();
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
