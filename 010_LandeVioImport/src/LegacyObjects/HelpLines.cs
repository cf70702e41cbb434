/*
 * Maps the two boolean attributes of a THelpLines XML element, snapping and showing, onto
 * properties.
 */
using System.Xml.Serialization;

namespace LandeVio.Import.LegacyObjects
{
    [XmlRoot("THelpLines")]
    public sealed class HelpLines
    {
        [XmlAttribute("bSnapTo")]
        public bool SnapTo { get; set; }
        [XmlAttribute("bShow")]
        public bool Show { get; set; }
    }
}
