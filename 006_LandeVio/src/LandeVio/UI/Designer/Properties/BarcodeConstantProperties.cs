/*
 * Holds the state behind the barcode property panel: two instance fields for the objects being
 * edited and, for each editable setting, a static definition plus a static read delegate and write
 * delegate. Each definition and delegate is typed by its target, either the Neodynamic
 * BarcodeProfessional or the BarcodeUserControl, and by the value it carries. A setting can
 * therefore only be read from or written to an object of the matching type. The delegates take
 * that target as their first argument, so one static set serves every instance of this class, and
 * the instance fields supply the objects they act on.
 */
using System;
using Neodynamic.WPF;
using LandeVio.UI.Controls;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public partial class BarcodeConstantProperties : RectangleProperties
    {
        /// <summary>
        /// The outer control being edited. Its type matches the first type argument of every
        /// BarcodeUserControl definition and delegate below, so it is the object those can act on.
        /// </summary>
        private BarcodeUserControl barcodeControl;
        /// <summary>
        /// The barcode object being edited. Its type matches the first type argument of every
        /// BarcodeProfessional definition and delegate below. The two fields are separate, so a
        /// setting written through one target does not by itself appear on the other.
        /// </summary>
        private BarcodeProfessional barcode;

        #region PropertyDefinitions

        /// <summary>
        /// Each DesignerProperty pairs a target type with a value type. BarcodeProfessional means
        /// the value lives on the barcode, and BarcodeUserControl means it lives on the outer
        /// control. Being static readonly, each can only be assigned while the type is initialised,
        /// and every panel instance then shares that one object. The Stretch type is written with
        /// its full namespace so the reference cannot become ambiguous with a same-named type
        /// elsewhere.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, Neodynamic.WPF.Stretch> stretchProperty;
        private static readonly DesignerProperty<BarcodeUserControl, bool> userControlEnabledProperty;
        /// <summary>
        /// showHumanReadableText, showText and hideText are three separate bool definitions.
        /// Nothing here links them, so setting one leaves the other two as they were.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> showHumanReadableTextProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> checksumEnabledProperty;
        /// <summary>
        /// data, text, value, dataMatrixText and labelText are all string definitions on the
        /// barcode. The compiler cannot tell them apart by type, so passing one where another is
        /// meant still compiles.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, string> dataProperty;
        /// <summary>
        /// The barcode keeps dpi as an int, while the control's dpi delegate pair further down uses
        /// double. Moving a value from the control to the barcode needs an explicit cast, which
        /// truncates toward zero: 299.9 becomes 299.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> dpiProperty;
        private static readonly DesignerProperty<BarcodeProfessional, AztecCodeFormat> aztecFormatProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> moduleWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> readerInitProperty;
        /// <summary>
        /// Rotation is a plain int, so the type itself puts no limit on the range. Any int,
        /// including negatives, can be passed in.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> rotationProperty;
        private static readonly DesignerProperty<BarcodeProfessional, BarcodeAlignment> alignmentProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> borderVisibleProperty;
        /// <summary>
        /// Brush is a reference type, so foreground and background values may be null. The color
        /// definition below uses the Color struct, which always holds a value.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.Brush> foregroundProperty;
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.Color> colorProperty;
        /// <summary>
        /// Width is defined on the outer control, while barWidth and barHeight below are defined on
        /// the barcode. The two kinds of size are held on different objects.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, double> userControlWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> barWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> barHeightProperty;
        private static readonly DesignerProperty<BarcodeUserControl, int> userControlIndexProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> textProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> showTextProperty;
        private static readonly DesignerProperty<BarcodeProfessional, BearerBarStyle> bearerBarStyleProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> narrowBarWidthProperty;
        /// <summary>
        /// Start and stop use the same CodabarStartStopChar value type. A call that swaps
        /// codabarStart and codabarStop still compiles, so the field name is the only guard.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, CodabarStartStopChar> codabarStartProperty;
        private static readonly DesignerProperty<BarcodeProfessional, CodabarStartStopChar> codabarStopProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Code128> code128Property;
        private static readonly DesignerProperty<BarcodeProfessional, Code16k> code16kProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> checkDigitProperty;
        /// <summary>
        /// This single quiet zone value lives on the barcode. The four per-side quiet zone
        /// definitions near the end target the control instead, so they are kept apart from this
        /// one.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> quietZoneProperty;
        private static readonly DesignerProperty<BarcodeProfessional, DataMatrixEncoding> dataMatrixEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, DataMatrixFormat> dataMatrixFormatProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> dataMatrixTextProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> autoSizeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> magnificationProperty;
        /// <summary>
        /// columns and rows here target the barcode. The userControlRows and userControlColumns
        /// definitions further down are further int definitions on the control.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> columnsProperty;
        private static readonly DesignerProperty<BarcodeProfessional, int> rowsProperty;
        /// <summary>
        /// Visibility and the four text strings below are held on the outer control, not on the
        /// barcode.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, bool> userControlVisibleProperty;
        private static readonly DesignerProperty<BarcodeUserControl, string> userControlTextProperty;
        private static readonly DesignerProperty<BarcodeUserControl, string> userControlSecondaryTextProperty;
        private static readonly DesignerProperty<BarcodeUserControl, string> userControlTertiaryTextProperty;
        private static readonly DesignerProperty<BarcodeUserControl, string> userControlLabelProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Isbt128DataStructure> isbtDataStructureProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MaxiCodeModes> maxiCodeModeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> hideTextProperty;
        /// <summary>
        /// version and errorLevel are plain ints with no enum to narrow them. Compare the QR and
        /// Micro QR versions, which use enum types. Even an enum-typed value can still receive any
        /// integer of its underlying type through a cast.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> versionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, int> errorLevelProperty;
        /// <summary>
        /// The barcode has its own height definition, while height delegates also exist for the
        /// control further down. The two are kept on different objects.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> heightProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> valueProperty;
        /// <summary>
        /// fontName is kept as a string here, and fontFamily below uses the WPF FontFamily type.
        /// They are two separate definitions on the barcode.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, string> fontNameProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MicroQRCodeVersion> microQrVersionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MsiChecksum> msiChecksumProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MicroPdf417Version> microPdf417VersionProperty;
        /// <summary>
        /// The overall margin and the four side margins below are five independent double
        /// definitions. Changing one does not change the others through anything in this class.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> marginProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> labelTextProperty;
        private static readonly DesignerProperty<BarcodeUserControl, int> userControlRowsProperty;
        private static readonly DesignerProperty<BarcodeUserControl, int> userControlColumnsProperty;
        /// <summary>
        /// The gs1 flag is a bool on the barcode, separate from every checksum and check-digit
        /// flag.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> gs1Property;
        private static readonly DesignerProperty<BarcodeProfessional, Pdf417ErrorCorrection> pdf417ErrorCorrectionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Pdf417CompactionType> pdf417CompactionProperty;
        /// <summary>
        /// xDimension and yDimension are separate doubles, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> xDimensionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> yDimensionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> leftMarginProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> rightMarginProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> topMarginProperty;
        /// <summary>
        /// checkSumVisible, checksumEnabled, displayChecksum and checkDigit are four distinct bool
        /// definitions on the barcode. None of them is tied to another here.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> checkSumVisibleProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> bottomMarginProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> thicknessProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> ratioProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> gapProperty;
        /// <summary>
        /// A height value specific to the tall bars. It is a double like the general barHeight, but
        /// it is a separate definition.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> postnetHeightTallBarProperty;
        /// <summary>
        /// QR settings follow: byte encoding name, encoding, error correction level, module size,
        /// automatic version, version and mask. The delegate names further down do not all repeat
        /// these names, so a definition cannot be paired with its accessors by name alone.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, string> qrCodeByteEncodingNameProperty;
        private static readonly DesignerProperty<BarcodeProfessional, QRCodeEncoding> qrCodeEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, QRCodeErrorCorrectionLevel> qrCodeErrorCorrectionLevelProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> qrCodeModuleSizeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> qrAutoVersionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, QRCodeVersion> qrCodeVersionProperty;
        /// <summary>
        /// The QR mask is a plain int, so the type gives no range.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> qrMaskProperty;
        private static readonly DesignerProperty<BarcodeProfessional, TelepenEncoding> telepenEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, FIM> fimProperty;
        /// <summary>
        /// Row height is an int, unlike the double sizes around it. A fractional value must be cast
        /// before it is stored here, and the cast truncates toward zero.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> rowHeightProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> displayChecksumProperty;
        /// <summary>
        /// bold is a bool, while fontWeight below carries a full FontWeight. They are separate
        /// definitions on the barcode.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> boldProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> displayStartStopCharProperty;
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.FontFamily> fontFamilyProperty;
        /// <summary>
        /// fontSize and scaledFontSize are both doubles on the control. Because they share a type,
        /// passing one where the other is meant still compiles.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, double> fontSizeProperty;
        private static readonly DesignerProperty<BarcodeUserControl, double> scaledFontSizeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.FontStyle> fontStyleProperty;
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.FontWeight> fontWeightProperty;
        /// <summary>
        /// Alignment is written in full with the LandeVio namespace. This keeps the reference from
        /// becoming ambiguous with a type of that name from the other imported namespace. The
        /// barcode's own alignment above uses a different type, BarcodeAlignment.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, LandeVio.UI.Controls.Alignment> humanReadableAlignmentProperty;
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.Brush> backgroundProperty;
        private static readonly DesignerProperty<BarcodeUserControl, double> humanReadableOffsetProperty;
        /// <summary>
        /// Symbology is defined on the outer control, not on the barcode. Reads and writes of it
        /// therefore take the control as their target.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, Symbology> symbologyProperty;
        /// <summary>
        /// The four per-side quiet zones are separate doubles on the control. Each side has to be
        /// set on its own.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, double> quietZoneLeftProperty;
        private static readonly DesignerProperty<BarcodeUserControl, double> quietZoneTopProperty;
        private static readonly DesignerProperty<BarcodeUserControl, double> quietZoneRightProperty;
        private static readonly DesignerProperty<BarcodeUserControl, double> quietZoneBottomProperty;

        #endregion

        /// <summary>
        /// Each Func reads a value from the target passed to it, and each Action writes a value to
        /// it. These fields are static but not readonly, so they can be reassigned at any time, and
        /// a new delegate then takes effect for every instance. A field that has not been assigned
        /// stays null, and invoking it throws NullReferenceException.
        /// </summary>
        private static Func<BarcodeProfessional, Neodynamic.WPF.Stretch> stretchGetter;
        private static Action<BarcodeProfessional, Neodynamic.WPF.Stretch> stretchSetter;
        /// <summary>
        /// The enabled pair works on the control, not the barcode. Pass barcodeControl, not
        /// barcode, when calling it.
        /// </summary>
        private static Func<BarcodeUserControl, bool> userControlEnabledGetter;
        private static Action<BarcodeUserControl, bool> userControlEnabledSetter;
        private static Func<BarcodeProfessional, bool> showHumanReadableTextGetter;
        private static Action<BarcodeProfessional, bool> showHumanReadableTextSetter;
        private static Func<BarcodeProfessional, bool> checksumEnabledGetter;
        private static Action<BarcodeProfessional, bool> checksumEnabledSetter;
        private static Func<BarcodeProfessional, string> dataGetter;
        private static Action<BarcodeProfessional, string> dataSetter;
        /// <summary>
        /// The barcode-side dpi pair uses int. Compare the control-side dpi pair further down,
        /// which uses double.
        /// </summary>
        private static Func<BarcodeProfessional, int> dpiGetter;
        private static Action<BarcodeProfessional, int> dpiSetter;
        private static Func<BarcodeProfessional, AztecCodeFormat> aztecFormatGetter;
        private static Action<BarcodeProfessional, AztecCodeFormat> aztecFormatSetter;
        private static Func<BarcodeProfessional, double> moduleWidthGetter;
        private static Action<BarcodeProfessional, double> moduleWidthSetter;
        private static Func<BarcodeProfessional, bool> readerInitGetter;
        private static Action<BarcodeProfessional, bool> readerInitSetter;
        private static Func<BarcodeProfessional, int> rotationGetter;
        private static Action<BarcodeProfessional, int> rotationSetter;
        private static Func<BarcodeProfessional, BarcodeAlignment> alignmentGetter;
        private static Action<BarcodeProfessional, BarcodeAlignment> alignmentSetter;
        private static Func<BarcodeProfessional, bool> borderVisibleGetter;
        private static Action<BarcodeProfessional, bool> borderVisibleSetter;
        private static Func<BarcodeProfessional, System.Windows.Media.Brush> foregroundGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.Brush> foregroundSetter;
        /// <summary>
        /// The Color pair reads and writes a struct, so the getter always returns some value. The
        /// Brush pairs around it may return null.
        /// </summary>
        private static Func<BarcodeProfessional, System.Windows.Media.Color> colorGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.Color> colorSetter;
        /// <summary>
        /// Width accessors take the control, while the bar width and bar height accessors below
        /// take the barcode.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlWidthGetter;
        private static Action<BarcodeUserControl, double> userControlWidthSetter;
        private static Func<BarcodeProfessional, double> barWidthGetter;
        private static Action<BarcodeProfessional, double> barWidthSetter;
        private static Func<BarcodeProfessional, double> barHeightGetter;
        private static Action<BarcodeProfessional, double> barHeightSetter;
        private static Func<BarcodeUserControl, int> userControlIndexGetter;
        private static Action<BarcodeUserControl, int> userControlIndexSetter;
        private static Func<BarcodeProfessional, string> textGetter;
        private static Action<BarcodeProfessional, string> textSetter;
        private static Func<BarcodeProfessional, bool> showTextGetter;
        private static Action<BarcodeProfessional, bool> showTextSetter;
        private static Func<BarcodeProfessional, BearerBarStyle> bearerBarStyleGetter;
        private static Action<BarcodeProfessional, BearerBarStyle> bearerBarStyleSetter;
        private static Func<BarcodeProfessional, double> narrowBarWidthGetter;
        private static Action<BarcodeProfessional, double> narrowBarWidthSetter;
        /// <summary>
        /// Start and stop accessors share one signature. The compiler accepts either one in place
        /// of the other.
        /// </summary>
        private static Func<BarcodeProfessional, CodabarStartStopChar> codabarStartGetter;
        private static Action<BarcodeProfessional, CodabarStartStopChar> codabarStartSetter;
        private static Func<BarcodeProfessional, CodabarStartStopChar> codabarStopGetter;
        private static Action<BarcodeProfessional, CodabarStartStopChar> codabarStopSetter;
        private static Func<BarcodeProfessional, Code128> code128Getter;
        private static Action<BarcodeProfessional, Code128> code128Setter;
        private static Func<BarcodeProfessional, Code16k> code16kGetter;
        private static Action<BarcodeProfessional, Code16k> code16kSetter;
        private static Func<BarcodeProfessional, bool> checkDigitGetter;
        private static Action<BarcodeProfessional, bool> checkDigitSetter;
        /// <summary>
        /// The barcode-level quiet zone pair is separate from the four per-side quiet zone
        /// definitions on the control.
        /// </summary>
        private static Func<BarcodeProfessional, double> quietZoneGetter;
        private static Action<BarcodeProfessional, double> quietZoneSetter;
        private static Func<BarcodeProfessional, DataMatrixEncoding> dataMatrixEncodingGetter;
        private static Action<BarcodeProfessional, DataMatrixEncoding> dataMatrixEncodingSetter;
        private static Func<BarcodeProfessional, DataMatrixFormat> dataMatrixFormatGetter;
        private static Action<BarcodeProfessional, DataMatrixFormat> dataMatrixFormatSetter;
        private static Func<BarcodeProfessional, string> dataMatrixTextGetter;
        private static Action<BarcodeProfessional, string> dataMatrixTextSetter;
        private static Func<BarcodeProfessional, bool> autoSizeGetter;
        private static Action<BarcodeProfessional, bool> autoSizeSetter;
        private static Func<BarcodeProfessional, double> magnificationGetter;
        private static Action<BarcodeProfessional, double> magnificationSetter;
        private static Func<BarcodeProfessional, int> columnsGetter;
        private static Action<BarcodeProfessional, int> columnsSetter;
        private static Func<BarcodeProfessional, int> rowsGetter;
        private static Action<BarcodeProfessional, int> rowsSetter;
        /// <summary>
        /// This pair and the following text and label pairs all take the control as their target.
        /// </summary>
        private static Func<BarcodeUserControl, bool> userControlVisibleGetter;
        private static Action<BarcodeUserControl, bool> userControlVisibleSetter;
        private static Func<BarcodeUserControl, string> userControlTextGetter;
        private static Action<BarcodeUserControl, string> userControlTextSetter;
        private static Func<BarcodeUserControl, string> userControlSecondaryTextGetter;
        private static Action<BarcodeUserControl, string> userControlSecondaryTextSetter;
        private static Func<BarcodeUserControl, string> userControlTertiaryTextGetter;
        private static Action<BarcodeUserControl, string> userControlTertiaryTextSetter;
        private static Func<BarcodeUserControl, string> userControlLabelGetter;
        private static Action<BarcodeUserControl, string> userControlLabelSetter;
        private static Func<BarcodeProfessional, Isbt128DataStructure> isbtDataStructureGetter;
        private static Action<BarcodeProfessional, Isbt128DataStructure> isbtDataStructureSetter;
        private static Func<BarcodeProfessional, MaxiCodeModes> maxiCodeModeGetter;
        private static Action<BarcodeProfessional, MaxiCodeModes> maxiCodeModeSetter;
        private static Func<BarcodeProfessional, bool> hideTextGetter;
        private static Action<BarcodeProfessional, bool> hideTextSetter;
        /// <summary>
        /// The version and error level accessors carry plain ints, so any value, including
        /// negatives, passes through.
        /// </summary>
        private static Func<BarcodeProfessional, int> versionGetter;
        private static Action<BarcodeProfessional, int> versionSetter;
        private static Func<BarcodeProfessional, int> errorLevelGetter;
        private static Action<BarcodeProfessional, int> errorLevelSetter;
        private static Func<BarcodeProfessional, double> heightGetter;
        private static Action<BarcodeProfessional, double> heightSetter;
        private static Func<BarcodeProfessional, string> valueGetter;
        private static Action<BarcodeProfessional, string> valueSetter;
        private static Func<BarcodeProfessional, string> fontNameGetter;
        private static Action<BarcodeProfessional, string> fontNameSetter;
        private static Func<BarcodeProfessional, MicroQRCodeVersion> microQrVersionGetter;
        private static Action<BarcodeProfessional, MicroQRCodeVersion> microQrVersionSetter;
        private static Func<BarcodeProfessional, MsiChecksum> msiChecksumGetter;
        private static Action<BarcodeProfessional, MsiChecksum> msiChecksumSetter;
        private static Func<BarcodeProfessional, MicroPdf417Version> microPdf417VersionGetter;
        private static Action<BarcodeProfessional, MicroPdf417Version> microPdf417VersionSetter;
        /// <summary>
        /// The overall margin pair works on the barcode, and a further margin pair on the control
        /// follows later. They act on different objects.
        /// </summary>
        private static Func<BarcodeProfessional, double> marginGetter;
        private static Action<BarcodeProfessional, double> marginSetter;
        private static Func<BarcodeProfessional, string> labelTextGetter;
        private static Action<BarcodeProfessional, string> labelTextSetter;
        private static Func<BarcodeUserControl, int> userControlRowsGetter;
        private static Action<BarcodeUserControl, int> userControlRowsSetter;
        private static Func<BarcodeUserControl, int> userControlColumnsGetter;
        private static Action<BarcodeUserControl, int> userControlColumnsSetter;
        private static Func<BarcodeProfessional, bool> gs1Getter;
        private static Action<BarcodeProfessional, bool> gs1Setter;
        private static Func<BarcodeProfessional, Pdf417ErrorCorrection> pdf417ErrorCorrectionGetter;
        private static Action<BarcodeProfessional, Pdf417ErrorCorrection> pdf417ErrorCorrectionSetter;
        private static Func<BarcodeProfessional, Pdf417CompactionType> pdf417CompactionGetter;
        private static Action<BarcodeProfessional, Pdf417CompactionType> pdf417CompactionSetter;
        private static Func<BarcodeProfessional, double> xDimensionGetter;
        private static Action<BarcodeProfessional, double> xDimensionSetter;
        private static Func<BarcodeProfessional, double> yDimensionGetter;
        private static Action<BarcodeProfessional, double> yDimensionSetter;
        /// <summary>
        /// The four side margin pairs are independent, so each side is read and written on its own.
        /// </summary>
        private static Func<BarcodeProfessional, double> leftMarginGetter;
        private static Action<BarcodeProfessional, double> leftMarginSetter;
        private static Func<BarcodeProfessional, double> rightMarginGetter;
        private static Action<BarcodeProfessional, double> rightMarginSetter;
        private static Func<BarcodeProfessional, double> topMarginGetter;
        private static Action<BarcodeProfessional, double> topMarginSetter;
        private static Func<BarcodeProfessional, bool> checkSumVisibleGetter;
        private static Action<BarcodeProfessional, bool> checkSumVisibleSetter;
        private static Func<BarcodeProfessional, double> bottomMarginGetter;
        private static Action<BarcodeProfessional, double> bottomMarginSetter;
        private static Func<BarcodeProfessional, double> thicknessGetter;
        private static Action<BarcodeProfessional, double> thicknessSetter;
        private static Func<BarcodeProfessional, double> ratioGetter;
        private static Action<BarcodeProfessional, double> ratioSetter;
        private static Func<BarcodeProfessional, double> gapGetter;
        private static Action<BarcodeProfessional, double> gapSetter;
        /// <summary>
        /// A spacing pair on the barcode. A second spacing pair further down takes the control, so
        /// the target type is what tells them apart.
        /// </summary>
        private static Func<BarcodeProfessional, double> spacingGetter;
        private static Action<BarcodeProfessional, double> spacingSetter;
        /// <summary>
        /// These QR accessors use shorter names than the QR definitions above. Rely on the target
        /// and value types when matching them, not the names.
        /// </summary>
        private static Func<BarcodeProfessional, string> qrTextGetter;
        private static Action<BarcodeProfessional, string> qrTextSetter;
        private static Func<BarcodeProfessional, QRCodeEncoding> qrEncodingGetter;
        private static Action<BarcodeProfessional, QRCodeEncoding> qrEncodingSetter;
        private static Func<BarcodeProfessional, QRCodeErrorCorrectionLevel> qrErrorLevelGetter;
        private static Action<BarcodeProfessional, QRCodeErrorCorrectionLevel> qrErrorLevelSetter;
        /// <summary>
        /// This double QR pair is named qrScale, while no definition above uses that name. Treat
        /// its meaning as defined by whatever assigns it.
        /// </summary>
        private static Func<BarcodeProfessional, double> qrScaleGetter;
        private static Action<BarcodeProfessional, double> qrScaleSetter;
        private static Func<BarcodeProfessional, bool> qrAutoVersionGetter;
        private static Action<BarcodeProfessional, bool> qrAutoVersionSetter;
        private static Func<BarcodeProfessional, QRCodeVersion> qrVersionGetter;
        private static Action<BarcodeProfessional, QRCodeVersion> qrVersionSetter;
        /// <summary>
        /// The mask accessor carries a plain int with no range enforced by its type.
        /// </summary>
        private static Func<BarcodeProfessional, int> qrMaskGetter;
        private static Action<BarcodeProfessional, int> qrMaskSetter;
        private static Func<BarcodeProfessional, TelepenEncoding> telepenEncodingGetter;
        private static Action<BarcodeProfessional, TelepenEncoding> telepenEncodingSetter;
        private static Func<BarcodeProfessional, FIM> fimGetter;
        private static Action<BarcodeProfessional, FIM> fimSetter;
        /// <summary>
        /// The row height accessors carry int, so fractional heights cannot be passed without a
        /// cast.
        /// </summary>
        private static Func<BarcodeProfessional, int> rowHeightGetter;
        private static Action<BarcodeProfessional, int> rowHeightSetter;
        /// <summary>
        /// invert is a bool pair on the barcode, separate from every visibility flag above.
        /// </summary>
        private static Func<BarcodeProfessional, bool> invertGetter;
        private static Action<BarcodeProfessional, bool> invertSetter;
        private static Func<BarcodeProfessional, bool> boldGetter;
        private static Action<BarcodeProfessional, bool> boldSetter;
        /// <summary>
        /// The italic pair is a bool, while the fontStyle pair below carries a FontStyle. Both act
        /// on the barcode independently.
        /// </summary>
        private static Func<BarcodeProfessional, bool> italicGetter;
        private static Action<BarcodeProfessional, bool> italicSetter;
        private static Func<BarcodeProfessional, System.Windows.Media.FontFamily> fontFamilyGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.FontFamily> fontFamilySetter;
        /// <summary>
        /// The height pair acts on the control, as a double, separately from the barcode's own
        /// height definition.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlHeightGetter;
        private static Action<BarcodeUserControl, double> userControlHeightSetter;
        /// <summary>
        /// The control-side margin pair is separate from the barcode's margin pair above.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlMarginGetter;
        private static Action<BarcodeUserControl, double> userControlMarginSetter;
        private static Func<BarcodeProfessional, System.Windows.FontStyle> fontStyleGetter;
        private static Action<BarcodeProfessional, System.Windows.FontStyle> fontStyleSetter;
        private static Func<BarcodeProfessional, System.Windows.FontWeight> fontWeightGetter;
        private static Action<BarcodeProfessional, System.Windows.FontWeight> fontWeightSetter;
        /// <summary>
        /// The alignment pair on the control uses the fully qualified LandeVio Alignment type,
        /// matching the humanReadableAlignment definition.
        /// </summary>
        private static Func<BarcodeUserControl, LandeVio.UI.Controls.Alignment> userControlAlignmentGetter;
        private static Action<BarcodeUserControl, LandeVio.UI.Controls.Alignment> userControlAlignmentSetter;
        private static Func<BarcodeProfessional, System.Windows.Media.Brush> backgroundGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.Brush> backgroundSetter;
        /// <summary>
        /// The scale pair takes the control as its target.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlScaleGetter;
        private static Action<BarcodeUserControl, double> userControlScaleSetter;
        private static Func<BarcodeUserControl, Symbology> symbologyGetter;
        private static Action<BarcodeUserControl, Symbology> symbologySetter;
        /// <summary>
        /// The control-side dpi pair carries double, while the barcode-side pair carries int. A
        /// value of 300.7 read here and cast for the barcode becomes 300.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlDpiGetter;
        private static Action<BarcodeUserControl, double> userControlDpiSetter;
        /// <summary>
        /// The padding, spacing and offset pairs that follow all act on the control. The spacing
        /// pair has a twin on the barcode.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlPaddingGetter;
        private static Action<BarcodeUserControl, double> userControlPaddingSetter;
        private static Func<BarcodeUserControl, double> userControlSpacingGetter;
        private static Action<BarcodeUserControl, double> userControlSpacingSetter;
        /// <summary>
        /// The offset pair takes the control and carries a double.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlOffsetGetter;
        private static Action<BarcodeUserControl, double> userControlOffsetSetter;
    }
}
