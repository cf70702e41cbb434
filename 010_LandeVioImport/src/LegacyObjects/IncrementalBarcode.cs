/*
 * Reads a TGrIncrementalBarcodeObject element, adding a signed start value, a leading-zero flag
 * and a digit count to what BarcodeBase maps.
 */
using System;
using System.Xml.Serialization;

namespace LandeVio.Import.LegacyObjects
{
    [XmlRoot("TGrIncrementalBarcodeObject")]
    public sealed class IncrementalBarcode : BarcodeBase
    {
        [XmlAttribute("dwStart")]
        public Int32 Start { get; set; }
        [XmlAttribute("bLeadingZeros")]
        public Boolean UseLeadingZeros { get; set; }
        [XmlAttribute("NDigits")]
        public Int32 NumDigits { get; set; }
    }
}
