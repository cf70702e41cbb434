/*
 * Builds, once for the type, the set of barcode settings the designer can edit. Each static field
 * gets a DesignerProperty that pairs a display string, fetched from StringLookup by a numeric key,
 * with a getter and a setter passed as method groups. The first type argument is the control the
 * accessors work on and the second is the value type they read and write. Settings held by the
 * vendor control use BarcodeProfessional, and settings held by the app's wrapper use
 * BarcodeUserControl. Each field is named after the public property that reads and writes it
 * through its entry.
 */
namespace LandeVio.UI.Designer.Properties
{
    using global::App.Printing;
    using Neodynamic.WPF;
    using System.Windows.Media;
    using LandeVio.UI.Controls;
    using LandeVio.UI.Interception;

    public partial class BarcodeConstantProperties : RectangleProperties
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is created or any static
        /// member is used, so every entry exists before any grid asks for one. If StringLookup.Get
        /// or a DesignerProperty constructor throws here, the runtime raises
        /// TypeInitializationException, and the type stays unusable for the rest of the app domain.
        /// </summary>
        static BarcodeConstantProperties()
        {
            // Stretch is qualified because System.Windows.Media, which is also imported, has its
            // own Stretch enum, and a bare name would not compile as ambiguous.
            stretchProperty = new DesignerProperty<BarcodeProfessional, Neodynamic.WPF.Stretch>(StringLookup.Get(17837), GetStretch, SetStretch);

            // The conform-to-standard flag is read and written on BarcodeUserControl, so
            // GetConformToStandard and SetConformToStandard must accept that type and not the
            // vendor control.
            conformToStandardProperty = new DesignerProperty<BarcodeUserControl, bool>(StringLookup.Get(2695), GetConformToStandard, SetConformToStandard);

            // The anti-alias flag and the extended flag below it are plain bools set directly on
            // BarcodeProfessional.
            antiAliasProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(17852), GetAntiAlias, SetAntiAlias);

            extendedProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(17871), GetExtended, SetExtended);

            // The entries from here to the rune entry carry Aztec options: the byte encoding name
            // as free text, error correction as an int, format as an enum, module size as a
            // double, tilde processing as a bool and rune as an int.
            aztecCodeByteEncodingNameProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(17888), GetAztecCodeByteEncodingName, SetAztecCodeByteEncodingName);

            aztecCodeErrorCorrectionProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(17939), GetAztecCodeErrorCorrection, SetAztecCodeErrorCorrection);

            aztecCodeFormatProperty = new DesignerProperty<BarcodeProfessional, AztecCodeFormat>(StringLookup.Get(17988), GetAztecCodeFormat, SetAztecCodeFormat);

            aztecCodeModuleSizeProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(18019), GetAztecCodeModuleSize, SetAztecCodeModuleSize);

            aztecCodeProcessTildeProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(18058), GetAztecCodeProcessTilde, SetAztecCodeProcessTilde);

            aztecCodeRuneProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(18101), GetAztecCodeRune, SetAztecCodeRune);

            // BarcodeAlignment is the vendor control's enum, separate from the LandeVio Alignment
            // type used for the human-readable alignment near the end.
            barcodeAlignmentProperty = new DesignerProperty<BarcodeProfessional, BarcodeAlignment>(StringLookup.Get(18128), GetBarcodeAlignment, SetBarcodeAlignment);

            addChecksumProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(18161), GetAddChecksum, SetAddChecksum);

            // This entry is typed as Brush, so the Background accessors accept any WPF brush. The
            // bar colour entry below takes only a Color value.
            backgroundProperty = new DesignerProperty<BarcodeProfessional, Brush>(StringLookup.Get(18184), GetBackground, SetBackground);

            barColorProperty = new DesignerProperty<BarcodeProfessional, System.Windows.Media.Color>(StringLookup.Get(18205), GetBarColor, SetBarColor);

            // Bar height is kept on BarcodeUserControl, while bar width and bar ratio just below
            // are stored on BarcodeProfessional.
            barHeightProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(3219), GetBarHeight, SetBarHeight);

            barWidthProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(18222), GetBarWidth, SetBarWidth);

            barRatioProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(18239), GetBarRatio, SetBarRatio);

            // Space correction is an int on BarcodeUserControl.
            spaceCorrectionProperty = new DesignerProperty<BarcodeUserControl, int>(StringLookup.Get(3128), GetSpaceCorrection, SetSpaceCorrection);

            // The encoded data is edited as a plain string through GetCode and SetCode.
            codeProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(16512), GetCode, SetCode);

            displayLightMarginIndicatorProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(18256), GetDisplayLightMarginIndicator, SetDisplayLightMarginIndicator);

            // The bearer bar style is an enum and its width a double, both on the vendor control.
            bearerBarStyleProperty = new DesignerProperty<BarcodeProfessional, BearerBarStyle>(StringLookup.Get(18311), GetBearerBarStyle, SetBearerBarStyle);

            bearerBarWidthProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(18340), GetBearerBarWidth, SetBearerBarWidth);

            // The Codabar start and stop entries share the CodabarStartStopChar enum, so both
            // offer the same list of choices.
            codabarStartCharProperty = new DesignerProperty<BarcodeProfessional, CodabarStartStopChar>(StringLookup.Get(18369), GetCodabarStartChar, SetCodabarStartChar);

            codabarStopCharProperty = new DesignerProperty<BarcodeProfessional, CodabarStartStopChar>(StringLookup.Get(18402), GetCodabarStopChar, SetCodabarStopChar);

            // The Code 128 character set and the Code 16K mode each use their own vendor enum.
            code128CharSetProperty = new DesignerProperty<BarcodeProfessional, Code128>(StringLookup.Get(18433), GetCode128CharSet, SetCode128CharSet);

            code16kModeProperty = new DesignerProperty<BarcodeProfessional, Code16k>(StringLookup.Get(18462), GetCode16kMode, SetCode16kMode);

            // The guard bar flag and its height, a double, go together.
            useGuardBarsProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(18485), GetGuardBar, SetGuardBar);

            guardBarHeightProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(18510), GetGuardBarHeight, SetGuardBarHeight);

            // The Data Matrix encoding and format are enums. The byte encoding name is free text,
            // module size is a double, and symbol count and index are ints, all on
            // BarcodeProfessional.
            dataMatrixEncodingProperty = new DesignerProperty<BarcodeProfessional, DataMatrixEncoding>(StringLookup.Get(18539), GetDataMatrixEncoding, SetDataMatrixEncoding);

            dataMatrixFormatProperty = new DesignerProperty<BarcodeProfessional, DataMatrixFormat>(StringLookup.Get(18576), GetDataMatrixFormat, SetDataMatrixFormat);

            dataMatrixByteEncodingProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(18609), GetDataMatrixByteEncodingName, SetDataMatrixByteEncodingName);

            dataMatrixProcessTildeProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(18654), GetDataMatrixProcessTilde, SetDataMatrixProcessTilde);

            dataMatrixModuleSizeProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(18699), GetDataMatrixModuleSize, SetDataMatrixModuleSize);

            dataMatrixSymbolCountProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(18740), GetDataMatrixSymbolCount, SetDataMatrixSymbolCount);

            dataMatrixSymbolIndexProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(18783), GetDataMatrixSymbolIndex, SetDataMatrixSymbolIndex);

            // The Data Matrix UID flag and the four code strings that follow are stored on
            // BarcodeUserControl, not the vendor control. Each code slot has its own getter and
            // setter pair.
            dataMatrixIsUidProperty = new DesignerProperty<BarcodeUserControl, bool>(StringLookup.Get(2941), GetDataMatrixIsUid, SetDataMatrixIsUid);

            dataMatrixUidCode01Property = new DesignerProperty<BarcodeUserControl, string>(StringLookup.Get(2972), GetDataMatrixUidCode01, SetDataMatrixUidCode01);

            dataMatrixUidCode02Property = new DesignerProperty<BarcodeUserControl, string>(StringLookup.Get(3011), GetDataMatrixUidCode02, SetDataMatrixUidCode02);

            dataMatrixUidCode03Property = new DesignerProperty<BarcodeUserControl, string>(StringLookup.Get(3050), GetDataMatrixUidCode03, SetDataMatrixUidCode03);

            dataMatrixUidCode04Property = new DesignerProperty<BarcodeUserControl, string>(StringLookup.Get(3089), GetDataMatrixUidCode04, SetDataMatrixUidCode04);

            // The ISBT 128 data structure is a vendor enum.
            isbt128DataStructureProperty = new DesignerProperty<BarcodeProfessional, Isbt128DataStructure>(StringLookup.Get(18826), GetIsbt128DataStructure, SetIsbt128DataStructure);

            // MaxiCode mode is an enum, tilde processing a bool, and symbol count and index are
            // ints.
            maxiCodeModeProperty = new DesignerProperty<BarcodeProfessional, MaxiCodeModes>(StringLookup.Get(18867), GetMaxiCodeMode, SetMaxiCodeMode);

            maxiCodeProcessTildeProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(18892), GetMaxiCodeProcessTilde, SetMaxiCodeProcessTilde);

            maxiCodeSymbolCountProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(18933), GetMaxiCodeSymbolCount, SetMaxiCodeSymbolCount);

            maxiCodeSymbolIndexProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(18972), GetMaxiCodeSymbolIndex, SetMaxiCodeSymbolIndex);

            // MICR character height is a double, while character spacing and character widths just
            // below are edited as strings rather than numbers.
            micrCharHeightProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19011), GetMICRCharHeight, SetMICRCharHeight);

            micrCharSpacingProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(19040), GetMICRCharSpacing, SetMICRCharSpacing);

            micrCharWidthsProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(19071), GetMICRCharWidths, SetMICRCharWidths);

            // Micro QR version, MSI checksum and MicroPDF417 version are each chosen from their
            // own vendor enum.
            microQrCodeVersionProperty = new DesignerProperty<BarcodeProfessional, MicroQRCodeVersion>(StringLookup.Get(19100), GetMicroQRCodeVersion, SetMicroQRCodeVersion);

            msiChecksumProperty = new DesignerProperty<BarcodeProfessional, MsiChecksum>(StringLookup.Get(19137), GetMsiChecksum, SetMsiChecksum);

            microPdf417VersionProperty = new DesignerProperty<BarcodeProfessional, MicroPdf417Version>(StringLookup.Get(19160), GetMicroPdf417Version, SetMicroPdf417Version);

            // PDF417 aspect ratio is a double and the byte encoding name is free text. The max
            // columns and max rows entries that follow are kept on BarcodeUserControl.
            pdf417AspectRatioProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19197), GetPdf417AspectRatio, SetPdf417AspectRatio);

            pdf417ByteEncodingNameProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(19232), GetPdf417ByteEncodingName, SetPdf417ByteEncodingName);

            pdf417MaxColumnsProperty = new DesignerProperty<BarcodeUserControl, int>(StringLookup.Get(3159), GetPdf417MaxColumns, SetPdf417MaxColumns);

            pdf417MaxRowsProperty = new DesignerProperty<BarcodeUserControl, int>(StringLookup.Get(3192), GetPdf417MaxRows, SetPdf417MaxRows);

            // The PDF417 truncated flag is a bool, and error correction and compaction type are
            // enums on the vendor control.
            pdf417TruncatedProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(19277), GetPdf417Truncated, SetPdf417Truncated);

            pdf417ErrorCorrectionProperty = new DesignerProperty<BarcodeProfessional, Pdf417ErrorCorrection>(StringLookup.Get(19308), GetPdf417ErrorCorrection, SetPdf417ErrorCorrection);

            pdf417CompressionProperty = new DesignerProperty<BarcodeProfessional, Pdf417CompactionType>(StringLookup.Get(19351), GetPdf417CompactionType, SetPdf417CompactionType);

            // Pharmacode bar spacing and the thick and thin bar widths are three separate doubles.
            pharmacodeBarsSpacingProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19386), GetPharmacodeBarsSpacing, SetPharmacodeBarsSpacing);

            pharmacodeThickBarWidthProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19429), GetPharmacodeThickBarWidth, SetPharmacodeThickBarWidth);

            pharmacodeThinBarWidthProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19476), GetPharmacodeThinBarWidth, SetPharmacodeThinBarWidth);

            // Planet short-bar and tall-bar heights are separate doubles, so each is set on its
            // own.
            planetHeightShortBarProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19521), GetPlanetHeightShortBar, SetPlanetHeightShortBar);

            planetHeightTallBarProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19562), GetPlanetHeightTallBar, SetPlanetHeightTallBar);

            // The Postal 4-State options are a bool for adding start and stop characters, plus
            // doubles for bar spacing, tracker bar height and tracker bar width.
            postal4StateAddStartStopCharProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(19601), GetPostal4StateAddStartStopChar, SetPostal4StateAddStartStopChar);

            postal4StateBarsSpacingProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19658), GetPostal4StateBarsSpacing, SetPostal4StateBarsSpacing);

            postal4StateTrackerBarHeightProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19705), GetPostal4StateTrackerBarHeight, SetPostal4StateTrackerBarHeight);

            postal4StateTrackerBarWidthProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19762), GetPostal4StateTrackerBarWidth, SetPostal4StateTrackerBarWidth);

            // Postnet short-bar and tall-bar heights are separate doubles, like the Planet pair
            // above.
            postnetHeightShortBarProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19817), GetPostnetHeightShortBar, SetPostnetHeightShortBar);

            postnetHeightTallBarProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(19860), GetPostnetHeightTallBar, SetPostnetHeightTallBar);

            // The QR byte encoding name is free text. Encoding and error correction level are
            // enums, module size is a double and tilde processing is a bool.
            qrCodeByteEncodingNameProperty = new DesignerProperty<BarcodeProfessional, string>(StringLookup.Get(19901), GetQRCodeByteEncodingName, SetQRCodeByteEncodingName);

            qrCodeEncodingProperty = new DesignerProperty<BarcodeProfessional, QRCodeEncoding>(StringLookup.Get(19946), GetQRCodeEncoding, SetQRCodeEncoding);

            qrCodeErrorCorrectionLevelProperty = new DesignerProperty<BarcodeProfessional, QRCodeErrorCorrectionLevel>(StringLookup.Get(19975), GetQRCodeErrorCorrectionLevel, SetQRCodeErrorCorrectionLevel);

            qrCodeModuleSizeProperty = new DesignerProperty<BarcodeProfessional, double>(StringLookup.Get(20028), GetQRCodeModuleSize, SetQRCodeModuleSize);

            qrCodeProcessTildeProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(20061), GetQRCodeProcessTilde, SetQRCodeProcessTilde);

            // The QR version is picked from the vendor's QRCodeVersion enum.
            qrCodeVersionProperty = new DesignerProperty<BarcodeProfessional, QRCodeVersion>(StringLookup.Get(20098), GetQRCodeVersion, SetQRCodeVersion);

            // Segments per row is an int on BarcodeProfessional.
            segmentsPerRowProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(20125), GetSegmentsPerRow, SetSegmentsPerRow);

            // Telepen encoding and the USPS FIM pattern are enums, and the USPS horizontal bar
            // count is an int.
            telepenEncodingProperty = new DesignerProperty<BarcodeProfessional, TelepenEncoding>(StringLookup.Get(20154), GetTelepenEncoding, SetTelepenEncoding);

            uspsFimPatternProperty = new DesignerProperty<BarcodeProfessional, FIM>(StringLookup.Get(20185), GetUspsFimPattern, SetUspsFimPattern);

            uspsHorizontalBarsCountProperty = new DesignerProperty<BarcodeProfessional, int>(StringLookup.Get(20214), GetUspsHorizontalBarsCount, SetUspsHorizontalBarsCount);

            // Showing the checksum, the code text and the start and stop characters are three
            // independent bools on the vendor control.
            displayChecksumProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(20261), GetDisplayChecksum, SetDisplayChecksum);

            displayHumanReadableProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(20292), GetDisplayCode, SetDisplayCode);

            displayStartStopCharProperty = new DesignerProperty<BarcodeProfessional, bool>(StringLookup.Get(20333), GetDisplayStartStopChar, SetDisplayStartStopChar);

            // Font family, style and weight live on BarcodeProfessional, while font size and
            // scaled font size live on BarcodeUserControl, so the two kinds of accessors take
            // different parameter types.
            fontFamilyProperty = new DesignerProperty<BarcodeProfessional, FontFamily>(StringLookup.Get(5226), GetFontFamily, SetFontFamily);

            fontSizeProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2678), GetFontSize, SetFontSize);

            scaledFontSizeProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2478), GetScaledFontSize, SetScaledFontSize);

            // FontStyle and FontWeight are written with System.Windows because that namespace is
            // not imported here, only System.Windows.Media is.
            fontStyleProperty = new DesignerProperty<BarcodeProfessional, System.Windows.FontStyle>(StringLookup.Get(5247), GetFontStyle, SetFontStyle);

            fontWeightProperty = new DesignerProperty<BarcodeProfessional, System.Windows.FontWeight>(StringLookup.Get(5266), GetFontWeight, SetFontWeight);

            // The qualified name fixes this type to the Alignment in LandeVio.UI.Controls,
            // whatever like-named types the imported namespaces declare.
            humanReadableAlignmentProperty = new DesignerProperty<BarcodeUserControl, LandeVio.UI.Controls.Alignment>(StringLookup.Get(20374), GetAlignment, SetAlignment);

            // This brush entry is built on GetForeground and SetForeground, and it accepts any WPF
            // Brush.
            humanReadableColorProperty = new DesignerProperty<BarcodeProfessional, Brush>(StringLookup.Get(20419), GetForeground, SetForeground);

            // The human-readable offset is a double stored on BarcodeUserControl.
            humanReadableOffsetProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2790), GetHumanReadableOffset, SetHumanReadableOffset);

            // The symbology is read and written on BarcodeUserControl with the vendor's Symbology
            // enum.
            symbologyProperty = new DesignerProperty<BarcodeUserControl, Symbology>(StringLookup.Get(2554), GetSymbology, SetSymbology);

            // The quiet zone has four independent doubles on BarcodeUserControl, one per side, so
            // changing one side leaves the others unchanged.
            quietZoneLeftProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2829), GetQuietZoneLeft, SetQuietZoneLeft);

            quietZoneTopProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2856), GetQuietZoneTop, SetQuietZoneTop);

            quietZoneRightProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2881), GetQuietZoneRight, SetQuietZoneRight);

            quietZoneBottomProperty = new DesignerProperty<BarcodeUserControl, double>(StringLookup.Get(2910), GetQuietZoneBottom, SetQuietZoneBottom);
        }
    }
}
