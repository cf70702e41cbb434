namespace LandeVio.UI.Controls.Object
{
    /// <summary>
    /// Legacy label object classes; Symbology is the barcode kind written as a legacy barcode's
    /// symbologyType attribute (by name or number).
    /// </summary>
    public static class GrClasses
    {
        public enum Symbology
        {
            BarcodeConstant,
            Code128,
            BarcodeEan13,
            Code128Ex,
            BarcodeUpcE,
            Code128ExAuto
        }
    }
}
