/*
 * Maps a TGrConstImageObject XML element onto an image object built on ImageBase. XmlSerializer
 * fills the attribute properties and passes the element's text to Data, which also decodes it into
 * RawImage.
 */
namespace LandeVio.Import.LegacyObjects
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
    /// Instance of 'TGrConstImageObject'
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName="TGrConstImageObject", IsNullable=false)]
    public sealed class ConstantImage : ImageBase
    {
        private string _base64Data;

        public ConstantImage()
        { }

        [XmlText]
        public string Data
        {
            get
            {
                return _base64Data;
            }
            set
            {
                // The getter returns this stored string as read, not a re-encoding of RawImage.
                _base64Data = value;
                // Decoding runs on every assignment, so RawImage always matches the latest Data;
                // null input throws ArgumentNullException and text that is not valid Base64 throws
                // FormatException.
                RawImage = Convert.FromBase64String(_base64Data);
            }
        }

        [XmlAttribute("bImageLoaded")]
        public bool ImageLoaded { get; set; }

        [XmlAttribute("szFilename")]
        public string Filename { get; set; }

        [XmlAttribute("imageType")]
        public string ImageType { get; set; }

        [XmlAttribute("biSizeImage")]
        public long SizeImage { get; set; }

        [XmlAttribute("PixelWidth")]
        public int PixelWidth { get; set; }

        [XmlAttribute("PixelHeight")]
        public int PixelHeight { get; set; }

        [XmlAttribute("tranColor")]
        public uint TransparentColor { get; set; }

        [XmlAttribute("size")]
        public long Size { get; set; }

        /// <summary>
        /// XmlIgnore keeps the decoded bytes out of XML, and the private setter leaves Data as the
        /// only way to set them.
        /// </summary>
        [XmlIgnore]
        public byte[] RawImage { get; private set; }
    }
}
