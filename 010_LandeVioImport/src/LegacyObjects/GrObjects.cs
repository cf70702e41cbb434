/*
 * Deserialization targets for legacy graphic-object XML. XmlSerializer maps each named XML
 * attribute onto the property under it, and the chain Rect, TextBase, BarcodeBase, ConstantBarcode
 * lets each element type reuse its base classes' attributes. Attribute names must match exactly
 * and case-sensitively, so renaming a property is harmless but changing an XmlAttribute string
 * stops existing files from being read. An attribute missing from the element leaves its property
 * at the type default: zero, false or null. No logic runs here; the serializer alone fills these
 * plain data objects.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace LandeVio.Import.LegacyObjects
{
	/// <summary>
	/// This root name applies only when Rect is the type handed to XmlSerializer; when Rect is
	/// nested, its element is named by the containing member.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("TGrRectObject")]
    public class Rect : GrObject
    {
        [XmlAttribute("width")]
        public int Width { get; set; }

        [XmlAttribute("height")]
        public int Height { get; set; }

        /// <summary>
        /// Read as xs:boolean, so only true, false, 1 or 0 are accepted, and a spelling such as
        /// True makes deserialization throw.
        /// </summary>
        [XmlAttribute("bTranspBkGrd")]
        public bool IsTransparentBackground { get; set; }

        /// <summary>
        /// Colours are parsed as decimal unsigned integers, so a negative or hexadecimal value
        /// makes deserialization throw.
        /// </summary>
        [XmlAttribute("bkColor")]
        public uint BackgroundColor { get; set; }
    }

    /// <summary>
    /// Abstract, so the serializer never creates it directly; it only carries the text attributes
    /// that concrete subclasses such as ConstantBarcode inherit.
    /// </summary>
    public abstract class TextBase : Rect
    {
        [XmlAttribute("textAlignment")]
        public int TextAlignment { get; set; }

        [XmlAttribute("lfHeight")]
        public int LfHeight { get; set; }

        [XmlAttribute("lfWidth")]
        public int LfWidth { get; set; }

        [XmlAttribute("lfEscapement")]
        public int LfEscapement { get; set; }

        [XmlAttribute("lfOrientation")]
        public int LfOrientation { get; set; }

        [XmlAttribute("lfWeight")]
        public int LfWeight { get; set; }

        [XmlAttribute("lfItalic")]
        public int LfItalic { get; set; }

        [XmlAttribute("lfUnderline")]
        public int LfUnderline { get; set; }

        [XmlAttribute("lfStrikeOut")]
        public int LfStrikeOut { get; set; }

        [XmlAttribute("lfCharSet")]
        public int LfCharacterSet { get; set; }

        [XmlAttribute("lfOutPrecision")]
        public int LfOutPrecision { get; set; }

        [XmlAttribute("lfClipPrecision")]
        public int LfClipPrecision { get; set; }

        [XmlAttribute("lfQuality")]
        public int LfQuality { get; set; }

        [XmlAttribute("lfPitchAndFamily")]
        public int LfPitchAndFamily { get; set; }

        /// <summary>
        /// Null when the attribute is missing, unlike the numeric properties, which fall back to
        /// zero.
        /// </summary>
        [XmlAttribute("lfFaceName")]
        public string FontName { get; set; }

        /// <summary>
        /// Parsed with the invariant culture, so 10.5 reads as ten and a half on any machine, while
        /// 10,5 fails.
        /// </summary>
        [XmlAttribute("pointsize")]
        public double FontSize { get; set; }

        [XmlAttribute("orientation")]
        public int Orientation { get; set; }

        [XmlAttribute("textColor")]
        public uint TextColor { get; set; }

        [XmlAttribute("bTranspBorder")]
        public bool TransparentBorder { get; set; }

        [XmlAttribute("widthAtZero")]
        public int WidthAtZero { get; set; }

        [XmlAttribute("heightAtZero")]
        public int HeightAtZero { get; set; }

        [XmlAttribute("xAtZero")]
        public int XAtZero { get; set; }

        [XmlAttribute("yAtZero")]
        public int YAtZero { get; set; }
    }

    /// <summary>
    /// Also abstract; in this file only ConstantBarcode is a concrete barcode the serializer can
    /// build.
    /// </summary>
    public abstract class BarcodeBase : TextBase
    {
        [XmlAttribute("symbologyType")]
        public string SymbologyType { get; set; }

        [XmlAttribute("TALSymbology")]
        public int TalSymbology { get; set; }

        [XmlAttribute("modHeight")]
        public int ModuleHeight { get; set; }

        [XmlAttribute("module")]
        public int Module { get; set; }

        [XmlAttribute("ratio")]
        public int Ratio { get; set; }

        [XmlAttribute("compensation")]
        public int Compensation { get; set; }

        [XmlAttribute("pdfTruncated")]
        public int PdfTruncated { get; set; }

        [XmlAttribute("pdfAspect")]
        public double PdfAspect { get; set; }

        [XmlAttribute("pdfSecurity")]
        public int PdfSecurity { get; set; }

        [XmlAttribute("pdfCompressMode")]
        public int PdfCompressionMode { get; set; }

        [XmlAttribute("pdfPctOverhead")]
        public int PdfPercentOverhead { get; set; }

        [XmlAttribute("pdfMaxCols")]
        public int PdfMaxColumns { get; set; }

        [XmlAttribute("pdfMaxRows")]
        public int PdfMaxRows { get; set; }

        [XmlAttribute("bPrintHR")]
        public bool PrintHR { get; set; }

        [XmlAttribute("bCenterHR")]
        public bool CenterHR { get; set; }

        [XmlAttribute("bOpenSystem")]
        public bool OpenSystem { get; set; }

        [XmlAttribute("bAddQuiet")]
        public bool AddQuietZone { get; set; }

        [XmlAttribute("bPrintHRStartStop")]
        public bool PrintHRStartStop { get; set; }

        [XmlAttribute("bAddCheckDigit")]
        public bool AddCheckDigit { get; set; }

        [XmlAttribute("bPrintHRCheckDigit")]
        public bool PrintHRCheckDigit { get; set; }

        [XmlAttribute("bExtended")]
        public bool Extended { get; set; }

        [XmlAttribute("bTextOnTop")]
        public bool TextOnTop { get; set; }

        [XmlAttribute("hrOffset")]
        public int HROffset { get; set; }
    }

    [System.Xml.Serialization.XmlRoot("TGrConstBarcodeObject")]
    public sealed class ConstantBarcode : BarcodeBase
    {
		/// <summary>
		/// Null when lpszConstText is absent, so code using the text must check for that first.
		/// </summary>
		[XmlAttribute("lpszConstText")]
        public string Text { get; set; }
    }
}
#pragma warning restore 1591
