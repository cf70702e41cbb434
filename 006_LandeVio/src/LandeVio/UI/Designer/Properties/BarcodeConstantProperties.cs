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
        private static readonly DesignerProperty<BarcodeUserControl, bool> conformToStandardProperty;
        /// <summary>
        /// antiAlias, displayLightMarginIndicator and maxiCodeProcessTilde are three separate bool
        /// definitions. Nothing here links them, so setting one leaves the other two as they were.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> antiAliasProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> extendedProperty;
        /// <summary>
        /// aztecCodeByteEncodingName, code, micrCharSpacing, dataMatrixByteEncoding and
        /// pdf417ByteEncodingName are all string definitions on the barcode. The compiler cannot
        /// tell them apart by type, so passing one where another is meant still compiles.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, string> aztecCodeByteEncodingNameProperty;
        /// <summary>
        /// The Aztec error correction is a plain int, so the type itself puts no limit on the
        /// range.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> aztecCodeErrorCorrectionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, AztecCodeFormat> aztecCodeFormatProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> aztecCodeModuleSizeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> aztecCodeProcessTildeProperty;
        /// <summary>
        /// The Aztec rune is a plain int, so the type itself puts no limit on the range. Any int,
        /// including negatives, can be passed in.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> aztecCodeRuneProperty;
        private static readonly DesignerProperty<BarcodeProfessional, BarcodeAlignment> barcodeAlignmentProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> addChecksumProperty;
        /// <summary>
        /// Brush is a reference type, so background and human-readable colour values may be null.
        /// The bar colour definition below uses the Color struct, which always holds a value.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.Brush> backgroundProperty;
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.Color> barColorProperty;
        /// <summary>
        /// Bar height is defined on the outer control, while barWidth and barRatio below are
        /// defined on the barcode. The two kinds of size are held on different objects.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, double> barHeightProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> barWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> barRatioProperty;
        private static readonly DesignerProperty<BarcodeUserControl, int> spaceCorrectionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> codeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> displayLightMarginIndicatorProperty;
        private static readonly DesignerProperty<BarcodeProfessional, BearerBarStyle> bearerBarStyleProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> bearerBarWidthProperty;
        /// <summary>
        /// Start and stop use the same CodabarStartStopChar value type. A call that swaps
        /// codabarStartChar and codabarStopChar still compiles, so the field name is the only
        /// guard.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, CodabarStartStopChar> codabarStartCharProperty;
        private static readonly DesignerProperty<BarcodeProfessional, CodabarStartStopChar> codabarStopCharProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Code128> code128CharSetProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Code16k> code16kModeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> useGuardBarsProperty;
        /// <summary>
        /// The guard bar height is a double on the barcode, while the bar height above is held on
        /// the control.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> guardBarHeightProperty;
        private static readonly DesignerProperty<BarcodeProfessional, DataMatrixEncoding> dataMatrixEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, DataMatrixFormat> dataMatrixFormatProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> dataMatrixByteEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> dataMatrixProcessTildeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> dataMatrixModuleSizeProperty;
        /// <summary>
        /// The Data Matrix symbol count and index here target the barcode. The pdf417MaxColumns and
        /// pdf417MaxRows definitions further down are int definitions on the control.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> dataMatrixSymbolCountProperty;
        private static readonly DesignerProperty<BarcodeProfessional, int> dataMatrixSymbolIndexProperty;
        /// <summary>
        /// The Data Matrix UID flag and the four UID code strings below are held on the outer
        /// control, not on the barcode.
        /// </summary>
        private static readonly DesignerProperty<BarcodeUserControl, bool> dataMatrixIsUidProperty;
        private static readonly DesignerProperty<BarcodeUserControl, string> dataMatrixUidCode01Property;
        private static readonly DesignerProperty<BarcodeUserControl, string> dataMatrixUidCode02Property;
        private static readonly DesignerProperty<BarcodeUserControl, string> dataMatrixUidCode03Property;
        private static readonly DesignerProperty<BarcodeUserControl, string> dataMatrixUidCode04Property;
        private static readonly DesignerProperty<BarcodeProfessional, Isbt128DataStructure> isbt128DataStructureProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MaxiCodeModes> maxiCodeModeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> maxiCodeProcessTildeProperty;
        /// <summary>
        /// The MaxiCode symbol count and index are plain ints with no enum to narrow them. Compare
        /// the QR and Micro QR versions, which use enum types. Even an enum-typed value can still
        /// receive any integer of its underlying type through a cast.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> maxiCodeSymbolCountProperty;
        private static readonly DesignerProperty<BarcodeProfessional, int> maxiCodeSymbolIndexProperty;
        /// <summary>
        /// The MICR character height is a double, while the character spacing and character widths
        /// are kept as strings.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> micrCharHeightProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> micrCharSpacingProperty;
        /// <summary>
        /// The MICR character widths are a string, like the character spacing above. They are two
        /// separate definitions on the barcode.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, string> micrCharWidthsProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MicroQRCodeVersion> microQrCodeVersionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MsiChecksum> msiChecksumProperty;
        private static readonly DesignerProperty<BarcodeProfessional, MicroPdf417Version> microPdf417VersionProperty;
        /// <summary>
        /// The PDF417 aspect ratio and byte encoding name live on the barcode, while the max
        /// columns and max rows below are ints on the control.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> pdf417AspectRatioProperty;
        private static readonly DesignerProperty<BarcodeProfessional, string> pdf417ByteEncodingNameProperty;
        private static readonly DesignerProperty<BarcodeUserControl, int> pdf417MaxColumnsProperty;
        private static readonly DesignerProperty<BarcodeUserControl, int> pdf417MaxRowsProperty;
        /// <summary>
        /// The PDF417 truncated flag is a bool on the barcode, separate from every checksum flag.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> pdf417TruncatedProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Pdf417ErrorCorrection> pdf417ErrorCorrectionProperty;
        private static readonly DesignerProperty<BarcodeProfessional, Pdf417CompactionType> pdf417CompressionProperty;
        /// <summary>
        /// The Pharmacode bar spacing and the thick and thin bar widths are separate doubles, so
        /// setting one leaves the others unchanged.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> pharmacodeBarsSpacingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> pharmacodeThickBarWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> pharmacodeThinBarWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> planetHeightShortBarProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> planetHeightTallBarProperty;
        /// <summary>
        /// postal4StateAddStartStopChar, addChecksum, displayChecksum and useGuardBars are four
        /// distinct bool definitions on the barcode. None of them is tied to another here.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> postal4StateAddStartStopCharProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> postal4StateBarsSpacingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> postal4StateTrackerBarHeightProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> postal4StateTrackerBarWidthProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> postnetHeightShortBarProperty;
        /// <summary>
        /// A height value specific to the tall bars. It is a double like the general barHeight, but
        /// it is a separate definition.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, double> postnetHeightTallBarProperty;
        /// <summary>
        /// QR settings follow: byte encoding name, encoding, error correction level, module size,
        /// tilde processing and version.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, string> qrCodeByteEncodingNameProperty;
        private static readonly DesignerProperty<BarcodeProfessional, QRCodeEncoding> qrCodeEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, QRCodeErrorCorrectionLevel> qrCodeErrorCorrectionLevelProperty;
        private static readonly DesignerProperty<BarcodeProfessional, double> qrCodeModuleSizeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> qrCodeProcessTildeProperty;
        private static readonly DesignerProperty<BarcodeProfessional, QRCodeVersion> qrCodeVersionProperty;
        /// <summary>
        /// Segments per row is a plain int, so the type gives no range.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> segmentsPerRowProperty;
        private static readonly DesignerProperty<BarcodeProfessional, TelepenEncoding> telepenEncodingProperty;
        private static readonly DesignerProperty<BarcodeProfessional, FIM> uspsFimPatternProperty;
        /// <summary>
        /// The USPS horizontal bar count is an int, unlike the double sizes around it.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, int> uspsHorizontalBarsCountProperty;
        private static readonly DesignerProperty<BarcodeProfessional, bool> displayChecksumProperty;
        /// <summary>
        /// displayHumanReadable is a bool, like displayChecksum and displayStartStopChar around
        /// it. They are separate definitions on the barcode.
        /// </summary>
        private static readonly DesignerProperty<BarcodeProfessional, bool> displayHumanReadableProperty;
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
        private static readonly DesignerProperty<BarcodeProfessional, System.Windows.Media.Brush> humanReadableColorProperty;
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
        /// The conform-to-standard pair works on the control, not the barcode. Pass
        /// barcodeControl, not barcode, when calling it.
        /// </summary>
        private static Func<BarcodeUserControl, bool> conformToStandardGetter;
        private static Action<BarcodeUserControl, bool> conformToStandardSetter;
        private static Func<BarcodeProfessional, bool> antiAliasGetter;
        private static Action<BarcodeProfessional, bool> antiAliasSetter;
        private static Func<BarcodeProfessional, bool> extendedGetter;
        private static Action<BarcodeProfessional, bool> extendedSetter;
        private static Func<BarcodeProfessional, string> aztecCodeByteEncodingNameGetter;
        private static Action<BarcodeProfessional, string> aztecCodeByteEncodingNameSetter;
        /// <summary>
        /// The Aztec error correction pair uses int.
        /// </summary>
        private static Func<BarcodeProfessional, int> aztecCodeErrorCorrectionGetter;
        private static Action<BarcodeProfessional, int> aztecCodeErrorCorrectionSetter;
        private static Func<BarcodeProfessional, AztecCodeFormat> aztecCodeFormatGetter;
        private static Action<BarcodeProfessional, AztecCodeFormat> aztecCodeFormatSetter;
        private static Func<BarcodeProfessional, double> aztecCodeModuleSizeGetter;
        private static Action<BarcodeProfessional, double> aztecCodeModuleSizeSetter;
        private static Func<BarcodeProfessional, bool> aztecCodeProcessTildeGetter;
        private static Action<BarcodeProfessional, bool> aztecCodeProcessTildeSetter;
        private static Func<BarcodeProfessional, int> aztecCodeRuneGetter;
        private static Action<BarcodeProfessional, int> aztecCodeRuneSetter;
        private static Func<BarcodeProfessional, BarcodeAlignment> barcodeAlignmentGetter;
        private static Action<BarcodeProfessional, BarcodeAlignment> barcodeAlignmentSetter;
        private static Func<BarcodeProfessional, bool> addChecksumGetter;
        private static Action<BarcodeProfessional, bool> addChecksumSetter;
        private static Func<BarcodeProfessional, System.Windows.Media.Brush> backgroundGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.Brush> backgroundSetter;
        /// <summary>
        /// The Color pair reads and writes a struct, so the getter always returns some value. The
        /// Brush pairs around it may return null.
        /// </summary>
        private static Func<BarcodeProfessional, System.Windows.Media.Color> barColorGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.Color> barColorSetter;
        /// <summary>
        /// Bar height accessors take the control, while the bar width and bar ratio accessors below
        /// take the barcode.
        /// </summary>
        private static Func<BarcodeUserControl, double> barHeightGetter;
        private static Action<BarcodeUserControl, double> barHeightSetter;
        private static Func<BarcodeProfessional, double> barWidthGetter;
        private static Action<BarcodeProfessional, double> barWidthSetter;
        private static Func<BarcodeProfessional, double> barRatioGetter;
        private static Action<BarcodeProfessional, double> barRatioSetter;
        private static Func<BarcodeUserControl, int> spaceCorrectionGetter;
        private static Action<BarcodeUserControl, int> spaceCorrectionSetter;
        private static Func<BarcodeProfessional, string> codeGetter;
        private static Action<BarcodeProfessional, string> codeSetter;
        private static Func<BarcodeProfessional, bool> displayLightMarginIndicatorGetter;
        private static Action<BarcodeProfessional, bool> displayLightMarginIndicatorSetter;
        private static Func<BarcodeProfessional, BearerBarStyle> bearerBarStyleGetter;
        private static Action<BarcodeProfessional, BearerBarStyle> bearerBarStyleSetter;
        private static Func<BarcodeProfessional, double> bearerBarWidthGetter;
        private static Action<BarcodeProfessional, double> bearerBarWidthSetter;
        /// <summary>
        /// Start and stop accessors share one signature. The compiler accepts either one in place
        /// of the other.
        /// </summary>
        private static Func<BarcodeProfessional, CodabarStartStopChar> codabarStartCharGetter;
        private static Action<BarcodeProfessional, CodabarStartStopChar> codabarStartCharSetter;
        private static Func<BarcodeProfessional, CodabarStartStopChar> codabarStopCharGetter;
        private static Action<BarcodeProfessional, CodabarStartStopChar> codabarStopCharSetter;
        private static Func<BarcodeProfessional, Code128> code128CharSetGetter;
        private static Action<BarcodeProfessional, Code128> code128CharSetSetter;
        private static Func<BarcodeProfessional, Code16k> code16kModeGetter;
        private static Action<BarcodeProfessional, Code16k> code16kModeSetter;
        private static Func<BarcodeProfessional, bool> useGuardBarsGetter;
        private static Action<BarcodeProfessional, bool> useGuardBarsSetter;
        /// <summary>
        /// The guard bar height pair takes the barcode.
        /// </summary>
        private static Func<BarcodeProfessional, double> guardBarHeightGetter;
        private static Action<BarcodeProfessional, double> guardBarHeightSetter;
        private static Func<BarcodeProfessional, DataMatrixEncoding> dataMatrixEncodingGetter;
        private static Action<BarcodeProfessional, DataMatrixEncoding> dataMatrixEncodingSetter;
        private static Func<BarcodeProfessional, DataMatrixFormat> dataMatrixFormatGetter;
        private static Action<BarcodeProfessional, DataMatrixFormat> dataMatrixFormatSetter;
        private static Func<BarcodeProfessional, string> dataMatrixByteEncodingGetter;
        private static Action<BarcodeProfessional, string> dataMatrixByteEncodingSetter;
        private static Func<BarcodeProfessional, bool> dataMatrixProcessTildeGetter;
        private static Action<BarcodeProfessional, bool> dataMatrixProcessTildeSetter;
        private static Func<BarcodeProfessional, double> dataMatrixModuleSizeGetter;
        private static Action<BarcodeProfessional, double> dataMatrixModuleSizeSetter;
        private static Func<BarcodeProfessional, int> dataMatrixSymbolCountGetter;
        private static Action<BarcodeProfessional, int> dataMatrixSymbolCountSetter;
        private static Func<BarcodeProfessional, int> dataMatrixSymbolIndexGetter;
        private static Action<BarcodeProfessional, int> dataMatrixSymbolIndexSetter;
        /// <summary>
        /// This pair and the following UID code pairs all take the control as their target.
        /// </summary>
        private static Func<BarcodeUserControl, bool> dataMatrixIsUidGetter;
        private static Action<BarcodeUserControl, bool> dataMatrixIsUidSetter;
        private static Func<BarcodeUserControl, string> dataMatrixUidCode01Getter;
        private static Action<BarcodeUserControl, string> dataMatrixUidCode01Setter;
        private static Func<BarcodeUserControl, string> dataMatrixUidCode02Getter;
        private static Action<BarcodeUserControl, string> dataMatrixUidCode02Setter;
        private static Func<BarcodeUserControl, string> dataMatrixUidCode03Getter;
        private static Action<BarcodeUserControl, string> dataMatrixUidCode03Setter;
        private static Func<BarcodeUserControl, string> dataMatrixUidCode04Getter;
        private static Action<BarcodeUserControl, string> dataMatrixUidCode04Setter;
        private static Func<BarcodeProfessional, Isbt128DataStructure> isbt128DataStructureGetter;
        private static Action<BarcodeProfessional, Isbt128DataStructure> isbt128DataStructureSetter;
        private static Func<BarcodeProfessional, MaxiCodeModes> maxiCodeModeGetter;
        private static Action<BarcodeProfessional, MaxiCodeModes> maxiCodeModeSetter;
        private static Func<BarcodeProfessional, bool> maxiCodeProcessTildeGetter;
        private static Action<BarcodeProfessional, bool> maxiCodeProcessTildeSetter;
        /// <summary>
        /// The symbol count and index accessors carry plain ints, so any value, including
        /// negatives, passes through.
        /// </summary>
        private static Func<BarcodeProfessional, int> maxiCodeSymbolCountGetter;
        private static Action<BarcodeProfessional, int> maxiCodeSymbolCountSetter;
        private static Func<BarcodeProfessional, int> maxiCodeSymbolIndexGetter;
        private static Action<BarcodeProfessional, int> maxiCodeSymbolIndexSetter;
        private static Func<BarcodeProfessional, double> micrCharHeightGetter;
        private static Action<BarcodeProfessional, double> micrCharHeightSetter;
        private static Func<BarcodeProfessional, string> micrCharSpacingGetter;
        private static Action<BarcodeProfessional, string> micrCharSpacingSetter;
        private static Func<BarcodeProfessional, string> micrCharWidthsGetter;
        private static Action<BarcodeProfessional, string> micrCharWidthsSetter;
        private static Func<BarcodeProfessional, MicroQRCodeVersion> microQrCodeVersionGetter;
        private static Action<BarcodeProfessional, MicroQRCodeVersion> microQrCodeVersionSetter;
        private static Func<BarcodeProfessional, MsiChecksum> msiChecksumGetter;
        private static Action<BarcodeProfessional, MsiChecksum> msiChecksumSetter;
        private static Func<BarcodeProfessional, MicroPdf417Version> microPdf417VersionGetter;
        private static Action<BarcodeProfessional, MicroPdf417Version> microPdf417VersionSetter;
        /// <summary>
        /// The aspect ratio pair works on the barcode, and the max columns and max rows pairs
        /// below take the control. They act on different objects.
        /// </summary>
        private static Func<BarcodeProfessional, double> pdf417AspectRatioGetter;
        private static Action<BarcodeProfessional, double> pdf417AspectRatioSetter;
        private static Func<BarcodeProfessional, string> pdf417ByteEncodingNameGetter;
        private static Action<BarcodeProfessional, string> pdf417ByteEncodingNameSetter;
        private static Func<BarcodeUserControl, int> pdf417MaxColumnsGetter;
        private static Action<BarcodeUserControl, int> pdf417MaxColumnsSetter;
        private static Func<BarcodeUserControl, int> pdf417MaxRowsGetter;
        private static Action<BarcodeUserControl, int> pdf417MaxRowsSetter;
        private static Func<BarcodeProfessional, bool> pdf417TruncatedGetter;
        private static Action<BarcodeProfessional, bool> pdf417TruncatedSetter;
        private static Func<BarcodeProfessional, Pdf417ErrorCorrection> pdf417ErrorCorrectionGetter;
        private static Action<BarcodeProfessional, Pdf417ErrorCorrection> pdf417ErrorCorrectionSetter;
        private static Func<BarcodeProfessional, Pdf417CompactionType> pdf417CompressionGetter;
        private static Action<BarcodeProfessional, Pdf417CompactionType> pdf417CompressionSetter;
        private static Func<BarcodeProfessional, double> pharmacodeBarsSpacingGetter;
        private static Action<BarcodeProfessional, double> pharmacodeBarsSpacingSetter;
        private static Func<BarcodeProfessional, double> pharmacodeThickBarWidthGetter;
        private static Action<BarcodeProfessional, double> pharmacodeThickBarWidthSetter;
        /// <summary>
        /// The thin bar width and Planet bar height pairs are independent, so each is read and
        /// written on its own.
        /// </summary>
        private static Func<BarcodeProfessional, double> pharmacodeThinBarWidthGetter;
        private static Action<BarcodeProfessional, double> pharmacodeThinBarWidthSetter;
        private static Func<BarcodeProfessional, double> planetHeightShortBarGetter;
        private static Action<BarcodeProfessional, double> planetHeightShortBarSetter;
        private static Func<BarcodeProfessional, double> planetHeightTallBarGetter;
        private static Action<BarcodeProfessional, double> planetHeightTallBarSetter;
        private static Func<BarcodeProfessional, bool> postal4StateAddStartStopCharGetter;
        private static Action<BarcodeProfessional, bool> postal4StateAddStartStopCharSetter;
        private static Func<BarcodeProfessional, double> postal4StateBarsSpacingGetter;
        private static Action<BarcodeProfessional, double> postal4StateBarsSpacingSetter;
        private static Func<BarcodeProfessional, double> postal4StateTrackerBarHeightGetter;
        private static Action<BarcodeProfessional, double> postal4StateTrackerBarHeightSetter;
        private static Func<BarcodeProfessional, double> postal4StateTrackerBarWidthGetter;
        private static Action<BarcodeProfessional, double> postal4StateTrackerBarWidthSetter;
        private static Func<BarcodeProfessional, double> postnetHeightShortBarGetter;
        private static Action<BarcodeProfessional, double> postnetHeightShortBarSetter;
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
        private static Func<BarcodeProfessional, bool> qrCodeProcessTildeGetter;
        private static Action<BarcodeProfessional, bool> qrCodeProcessTildeSetter;
        private static Func<BarcodeProfessional, QRCodeVersion> qrVersionGetter;
        private static Action<BarcodeProfessional, QRCodeVersion> qrVersionSetter;
        /// <summary>
        /// The segments-per-row accessor carries a plain int with no range enforced by its type.
        /// </summary>
        private static Func<BarcodeProfessional, int> segmentsPerRowGetter;
        private static Action<BarcodeProfessional, int> segmentsPerRowSetter;
        private static Func<BarcodeProfessional, TelepenEncoding> telepenEncodingGetter;
        private static Action<BarcodeProfessional, TelepenEncoding> telepenEncodingSetter;
        private static Func<BarcodeProfessional, FIM> uspsFimPatternGetter;
        private static Action<BarcodeProfessional, FIM> uspsFimPatternSetter;
        /// <summary>
        /// The USPS horizontal bar count accessors carry int.
        /// </summary>
        private static Func<BarcodeProfessional, int> uspsHorizontalBarsCountGetter;
        private static Action<BarcodeProfessional, int> uspsHorizontalBarsCountSetter;
        /// <summary>
        /// invert is a bool pair on the barcode, separate from every visibility flag above.
        /// </summary>
        private static Func<BarcodeProfessional, bool> invertGetter;
        private static Action<BarcodeProfessional, bool> invertSetter;
        private static Func<BarcodeProfessional, bool> displayHumanReadableGetter;
        private static Action<BarcodeProfessional, bool> displayHumanReadableSetter;
        /// <summary>
        /// The italic pair is a bool, while the fontStyle pair below carries a FontStyle. Both act
        /// on the barcode independently.
        /// </summary>
        private static Func<BarcodeProfessional, bool> italicGetter;
        private static Action<BarcodeProfessional, bool> italicSetter;
        private static Func<BarcodeProfessional, System.Windows.Media.FontFamily> fontFamilyGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.FontFamily> fontFamilySetter;
        /// <summary>
        /// The height pair acts on the control, as a double.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlHeightGetter;
        private static Action<BarcodeUserControl, double> userControlHeightSetter;
        /// <summary>
        /// The margin pair acts on the control.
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
        private static Func<BarcodeProfessional, System.Windows.Media.Brush> humanReadableColorGetter;
        private static Action<BarcodeProfessional, System.Windows.Media.Brush> humanReadableColorSetter;
        /// <summary>
        /// The scale pair takes the control as its target.
        /// </summary>
        private static Func<BarcodeUserControl, double> userControlScaleGetter;
        private static Action<BarcodeUserControl, double> userControlScaleSetter;
        private static Func<BarcodeUserControl, Symbology> symbologyGetter;
        private static Action<BarcodeUserControl, Symbology> symbologySetter;
        /// <summary>
        /// The dpi pair takes the control and carries a double.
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
