/*
 * Abstract base that adds multi-line layout attributes (alignment, spacing, tracking, scaling,
 * shrinking, wrapping) on top of TextBase for ConstantText and DateText.
 */
namespace LandeVio.Import.LegacyObjects
{
	using System.Xml.Serialization;

	public abstract class MultiTextBase : TextBase
    {
        /// <summary>
        /// Protected, so instances exist only through subclasses, which XmlSerializer builds with
        /// their public parameterless constructors.
        /// </summary>
        protected MultiTextBase()
        { }

        [XmlAttribute("verAlignment")]
        public int VerticalAlignment { get; set; }

        [XmlAttribute(AttributeName="lineSpace")]
        public int LineSpacing { get; set; }

        [XmlAttribute("track")]
        public int TextTracking { get; set; }

        [XmlAttribute("vhScale")]
        public int VhScale { get; set; }

        [XmlAttribute("vhScaleType")]
        public int VhScalType { get; set; }

        [XmlAttribute("bShrinkToFit")]
        public bool ShrinkToFit { get; set; }

        [XmlAttribute("bWordWrap")]
        public bool WordWrap { get; set; }
    }
}
