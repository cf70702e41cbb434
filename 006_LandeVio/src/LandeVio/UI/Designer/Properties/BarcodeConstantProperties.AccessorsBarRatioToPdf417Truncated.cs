/*
 * Reads and writes single barcode settings through pairs of static accessors, each of which takes
 * the control as its argument and touches exactly one of its properties. Most accessors target the
 * library's BarcodeProfessional control, but a few take the application's BarcodeUserControl, so a
 * caller must pass the control type named in each signature. These members keep no state: each
 * value flows straight from the caller to the control or back, with no conversion, range check or
 * default. Any validation comes only from the control's own property setters. A null control makes
 * any of them throw a NullReferenceException.
 */
using Neodynamic.WPF;

namespace LandeVio.UI.Designer.Properties
{
    public partial class BarcodeConstantProperties : RectangleProperties
    {
        /// <summary>
        /// Assigns the ratio unchanged. Nothing here limits it, so zero, negative or non-finite
        /// doubles reach the control's BarRatio setter as given, and that setter decides the
        /// outcome.
        /// </summary>
        private static void SetBarRatio(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.BarRatio = value;
        }

        /// <summary>
        /// Takes the application's BarcodeUserControl rather than the library control, so
        /// SpaceCorrection is read from that control. Passing a BarcodeProfessional here will not
        /// compile.
        /// </summary>
        private static int GetSpaceCorrection(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.SpaceCorrection;
        }

        private static void SetSpaceCorrection(LandeVio.UI.Controls.BarcodeUserControl barcode, int value)
        {
            barcode.SpaceCorrection = value;
        }

        /// <summary>
        /// Returns the data string the control currently holds, so a null or empty value comes back
        /// as it is.
        /// </summary>
        private static string GetCode(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Code;
        }

        /// <summary>
        /// Stores the data text as passed, with no trimming or character checks. A string the
        /// chosen symbology cannot encode is left for the control to deal with.
        /// </summary>
        private static void SetCode(Neodynamic.WPF.BarcodeProfessional barcode, string value)
        {
            barcode.Code = value;
        }

        /// <summary>
        /// The flag is read and written directly, and with only true and false possible, the pair
        /// round-trips exactly.
        /// </summary>
        private static bool GetDisplayLightMarginIndicator(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DisplayLightMarginIndicator;
        }

        private static void SetDisplayLightMarginIndicator(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.DisplayLightMarginIndicator = value;
        }

        /// <summary>
        /// Uses the library's BearerBarStyle enumeration. C# does not check enum ranges on
        /// assignment, so the setter below would also pass a cast integer outside the defined
        /// members.
        /// </summary>
        private static Neodynamic.WPF.BearerBarStyle GetBearerBarStyle(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.BearerBarStyle;
        }

        private static void SetBearerBarStyle(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.BearerBarStyle value)
        {
            barcode.BearerBarStyle = value;
        }

        /// <summary>
        /// The width is a double taken and given unchanged. This pair stores a width even when the
        /// style draws no bearer bar, because nothing here ties the two settings together.
        /// </summary>
        private static double GetBearerBarWidth(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.BearerBarWidth;
        }

        private static void SetBearerBarWidth(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.BearerBarWidth = value;
        }

        /// <summary>
        /// Start and stop characters are separate properties of the same CodabarStartStopChar type.
        /// Each pair writes only its own end, so either can change without the other.
        /// </summary>
        private static Neodynamic.WPF.CodabarStartStopChar GetCodabarStartChar(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.CodabarStartChar;
        }

        private static void SetCodabarStartChar(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.CodabarStartStopChar value)
        {
            barcode.CodabarStartChar = value;
        }

        private static Neodynamic.WPF.CodabarStartStopChar GetCodabarStopChar(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.CodabarStopChar;
        }

        private static void SetCodabarStopChar(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.CodabarStartStopChar value)
        {
            barcode.CodabarStopChar = value;
        }

        /// <summary>
        /// Moves the Code 128 character set as a Code128 enumeration value, with no mapping.
        /// </summary>
        private static Neodynamic.WPF.Code128 GetCode128CharSet(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Code128CharSet;
        }

        private static void SetCode128CharSet(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.Code128 value)
        {
            barcode.Code128CharSet = value;
        }

        /// <summary>
        /// The Code 16K mode is likewise a plain enumeration value moved to and from the control.
        /// </summary>
        private static Neodynamic.WPF.Code16k GetCode16kMode(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Code16kMode;
        }

        private static void SetCode16kMode(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.Code16k value)
        {
            barcode.Code16kMode = value;
        }

        /// <summary>
        /// GuardBar and GuardBarHeight have independent accessors. Setting the height does not
        /// switch guard bars on, and turning them off leaves the stored height as it was.
        /// </summary>
        private static bool GetGuardBar(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.GuardBar;
        }

        private static void SetGuardBar(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.GuardBar = value;
        }

        private static double GetGuardBarHeight(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.GuardBarHeight;
        }

        private static void SetGuardBarHeight(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.GuardBarHeight = value;
        }

        /// <summary>
        /// The encoding and format of the Data Matrix symbol are two separate enumeration values,
        /// each set by its own call.
        /// </summary>
        private static Neodynamic.WPF.DataMatrixEncoding GetDataMatrixEncoding(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixEncoding;
        }

        private static void SetDataMatrixEncoding(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.DataMatrixEncoding value)
        {
            barcode.DataMatrixEncoding = value;
        }

        private static Neodynamic.WPF.DataMatrixFormat GetDataMatrixFormat(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixFormat;
        }

        private static void SetDataMatrixFormat(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.DataMatrixFormat value)
        {
            barcode.DataMatrixFormat = value;
        }

        /// <summary>
        /// The byte encoding is named by a string rather than an enumeration. A misspelled or
        /// unknown name is not caught here and reaches the control's setter exactly as typed.
        /// </summary>
        private static string GetDataMatrixByteEncodingName(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixByteEncodingName;
        }

        private static void SetDataMatrixByteEncodingName(Neodynamic.WPF.BarcodeProfessional barcode, string value)
        {
            barcode.DataMatrixByteEncodingName = value;
        }

        /// <summary>
        /// These accessors only move the boolean and never change the Code text itself.
        /// </summary>
        private static bool GetDataMatrixProcessTilde(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixProcessTilde;
        }

        private static void SetDataMatrixProcessTilde(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.DataMatrixProcessTilde = value;
        }

        /// <summary>
        /// The module size is a double passed through unchanged, and nothing here rounds it or
        /// rejects zero.
        /// </summary>
        private static double GetDataMatrixModuleSize(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixModuleSize;
        }

        private static void SetDataMatrixModuleSize(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.DataMatrixModuleSize = value;
        }

        /// <summary>
        /// Count and index are written by separate calls, so nothing in these methods keeps the
        /// index within the count. For example, a count of 2 with an index of 5 is stored as given.
        /// </summary>
        private static int GetDataMatrixSymbolCount(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixSymbolCount;
        }

        private static void SetDataMatrixSymbolCount(Neodynamic.WPF.BarcodeProfessional barcode, int value)
        {
            barcode.DataMatrixSymbolCount = value;
        }

        private static int GetDataMatrixSymbolIndex(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.DataMatrixSymbolIndex;
        }

        private static void SetDataMatrixSymbolIndex(Neodynamic.WPF.BarcodeProfessional barcode, int value)
        {
            barcode.DataMatrixSymbolIndex = value;
        }

        /// <summary>
        /// Like the other BarcodeUserControl accessors, this flag and the four numbered code
        /// strings below are kept on the application control rather than the library one.
        /// </summary>
        private static bool GetDataMatrixIsUid(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.DataMatrixIsUid;
        }

        private static void SetDataMatrixIsUid(LandeVio.UI.Controls.BarcodeUserControl barcode, bool value)
        {
            barcode.DataMatrixIsUid = value;
        }

        /// <summary>
        /// Each of the four numbered code strings has its own getter and setter of identical shape.
        /// Strings, including null, are stored without change.
        /// </summary>
        private static string GetDataMatrixUidCode01(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.DataMatrixUidCode01;
        }

        private static void SetDataMatrixUidCode01(LandeVio.UI.Controls.BarcodeUserControl barcode, string value)
        {
            barcode.DataMatrixUidCode01 = value;
        }

        private static string GetDataMatrixUidCode02(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.DataMatrixUidCode02;
        }

        private static void SetDataMatrixUidCode02(LandeVio.UI.Controls.BarcodeUserControl barcode, string value)
        {
            barcode.DataMatrixUidCode02 = value;
        }

        private static string GetDataMatrixUidCode03(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.DataMatrixUidCode03;
        }

        private static void SetDataMatrixUidCode03(LandeVio.UI.Controls.BarcodeUserControl barcode, string value)
        {
            barcode.DataMatrixUidCode03 = value;
        }

        private static string GetDataMatrixUidCode04(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.DataMatrixUidCode04;
        }

        private static void SetDataMatrixUidCode04(LandeVio.UI.Controls.BarcodeUserControl barcode, string value)
        {
            barcode.DataMatrixUidCode04 = value;
        }

        /// <summary>
        /// The ISBT 128 data structure is chosen from the library's Isbt128DataStructure
        /// enumeration and assigned without mapping.
        /// </summary>
        private static Neodynamic.WPF.Isbt128DataStructure GetIsbt128DataStructure(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Isbt128DataStructure;
        }

        private static void SetIsbt128DataStructure(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.Isbt128DataStructure value)
        {
            barcode.Isbt128DataStructure = value;
        }

        /// <summary>
        /// The MaxiCode mode uses the MaxiCodeModes enumeration and is assigned as given.
        /// </summary>
        private static Neodynamic.WPF.MaxiCodeModes GetMaxiCodeMode(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MaxiCodeMode;
        }

        private static void SetMaxiCodeMode(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.MaxiCodeModes value)
        {
            barcode.MaxiCodeMode = value;
        }

        /// <summary>
        /// This follows the same tilde-flag pattern as Data Matrix but uses a separate MaxiCode
        /// property, so each symbology keeps its own setting.
        /// </summary>
        private static bool GetMaxiCodeProcessTilde(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MaxiCodeProcessTilde;
        }

        private static void SetMaxiCodeProcessTilde(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.MaxiCodeProcessTilde = value;
        }

        /// <summary>
        /// As with Data Matrix, count and index are separate properties set by separate calls, with
        /// no cross-check here.
        /// </summary>
        private static int GetMaxiCodeSymbolCount(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MaxiCodeSymbolCount;
        }

        private static void SetMaxiCodeSymbolCount(Neodynamic.WPF.BarcodeProfessional barcode, int value)
        {
            barcode.MaxiCodeSymbolCount = value;
        }

        private static int GetMaxiCodeSymbolIndex(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MaxiCodeSymbolIndex;
        }

        private static void SetMaxiCodeSymbolIndex(Neodynamic.WPF.BarcodeProfessional barcode, int value)
        {
            barcode.MaxiCodeSymbolIndex = value;
        }

        /// <summary>
        /// The character height is a double, and no unit conversion happens here. Callers must
        /// supply it in the unit the control uses.
        /// </summary>
        private static double GetMICRCharHeight(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MICRCharHeight;
        }

        private static void SetMICRCharHeight(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.MICRCharHeight = value;
        }

        /// <summary>
        /// Spacing and widths are held as strings on the control. These accessors pass the text
        /// through without parsing it, so a malformed value shows only when the control uses it.
        /// </summary>
        private static string GetMICRCharSpacing(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MICRCharSpacing;
        }

        private static void SetMICRCharSpacing(Neodynamic.WPF.BarcodeProfessional barcode, string value)
        {
            barcode.MICRCharSpacing = value;
        }

        private static string GetMICRCharWidths(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MICRCharWidths;
        }

        private static void SetMICRCharWidths(Neodynamic.WPF.BarcodeProfessional barcode, string value)
        {
            barcode.MICRCharWidths = value;
        }

        /// <summary>
        /// The Micro QR Code version, MSI checksum and MicroPDF417 version below are all
        /// enumerations stored straight on the control.
        /// </summary>
        private static Neodynamic.WPF.MicroQRCodeVersion GetMicroQRCodeVersion(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MicroQRCodeVersion;
        }

        private static void SetMicroQRCodeVersion(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.MicroQRCodeVersion value)
        {
            barcode.MicroQRCodeVersion = value;
        }

        private static Neodynamic.WPF.MsiChecksum GetMsiChecksum(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MsiChecksum;
        }

        private static void SetMsiChecksum(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.MsiChecksum value)
        {
            barcode.MsiChecksum = value;
        }

        private static Neodynamic.WPF.MicroPdf417Version GetMicroPdf417Version(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.MicroPdf417Version;
        }

        private static void SetMicroPdf417Version(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.MicroPdf417Version value)
        {
            barcode.MicroPdf417Version = value;
        }

        /// <summary>
        /// The aspect ratio is passed unchanged, and this method does not reject a value of zero or
        /// below.
        /// </summary>
        private static double GetPdf417AspectRatio(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Pdf417AspectRatio;
        }

        private static void SetPdf417AspectRatio(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.Pdf417AspectRatio = value;
        }

        /// <summary>
        /// As with Data Matrix, the PDF417 byte encoding is a free-text name that this method does
        /// not check.
        /// </summary>
        private static string GetPdf417ByteEncodingName(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Pdf417ByteEncodingName;
        }

        private static void SetPdf417ByteEncodingName(Neodynamic.WPF.BarcodeProfessional barcode, string value)
        {
            barcode.Pdf417ByteEncodingName = value;
        }

        /// <summary>
        /// Maximum columns and rows go through BarcodeUserControl rather than the library control,
        /// and each is set on its own. A zero or negative value reaches that control as given.
        /// </summary>
        private static int GetPdf417MaxColumns(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.Pdf417MaxColumns;
        }

        private static void SetPdf417MaxColumns(LandeVio.UI.Controls.BarcodeUserControl barcode, int value)
        {
            barcode.Pdf417MaxColumns = value;
        }

        private static int GetPdf417MaxRows(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.Pdf417MaxRows;
        }

        private static void SetPdf417MaxRows(LandeVio.UI.Controls.BarcodeUserControl barcode, int value)
        {
            barcode.Pdf417MaxRows = value;
        }

        /// <summary>
        /// Reads the truncated flag straight from the control and returns it unchanged.
        /// </summary>
        private static bool GetPdf417Truncated(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Pdf417Truncated;
        }
    }
}
