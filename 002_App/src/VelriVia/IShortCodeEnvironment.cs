/*
 * Holds short code state between request and response: publisher data for the request, encoding
 * and decoding settings with segment sizes, templates reachable by integer ID, and the response as
 * text or bytes. Disposal ends its use.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
    public interface IShortCodeEnvironment : IDisposable
    {
	    Byte[] RequestPublisherData { get; set; }

        /// <summary>
        /// Encoding can be picked from the ShortCodeEncoding enum or from a charset string, each
        /// with a segment size.
        /// </summary>
        void SetRequestEncoding(ShortCodeEncoding encoding, int segmentSize);

        void SetRequestEncoding(String charset, int segmentSize);

        void SetResponseDecoding(ShortCodeEncoding decoding, int segmentSize);

        void SetResponseDecoding(String charset, int segmentSize);


        int AddTemplate(byte[] templateData);

        int AddTemplate(String templateFile);

        int AddTemplate(String templatePath, String pattern);

        void ClearTemplates();


        ILicenseTemplate GetTemplate(int templateId);

        List<ILicenseTemplate> GetTemplateCollection();


        void SetResponse(String responseData);

        /// <summary>
        /// Lets the response arrive piece by piece, as an alternative to a single SetResponse call;
        /// ResetResponse starts over.
        /// </summary>
        void AddResponseSegment(String responseData);

        void SetResponse(Byte[] responseData);

        void ResetResponse();

        IShortCodeResponseData GetResponseDetails();


        ShortCodeEncoding EncodingType { get; }

	    String EncodingCharacters { get; }

        int EncodingSegmentSize { get; }

        ShortCodeEncoding DecodingType { get; }

	    String DecodingCharacters { get; }

        int DecodingSegmentSize { get; }

	    Byte[] DecodedResponse { get; }
    }
}
