/*
 * Maps a TGrConstTextObject element onto a multi-line text object whose fixed string comes from
 * the pszText attribute.
 */
namespace LandeVio.Import.LegacyObjects
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
    /// Instance of 'TGrConstTextObject'
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("TGrConstTextObject")]
    public sealed class ConstantText : MultiTextBase
    {
        public ConstantText()
        { }

        [XmlAttribute("pszText")]
        public String Text { get; set; }
    }
}
