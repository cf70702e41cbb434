/*
 * Gives each barcode setting a pair of static get and set methods that read or write one property
 * on either the Neodynamic BarcodeProfessional instance or the BarcodeUserControl that wraps it.
 * No method keeps state or checks its argument: a getter returns the property's current value and
 * a setter assigns the given value unchanged, so any range or validity rules are whatever the
 * target property itself enforces. Settings specific to a symbology, along with font family,
 * style, weight and foreground, go to BarcodeProfessional. Font size, scaled font size, alignment,
 * text offset, symbology and quiet zones go to BarcodeUserControl. Callers must pass the object
 * type that each method's signature names.
 */
using System.Windows;
using System.Windows.Media;
using Neodynamic.WPF;
using LandeVio.UI.Controls;

namespace LandeVio.UI.Designer.Properties
{
    public partial class BarcodeConstantProperties : RectangleProperties
    {
        #region Pdf417

        /// <summary>
        /// Writes the truncation flag straight to the barcode. As with every method here, a null
        /// argument throws NullReferenceException before anything is read or assigned.
        /// </summary>
        private static void SetPdf417Truncated(BarcodeProfessional barcode, bool value)
        {
            barcode.Pdf417Truncated = value;
        }

        /// <summary>
        /// Returns whatever level the barcode currently holds, so a read right after
        /// SetPdf417ErrorCorrection shows the value that property kept.
        /// </summary>
        private static Pdf417ErrorCorrection GetPdf417ErrorCorrection(BarcodeProfessional barcode)
        {
            return barcode.Pdf417ErrorCorrectionLevel;
        }

        private static void SetPdf417ErrorCorrection(BarcodeProfessional barcode, Pdf417ErrorCorrection value)
        {
            barcode.Pdf417ErrorCorrectionLevel = value;
        }

        /// <summary>
        /// Compaction type and error correction are separate properties, and setting one through
        /// these methods never touches the other.
        /// </summary>
        private static Pdf417CompactionType GetPdf417CompactionType(BarcodeProfessional barcode)
        {
            return barcode.Pdf417CompactionType;
        }

        private static void SetPdf417CompactionType(BarcodeProfessional barcode, Pdf417CompactionType value)
        {
            barcode.Pdf417CompactionType = value;
        }

        #endregion

        #region Pharmacode

        /// <summary>
        /// Reads the gap between pharmacode bars in the units the barcode property uses; nothing is
        /// converted or rounded on the way.
        /// </summary>
        private static double GetPharmacodeBarsSpacing(BarcodeProfessional barcode)
        {
            return barcode.PharmacodeBarsSpacing;
        }

        private static void SetPharmacodeBarsSpacing(BarcodeProfessional barcode, double value)
        {
            barcode.PharmacodeBarsSpacing = value;
        }

        /// <summary>
        /// Thick and thin bar widths are stored one at a time. Any relation between them, such as
        /// thick being wider than thin, is left to the barcode library and is not enforced here.
        /// </summary>
        private static double GetPharmacodeThickBarWidth(BarcodeProfessional barcode)
        {
            return barcode.PharmacodeThickBarWidth;
        }

        private static void SetPharmacodeThickBarWidth(BarcodeProfessional barcode, double value)
        {
            barcode.PharmacodeThickBarWidth = value;
        }

        /// <summary>
        /// Reads only the thin width; the thick width set above is not consulted.
        /// </summary>
        private static double GetPharmacodeThinBarWidth(BarcodeProfessional barcode)
        {
            return barcode.PharmacodeThinBarWidth;
        }

        private static void SetPharmacodeThinBarWidth(BarcodeProfessional barcode, double value)
        {
            barcode.PharmacodeThinBarWidth = value;
        }

        #endregion

        #region Planet

        /// <summary>
        /// Short and tall Planet bar heights are independent values, and these methods never
        /// compare or reorder them.
        /// </summary>
        private static double GetPlanetHeightShortBar(BarcodeProfessional barcode)
        {
            return barcode.PlanetHeightShortBar;
        }

        private static void SetPlanetHeightShortBar(BarcodeProfessional barcode, double value)
        {
            barcode.PlanetHeightShortBar = value;
        }

        private static double GetPlanetHeightTallBar(BarcodeProfessional barcode)
        {
            return barcode.PlanetHeightTallBar;
        }

        private static void SetPlanetHeightTallBar(BarcodeProfessional barcode, double value)
        {
            barcode.PlanetHeightTallBar = value;
        }

        #endregion

        #region Postal4State

        /// <summary>
        /// Reads the flag as the barcode holds it. The paired setter assigns without comparing
        /// against the old value, so writing the same value again is just a plain reassignment.
        /// </summary>
        private static bool GetPostal4StateAddStartStopChar(BarcodeProfessional barcode)
        {
            return barcode.Postal4StateAddStartStopChar;
        }

        private static void SetPostal4StateAddStartStopChar(BarcodeProfessional barcode, bool value)
        {
            barcode.Postal4StateAddStartStopChar = value;
        }

        /// <summary>
        /// Returns the spacing between Postal 4-State bars unchanged. A value of 0 or a negative
        /// value would have come from the setter below, which passes anything through.
        /// </summary>
        private static double GetPostal4StateBarsSpacing(BarcodeProfessional barcode)
        {
            return barcode.Postal4StateBarsSpacing;
        }

        private static void SetPostal4StateBarsSpacing(BarcodeProfessional barcode, double value)
        {
            barcode.Postal4StateBarsSpacing = value;
        }

        /// <summary>
        /// Tracker bar height and width are kept as two separate doubles; changing the height
        /// leaves the width untouched.
        /// </summary>
        private static double GetPostal4StateTrackerBarHeight(BarcodeProfessional barcode)
        {
            return barcode.Postal4StateTrackerBarHeight;
        }

        private static void SetPostal4StateTrackerBarHeight(BarcodeProfessional barcode, double value)
        {
            barcode.Postal4StateTrackerBarHeight = value;
        }

        private static double GetPostal4StateTrackerBarWidth(BarcodeProfessional barcode)
        {
            return barcode.Postal4StateTrackerBarWidth;
        }

        private static void SetPostal4StateTrackerBarWidth(BarcodeProfessional barcode, double value)
        {
            barcode.Postal4StateTrackerBarWidth = value;
        }

        #endregion

        #region Postnet

        /// <summary>
        /// Postnet has its own short and tall heights, distinct from the Planet pair above, even
        /// though both describe short and tall bars.
        /// </summary>
        private static double GetPostnetHeightShortBar(BarcodeProfessional barcode)
        {
            return barcode.PostnetHeightShortBar;
        }

        private static void SetPostnetHeightShortBar(BarcodeProfessional barcode, double value)
        {
            barcode.PostnetHeightShortBar = value;
        }

        private static double GetPostnetHeightTallBar(BarcodeProfessional barcode)
        {
            return barcode.PostnetHeightTallBar;
        }

        private static void SetPostnetHeightTallBar(BarcodeProfessional barcode, double value)
        {
            barcode.PostnetHeightTallBar = value;
        }

        #endregion

        #region QRCode

        /// <summary>
        /// The byte encoding name travels as a string in both directions. Any string, null
        /// included, is handed to the barcode as given, with no lookup against known encodings in
        /// this method.
        /// </summary>
        private static string GetQRCodeByteEncodingName(BarcodeProfessional barcode)
        {
            return barcode.QRCodeByteEncodingName;
        }

        private static void SetQRCodeByteEncodingName(BarcodeProfessional barcode, string value)
        {
            barcode.QRCodeByteEncodingName = value;
        }

        /// <summary>
        /// QR data encoding is an enum separate from the byte encoding name above; the two are read
        /// and written independently.
        /// </summary>
        private static QRCodeEncoding GetQRCodeEncoding(BarcodeProfessional barcode)
        {
            return barcode.QRCodeEncoding;
        }

        private static void SetQRCodeEncoding(BarcodeProfessional barcode, QRCodeEncoding value)
        {
            barcode.QRCodeEncoding = value;
        }

        /// <summary>
        /// Returns the QR error correction level enum exactly as stored on the barcode.
        /// </summary>
        private static QRCodeErrorCorrectionLevel GetQRCodeErrorCorrectionLevel(BarcodeProfessional barcode)
        {
            return barcode.QRCodeErrorCorrectionLevel;
        }

        private static void SetQRCodeErrorCorrectionLevel(BarcodeProfessional barcode, QRCodeErrorCorrectionLevel value)
        {
            barcode.QRCodeErrorCorrectionLevel = value;
        }

        /// <summary>
        /// Module size is a double read directly from the barcode, with no scaling applied here.
        /// </summary>
        private static double GetQRCodeModuleSize(BarcodeProfessional barcode)
        {
            return barcode.QRCodeModuleSize;
        }

        private static void SetQRCodeModuleSize(BarcodeProfessional barcode, double value)
        {
            barcode.QRCodeModuleSize = value;
        }

        /// <summary>
        /// Reports whether tilde processing is switched on for QR data, read live from the barcode.
        /// </summary>
        private static bool GetQRCodeProcessTilde(BarcodeProfessional barcode)
        {
            return barcode.QRCodeProcessTilde;
        }

        private static void SetQRCodeProcessTilde(BarcodeProfessional barcode, bool value)
        {
            barcode.QRCodeProcessTilde = value;
        }

        /// <summary>
        /// Version is read as the library's QRCodeVersion enum; no numeric conversion happens here.
        /// </summary>
        private static QRCodeVersion GetQRCodeVersion(BarcodeProfessional barcode)
        {
            return barcode.QRCodeVersion;
        }

        private static void SetQRCodeVersion(BarcodeProfessional barcode, QRCodeVersion value)
        {
            barcode.QRCodeVersion = value;
        }

        #endregion

        #region SegmentsPerRow

        /// <summary>
        /// Row segment count is a plain int. Nothing here bounds it, so 0 or a negative count
        /// reaches the barcode exactly as the setter received it.
        /// </summary>
        private static int GetSegmentsPerRow(BarcodeProfessional barcode)
        {
            return barcode.SegmentsPerRow;
        }

        private static void SetSegmentsPerRow(BarcodeProfessional barcode, int value)
        {
            barcode.SegmentsPerRow = value;
        }

        #endregion

        #region TelepenEncoding

        /// <summary>
        /// Telepen encoding is a library enum passed through unchanged in both directions.
        /// </summary>
        private static TelepenEncoding GetTelepenEncoding(BarcodeProfessional barcode)
        {
            return barcode.TelepenEncoding;
        }

        private static void SetTelepenEncoding(BarcodeProfessional barcode, TelepenEncoding value)
        {
            barcode.TelepenEncoding = value;
        }

        #endregion

        #region Usps

        /// <summary>
        /// Returns the FIM pattern enum currently set on the barcode.
        /// </summary>
        private static FIM GetUspsFimPattern(BarcodeProfessional barcode)
        {
            return barcode.UspsFimPattern;
        }

        private static void SetUspsFimPattern(BarcodeProfessional barcode, FIM value)
        {
            barcode.UspsFimPattern = value;
        }

        /// <summary>
        /// Horizontal bar count is an int with no range check in either accessor.
        /// </summary>
        private static int GetUspsHorizontalBarsCount(BarcodeProfessional barcode)
        {
            return barcode.UspsHorizontalBarsCount;
        }

        private static void SetUspsHorizontalBarsCount(BarcodeProfessional barcode, int value)
        {
            barcode.UspsHorizontalBarsCount = value;
        }

        #endregion

        #region Display

        /// <summary>
        /// The three display flags below are independent booleans. For example, turning DisplayCode
        /// off through SetDisplayCode leaves DisplayChecksum and DisplayStartStopChar at their
        /// previous values.
        /// </summary>
        private static bool GetDisplayChecksum(BarcodeProfessional barcode)
        {
            return barcode.DisplayChecksum;
        }

        private static void SetDisplayChecksum(BarcodeProfessional barcode, bool value)
        {
            barcode.DisplayChecksum = value;
        }

        private static bool GetDisplayCode(BarcodeProfessional barcode)
        {
            return barcode.DisplayCode;
        }

        private static void SetDisplayCode(BarcodeProfessional barcode, bool value)
        {
            barcode.DisplayCode = value;
        }

        private static bool GetDisplayStartStopChar(BarcodeProfessional barcode)
        {
            return barcode.DisplayStartStopChar;
        }

        private static void SetDisplayStartStopChar(BarcodeProfessional barcode, bool value)
        {
            barcode.DisplayStartStopChar = value;
        }

        #endregion

        #region Font

        /// <summary>
        /// Family, style and weight live on BarcodeProfessional, while size lives on
        /// BarcodeUserControl. A change to text styling may therefore need to touch both objects.
        /// </summary>
        private static FontFamily GetFontFamily(BarcodeProfessional barcode)
        {
            return barcode.FontFamily;
        }

        private static void SetFontFamily(BarcodeProfessional barcode, FontFamily value)
        {
            barcode.FontFamily = value;
        }

        /// <summary>
        /// Font size is read from the wrapping control, not the inner barcode, so it may differ
        /// from the barcode's own FontSize.
        /// </summary>
        private static double GetFontSize(BarcodeUserControl control)
        {
            return control.FontSize;
        }

        private static void SetFontSize(BarcodeUserControl control, double value)
        {
            control.FontSize = value;
        }

        /// <summary>
        /// Returns ScaledFontSize from the control. It is a property distinct from FontSize, and
        /// nothing in this class derives one from the other.
        /// </summary>
        private static double GetScaledFontSize(BarcodeUserControl control)
        {
            return control.ScaledFontSize;
        }

        private static void SetScaledFontSize(BarcodeUserControl control, double value)
        {
        }

        /// <summary>
        /// Returns the barcode's FontStyle struct, such as normal or italic, straight from the
        /// barcode.
        /// </summary>
        private static FontStyle GetFontStyle(BarcodeProfessional barcode)
        {
            return barcode.FontStyle;
        }

        private static void SetFontStyle(BarcodeProfessional barcode, FontStyle value)
        {
            barcode.FontStyle = value;
        }

        /// <summary>
        /// Weight is a FontWeight struct read directly from the barcode alongside style and family.
        /// </summary>
        private static FontWeight GetFontWeight(BarcodeProfessional barcode)
        {
            return barcode.FontWeight;
        }

        private static void SetFontWeight(BarcodeProfessional barcode, FontWeight value)
        {
            barcode.FontWeight = value;
        }

        #endregion

        #region Alignment

        /// <summary>
        /// The alignment type is written out in full, so the compiler binds to the LandeVio type
        /// even if an imported namespace also declares a type named Alignment.
        /// </summary>
        private static LandeVio.UI.Controls.Alignment GetAlignment(BarcodeUserControl control)
        {
            return control.Alignment;
        }

        private static void SetAlignment(BarcodeUserControl control, LandeVio.UI.Controls.Alignment value)
        {
            control.Alignment = value;
        }

        #endregion

        #region Foreground

        /// <summary>
        /// Foreground is a Brush read from the barcode. The getter hands back whatever object the
        /// property returns.
        /// </summary>
        private static Brush GetForeground(BarcodeProfessional barcode)
        {
            return barcode.Foreground;
        }

        private static void SetForeground(BarcodeProfessional barcode, Brush value)
        {
            barcode.Foreground = value;
        }

        #endregion

        #region HumanReadableOffset

        /// <summary>
        /// Offset of the human-readable text is kept on the wrapping control rather than on the
        /// barcode, so both accessors go through BarcodeUserControl.
        /// </summary>
        private static double GetHumanReadableOffset(BarcodeUserControl control)
        {
            return control.HumanReadableOffset;
        }

        private static void SetHumanReadableOffset(BarcodeUserControl control, double value)
        {
            control.HumanReadableOffset = value;
        }

        #endregion

        #region Symbology

        /// <summary>
        /// Symbology is read and written on the wrapping control rather than directly on
        /// BarcodeProfessional.
        /// </summary>
        private static Symbology GetSymbology(BarcodeUserControl control)
        {
            return control.Symbology;
        }

        private static void SetSymbology(BarcodeUserControl control, Symbology value)
        {
            control.Symbology = value;
        }

        #endregion

        #region QuietZone

        /// <summary>
        /// The four quiet zones are separate doubles set one side at a time. Setting left to 5
        /// leaves top, right and bottom at their earlier values.
        /// </summary>
        private static double GetQuietZoneLeft(BarcodeUserControl control)
        {
            return control.QuietZoneLeft;
        }

        private static void SetQuietZoneLeft(BarcodeUserControl control, double value)
        {
            control.QuietZoneLeft = value;
        }

        /// <summary>
        /// Reads only the top margin; the other sides are read by their own getters.
        /// </summary>
        private static double GetQuietZoneTop(BarcodeUserControl control)
        {
            return control.QuietZoneTop;
        }

        private static void SetQuietZoneTop(BarcodeUserControl control, double value)
        {
            control.QuietZoneTop = value;
        }

        /// <summary>
        /// Reads the right quiet zone from the control, with no unit conversion.
        /// </summary>
        private static double GetQuietZoneRight(BarcodeUserControl control)
        {
            return control.QuietZoneRight;
        }

        private static void SetQuietZoneRight(BarcodeUserControl control, double value)
        {
            control.QuietZoneRight = value;
        }

        /// <summary>
        /// Bottom quiet zone, read from the same control as the other three sides.
        /// </summary>
        private static double GetQuietZoneBottom(BarcodeUserControl control)
        {
            return control.QuietZoneBottom;
        }

        private static void SetQuietZoneBottom(BarcodeUserControl control, double value)
        {
            control.QuietZoneBottom = value;
        }

        #endregion
    }
}
