/*
 * Holds the settings and state for a short code exchange: how requests are encoded, how responses
 * are decoded, license templates keyed by id, and the decoded response bytes. A response arrives
 * whole through SetResponse, or piece by piece through AddResponseSegment, which feeds a lazily
 * created decoder until a short or empty segment completes it. A whole response is either a string
 * decoded by ShortCodeDecoder.ReadShortCode or raw bytes when decoding is USER. GetResponseDetails
 * then parses decodedResponse through a ResponseReader. Changing decoding settings mid-stream
 * discards the partial decoder, and Dispose clears everything and removes the environment from the
 * context's settings object.
 */
using System;
using System.Collections.Generic;
using System.IO;

using VelriVia;
using App.Licensing.Core;

namespace App.Licensing.Storage
{
    internal sealed class ShortCodeEnvironment : IShortCodeEnvironment, IDisposable
    {
        private IProductContext licensingAdapter;
        private bool disposed = false;

        /// <summary>
        /// Sorted by template id, so GetTemplateCollection lists templates in ascending id order. A
        /// template whose id is already present replaces the earlier one.
        /// </summary>
        private SortedDictionary<int,ILicenseTemplate> templates = new SortedDictionary<int,ILicenseTemplate>();

        private byte [] publisherData = null;
        private string encodingCharacters = null;
        private ShortCodeEncoding encodingType = ShortCodeEncoding.BASE34;
        /// <summary>
        /// Zero means unsegmented; USER encoding always stores zero here.
        /// </summary>
        private int encodingSegmentSize = 0;

        private byte[] decodedResponse = null;
        private string decodingCharacters = null;
        private ShortCodeEncoding decodingType = ShortCodeEncoding.BASE34;
        /// <summary>
        /// Zero means the response comes whole through SetResponse. A positive size requires
        /// AddResponseSegment and makes the string SetResponse throw.
        /// </summary>
        private int decodingSegmentSize = 0;

        // segmented response decoding members ..
        private ShortCodeDecoder segmenter = null;
        /// <summary>
        /// Counts the full-length segments accepted by the current segmenter. While it is zero, an
        /// empty segment is rejected because no response has begun.
        /// </summary>
        private uint SegmenterSegments = 0;

        #region Construction

        internal ShortCodeEnvironment(IProductContext adapter)
        {
            this.licensingAdapter = adapter;
        }

        #endregion

        #region Short Code Environment Methods

        /// <summary>
        /// CUSTOM is refused because this overload takes no charset; the string overload sets it.
        /// USER forces the segment size to zero, so SetRequestEncoding(USER, 8) stores 0.
        /// </summary>
        public void SetRequestEncoding(ShortCodeEncoding encoding, int segmentSize)
        {
            if (segmentSize < 0)
            {
                throw new InvalidParameterException(Localizer.Localize("Segment size is invalid."));
            }

            if (encoding == ShortCodeEncoding.CUSTOM)
            {
                throw new UsageException(Localizer.Localize("Character set must be specified for custom encoding or decoding."));
            }

            this.encodingType = encoding;
            this.encodingCharacters = null;
            this.encodingSegmentSize = (encoding != ShortCodeEncoding.USER) ? segmentSize : 0;
        }

        /// <summary>
        /// Any non-empty charset switches to CUSTOM and keeps the given segment size, even zero.
        /// </summary>
        public void SetRequestEncoding(string charset, int segmentSize)
        {
            if (string.IsNullOrEmpty(charset) || segmentSize < 0)
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid parameter."));
            }

            this.encodingType = ShortCodeEncoding.CUSTOM;
            this.encodingCharacters = charset;
            this.encodingSegmentSize = segmentSize;
        }

        public void SetResponseDecoding(ShortCodeEncoding decoding, int segmentSize)
        {
            if (segmentSize < 0)
            {
                throw new InvalidParameterException(Localizer.Localize("Segment size is invalid."));
            }

            if (decoding == ShortCodeEncoding.CUSTOM)
            {
                throw new UsageException(Localizer.Localize("Character set must be specified for custom encoding or decoding."));
            }

            // segmenter starts accepting new segment if either the decoding type or the
            // encoding segment size or both is changed ..
            if (this.segmenter != null)
            {
                if ((this.decodingType != decoding) ||
                    (this.decodingSegmentSize != segmentSize))
                {
                    this.segmenter.Dispose();
                    this.segmenter = null;
                    this.SegmenterSegments = 0;
                }
            }

            this.decodingType = decoding;
            this.decodingCharacters = null;
            this.decodingSegmentSize = (decoding != ShortCodeEncoding.USER) ? segmentSize : 0;
        }

        public void SetResponseDecoding(string charset, int segmentSize)
        {
            if (string.IsNullOrEmpty(charset) || segmentSize < 0)
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid parameter."));
            }

            // segmenter starts accepting new segment if the segment size is changed ..
            if (this.segmenter != null)
            {
                if (this.decodingSegmentSize != segmentSize)
                {
                    this.segmenter.Dispose();
                    this.segmenter = null;
                    this.SegmenterSegments = 0;
                }
            }

            this.decodingType = ShortCodeEncoding.CUSTOM;
            this.decodingCharacters = charset;
            this.decodingSegmentSize = segmentSize;
        }

        /// <summary>
        /// The License built from the bytes is disposed when the method returns; only the
        /// LicenseTemplate made from it is stored. The id that template reports decides whether an
        /// earlier template is replaced.
        /// </summary>
        public int AddTemplate(byte[] templateData)
        {
            if ((templateData == null) || (templateData.Length == 0))
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid template data."));
            }

            using (License template = new License(licensingAdapter, templateData))
            {
                var tplAdapter = new LicenseTemplate(template);
                int id = tplAdapter.Id;

                if (templates.ContainsKey(id))
                {
                    templates[id] = tplAdapter;
                }
                else
                {
                    templates.Add(id, tplAdapter);
                }

                // return the id of the template added to the environment ..
                return id;
            }
        }

        public int AddTemplate(string templateFile)
        {
            if ((string.IsNullOrEmpty(templateFile)) || (templateFile.Length == 0))
            {
                throw new InvalidParameterException(Localizer.Localize("The template file is invalid."));
            }

            // File.ReadAllBytes throws for a missing or unreadable file, so no template is added
            // in that case.
            byte[] templateBinary = File.ReadAllBytes(templateFile);
            return this.AddTemplate(templateBinary);
        }

        /// <summary>
        /// Adds every file in templatePath that matches pattern and returns how many files were
        /// read, not how many distinct ids are stored: two files with the same id return 2 while
        /// the collection grows by one. An exception from any file ends the loop, and the files
        /// read before it stay added.
        /// </summary>
        public int AddTemplate(string templatePath, string pattern)
        {
            int templatesAdded = 0;

            string [] templateFileNames = Directory.GetFiles(templatePath, pattern);

            if (templateFileNames.Length != 0)
            {
                foreach (string templateFile in templateFileNames)
                {
                    AddTemplate(File.ReadAllBytes(templateFile));
                    templatesAdded++;
                }
            }

            return templatesAdded;
        }

        public void ClearTemplates()
        {
            this.templates.Clear();
        }

        public ILicenseTemplate GetTemplate(int templateId)
        {
            // Returns null rather than throwing for an unknown id.
            return this.templates.ContainsKey(templateId) == true ? this.templates[templateId] : null;
        }

        public List<ILicenseTemplate> GetTemplateCollection()
        {
            // Returns a copy, so changing the list does not change the environment's templates.
            return new List<ILicenseTemplate>(this.templates.Values);
        }

        /// <summary>
        /// The checks run in order: USER decoding, then missing data, then segmented decoding. The
        /// whole string is decoded at once with segment size 0, using DecodingCharacters, which is
        /// either the custom charset or the decoding type's description name.
        /// </summary>
        public void SetResponse(string responseData)
        {
            if (decodingType == ShortCodeEncoding.USER)
            {
                throw new UsageException(Localizer.Localize("String SetResponse method cannot be used with user decoded short code responses."));
            }

            if ((responseData == null) || (responseData.Length == 0))
            {
                throw new InvalidParameterException(Localizer.Localize("Response data is not valid."));
            }

            if (this.decodingSegmentSize != 0)
            {
                throw new UsageException(Localizer.Localize("String SetResponse method cannot be used with segmented short code responses."));
            }

            this.decodedResponse = ShortCodeDecoder.ReadShortCode(licensingAdapter, this.DecodingCharacters, 0, responseData);
        }

        /// <summary>
        /// Feeds one segment to the lazily created decoder. A segment of exactly
        /// decodingSegmentSize characters is validated and counted. A shorter segment, or a null or
        /// empty one after at least one counted segment, finishes decoding into decodedResponse and
        /// then drops the decoder. With size 5, ABCDE and FGHIJ are counted and KL completes the
        /// response; when the data ends exactly on a boundary, the caller sends an empty segment to
        /// finish.
        /// </summary>
        public void AddResponseSegment(string responseData)
        {
            if (decodingType == ShortCodeEncoding.USER)
            {
                throw new UsageException(Localizer.Localize("AddResponseSegment method cannot be used with user decoded short code responses."));
            }

            if (SegmenterSegments == 0)
            {
                if ((responseData == null) || (responseData.Length == 0))
                {
                    throw new InvalidParameterException(Localizer.Localize("Response data is not valid."));
                }
            }

            if (decodingSegmentSize == 0)
            {
                throw new UsageException(Localizer.Localize("AddResponseSegment method cannot be used with unsegmented short code responses."));
            }

            if ((responseData != null) && (responseData.Length > decodingSegmentSize))
            {
                throw new InvalidParameterException(Localizer.Localize("Length of response data is greater than segment size."));
            }

            if (string.IsNullOrEmpty(responseData) == true)
            {
                // Setting Segmenter to null disposes the decoder and zeroes the count, so the next
                // segment starts a new response.
                this.decodedResponse = this.Segmenter.DecodeShortCode(null);
                this.Segmenter = null;
            }
            else
            {
                if (responseData.Length < decodingSegmentSize)
                {
                    this.decodedResponse = this.Segmenter.DecodeShortCode(responseData);
                    this.Segmenter = null;
                }
                else if(responseData.Length == decodingSegmentSize)
                {
                    this.Segmenter.ValidateShortCode(responseData);
                    ++SegmenterSegments;
                }
            }
        }
        
        /// <summary>
        /// Stores the array reference itself with no decoding, so later changes to the caller's
        /// array show up in decodedResponse.
        /// </summary>
        public void SetResponse(Byte[] responseData)
        {
            if (decodingType != ShortCodeEncoding.USER)
            {
                throw new UsageException(Localizer.Localize("Binary SetResponse method can only be used with user decoded short code responses."));
            }

            if ((responseData == null) || (responseData.Length == 0))
            {
                throw new InvalidParameterException(Localizer.Localize("Response data is not valid."));
            }

            this.decodedResponse = responseData;
        }

        /// <summary>
        /// Also disposes any partly fed decoder and zeroes the segment count through the Segmenter
        /// setter.
        /// </summary>
        public void ResetResponse()
        {
            decodedResponse = null;
            Segmenter = null;
        }

        /// <summary>
        /// ShortCodeResponseData copies the template id and publisher data in its constructor. The
        /// ResponseReader and its native buffer can therefore be disposed before the data is
        /// returned.
        /// </summary>
        public IShortCodeResponseData GetResponseDetails()
        {
            if (this.decodedResponse == null)
            {
                throw new UsageException(Localizer.Localize("Short code response not set or incomplete."));
            }

            using (ResponseReader response = new ResponseReader(licensingAdapter, decodedResponse))
            {
                var iresponse = new ShortCodeResponseData(response);
                return iresponse;
            }
        }

        public byte[] RequestPublisherData 
        {
            set
            {
                publisherData = value;
            }
            get
            {
                return publisherData;
            }
        }

        /// <summary>
        /// USER yields null, CUSTOM yields the stored charset, and every other type yields its
        /// description text from GetEncodingName.
        /// </summary>
        public string EncodingCharacters
        {
            get
            {
                switch (encodingType)
                {
                    case ShortCodeEncoding.USER:
                        return null;
                    case ShortCodeEncoding.CUSTOM:
                        return encodingCharacters;
                    default:
                        return GetEncodingName(encodingType);
                }
            }
        }

        public ShortCodeEncoding EncodingType
        {
            get
            {
                return encodingType;
            }
        }

        public int EncodingSegmentSize
        {
            get
            {
                return encodingSegmentSize;
            }
        }

        public byte[] DecodedResponse
        {
            get
            {
                return decodedResponse;
            }
        }

        public ShortCodeEncoding DecodingType
        {
            get
            {
                return decodingType;
            }
        }

        public string DecodingCharacters
        {
            get
            {
                switch (decodingType)
                {
                    case ShortCodeEncoding.USER:
                        return null;
                    case ShortCodeEncoding.CUSTOM:
                        return decodingCharacters;
                    default:
                        return GetEncodingName(decodingType);
                }
            }
        }

        public int DecodingSegmentSize
        {
            get
            {
                return decodingSegmentSize;
            }
        }

        #endregion
        
        #region Private Properties

        /// <summary>
        /// The getter creates a decoder on first use from the current DecodingCharacters and
        /// segment size, except in USER mode, where it returns whatever is stored. The setter
        /// always disposes the current decoder and zeroes the count, and it stores the new value
        /// only outside USER mode. Every caller in this class assigns null.
        /// </summary>
        private ShortCodeDecoder Segmenter
        {
            get
            {
                if ((this.decodingType != ShortCodeEncoding.USER) &&
                     (this.segmenter == null))
                {
                    this.segmenter = new ShortCodeDecoder(this.licensingAdapter, this.DecodingCharacters, this.decodingSegmentSize);
                }

                return this.segmenter;
            }

            set
            {
                if (segmenter != null)
                {
                    segmenter.Dispose();
                    segmenter = null;
                }

                this.SegmenterSegments = 0;

                if (this.decodingType != ShortCodeEncoding.USER)
                {
                    this.segmenter = value;
                }
            }

        }

        #endregion

        #region Static Public Methods

        public static string GetEncodingName(ShortCodeEncoding shortCodeEncoding)
        {
            return EnumDescriptions.GetDescription(shortCodeEncoding);
        }

        #endregion Static Public Methods

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only an explicit Dispose clears state and unregisters from the settings object; the
        /// disposed flag makes later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.DiscardObject();
                    this.licensingAdapter.GetSettings().RemoveShortCodeEnvironment(this);
                }

                this.disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Resets every field to its initializer value. ResetResponse runs first so the decoder is
        /// disposed rather than just dropped.
        /// </summary>
        private void DiscardObject()
        {
            this.ResetResponse();
            this.templates.Clear();

            this.publisherData = null;

            this.encodingCharacters = null;
            this.encodingType = ShortCodeEncoding.BASE34;
            this.encodingSegmentSize = 0;

            this.decodingCharacters = null;
            this.decodingType = ShortCodeEncoding.BASE34;
            this.decodingSegmentSize = 0;

            this.SegmenterSegments = 0;
        }

        #endregion

    } // class ShortCodeEnvironment
    
} // namespace App.Licensing.Storage
