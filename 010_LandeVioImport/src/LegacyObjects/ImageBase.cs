/*
 * Extends Rect with image placement settings read from XML attributes; ConstantImage derives from
 * it and adds the image data itself.
 */
namespace LandeVio.Import.LegacyObjects
{
	using System.Xml.Serialization;

	[System.Xml.Serialization.XmlRoot("TGrImageBaseObject")]
    public class ImageBase : Rect
    {
        public ImageBase()
        { }

        [XmlAttribute("orientation")]
        public int Orientation { get; set; }

        [XmlAttribute("bFitImage")]
        public bool FitImage { get; set; }

        [XmlAttribute("bCenterImage")]
        public bool CenterImage { get; set; }

        /// <summary>
        /// The four crop edges are read as given; nothing here checks that left is below right or
        /// top below bottom.
        /// </summary>
        [XmlAttribute("cropRectLeft")]
        public int CropRectLeft { get; set; }

        [XmlAttribute("cropRectTop")]
        public int CropRectTop { get; set; }

        [XmlAttribute("cropRectRight")]
        public int CropRectRight { get; set; }

        [XmlAttribute("cropRectBottom")]
        public int CropRectBottom { get; set; }
    }
}
