/*
 * Maps a TGrDateTextObject element onto a multi-line text object with the same format and offset
 * attributes that DateBarcode reads.
 */
namespace LandeVio.Import.LegacyObjects
{
	using System.Xml.Serialization;

	/// <summary>
    /// Instance of 'TGrDateTextObject'
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("TGrDateTextObject")]
    public sealed class DateText : MultiTextBase
    {
        public DateText()
        { }

        [XmlAttribute("baseFormat")]
        public int BaseFormat { get; set; }

        [XmlAttribute("userFormat")]
        public int UserFormat { get; set; }

        /// <summary>
        /// Day, month and year offsets are kept as separate integers, as given; this class does no
        /// date arithmetic with them.
        /// </summary>
        [XmlAttribute("dayOffset")]
        public int DayOffset { get; set; }

        [XmlAttribute("monthOffset")]
        public int MonthOffset { get; set; }

        [XmlAttribute("yearOffset")]
        public int YearOffset { get; set; }
    }
}
