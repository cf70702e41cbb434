/*
 * Holds a help line's position, color and pen, each read from an XML attribute as an unsigned
 * 32-bit value.
 */
using System;
using System.Xml.Serialization;

namespace LandeVio.Import.LegacyObjects
{
    public class HelpLineBase
    {
        [XmlAttribute("position")]
        public UInt32 Position { get; set; }
        [XmlAttribute("color")]
        public UInt32 Color { get; set; }
        [XmlAttribute("pen")]
        public UInt32 Pen { get; set; }
    }
}
