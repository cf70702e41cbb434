/*
 * Declares one static class of string constants that serve as keys for category headings, display
 * names and descriptions of editable settings: shape and image settings, text and font, data
 * sources, many barcode symbologies, printer and cutter settings, templates, 3D views and print
 * jobs. Each value is the prefix "PropertiesDictionary." followed by a word that, for almost every
 * member, is the member's own name, so a key seen in resource data leads straight back to its
 * constant. The class has no methods and no mutable state, and it needs no call order; consumers
 * simply read the constants.
 */
namespace LandeVio.UI.Core.Resources.Strings
{
    #region Standard Property Categories

    /// <summary>
    /// Static, so it is never instantiated, and every member is a const string. The C# compiler
    /// copies const values into each assembly that reads them at build time, so a changed value
    /// here reaches another assembly only after that assembly is rebuilt. Being const, these keys
    /// can also appear as attribute arguments and as switch case labels, where static readonly
    /// fields could not. No two members hold the same value, so any lookup by exact string tells
    /// the keys apart.
    /// </summary>
    public static class PropertiesDictionaryKeys
    {
        /// <summary>
        /// Six category keys for general element groups, listed alphabetically by the word after
        /// Category. Category keys carry no Name or Desc partner; they stand alone and may be
        /// shared by many settings.
        /// </summary>
        public const string CategoryBorder = "PropertiesDictionary.CategoryBorder";
        public const string CategoryDataSource = "PropertiesDictionary.CategoryDataSource";
        public const string CategoryElement = "PropertiesDictionary.CategoryElement";
        public const string CategoryGeneral = "PropertiesDictionary.CategoryGeneral";
        public const string CategoryImage = "PropertiesDictionary.CategoryImage";
        public const string CategoryLine = "PropertiesDictionary.CategoryLine";

        /// <summary>
        /// Thirteen description keys in alphabetical order by suffix. The Name block below has the
        /// same thirteen suffixes in the same order, so each Desc key here lines up with exactly
        /// one Name key. Adding a setting to this block means adding both halves with an identical
        /// suffix; adding only one leaves its partner without a key.
        /// </summary>
        public const string DescCornerRadius = "PropertiesDictionary.DescCornerRadius";
        public const string DescDoNotPrint = "PropertiesDictionary.DescDoNotPrint";
        public const string DescEffect = "PropertiesDictionary.DescEffect";
        public const string DescFill = "PropertiesDictionary.DescFill";
        public const string DescImageOpacity = "PropertiesDictionary.DescImageOpacity";
        public const string DescLineColor = "PropertiesDictionary.DescLineColor";
        public const string DescLineStyle = "PropertiesDictionary.DescLineStyle";
        public const string DescLineThickness = "PropertiesDictionary.DescLineThickness";
        public const string DescOpacity = "PropertiesDictionary.DescOpacity";
        public const string DescOrigin = "PropertiesDictionary.DescOrigin";
        public const string DescSize = "PropertiesDictionary.DescSize";
        public const string DescStretch = "PropertiesDictionary.DescStretch";
        /// <summary>
        /// TableColumn with no number is its own key, separate from TableColumn1 to TableColumn5
        /// further down; none of those values matches this one, so a lookup for one never yields
        /// another.
        /// </summary>
        public const string DescTableColumn = "PropertiesDictionary.DescTableColumn";

        /// <summary>
        /// Display-name keys for the thirteen settings above. Worked example: NameLineThickness
        /// holds the 21-character prefix "PropertiesDictionary." plus the 17-character member name,
        /// 38 characters in all.
        /// </summary>
        public const string NameCornerRadius = "PropertiesDictionary.NameCornerRadius";
        public const string NameDoNotPrint = "PropertiesDictionary.NameDoNotPrint";
        public const string NameEffect = "PropertiesDictionary.NameEffect";
        public const string NameFill = "PropertiesDictionary.NameFill";
        public const string NameImageOpacity = "PropertiesDictionary.NameImageOpacity";
        public const string NameLineColor = "PropertiesDictionary.NameLineColor";
        public const string NameLineStyle = "PropertiesDictionary.NameLineStyle";
        public const string NameLineThickness = "PropertiesDictionary.NameLineThickness";
        public const string NameOpacity = "PropertiesDictionary.NameOpacity";
        public const string NameOrigin = "PropertiesDictionary.NameOrigin";
        public const string NameSize = "PropertiesDictionary.NameSize";
        public const string NameStretch = "PropertiesDictionary.NameStretch";
        public const string NameTableColumn = "PropertiesDictionary.NameTableColumn";


        #endregion

        #region Text Property Categories

        /// <summary>
        /// Categories for text elements. CategoryDataSourceDate and CategoryDataSourceIncremental
        /// begin with the full value of CategoryDataSource, so matching these keys must use
        /// equality; a starts-with test on CategoryDataSource would also catch both of them.
        /// </summary>
        public const string CategoryTextBox = "PropertiesDictionary.CategoryTextBox";
        public const string CategoryFont = "PropertiesDictionary.CategoryFont";

        public const string CategoryDataSourceDate = "PropertiesDictionary.CategoryDataSourceDate";
        public const string CategoryDataSourceIncremental = "PropertiesDictionary.CategoryDataSourceIncremental";

        /// <summary>
        /// From here on, the text keys are written as Name and Desc pairs, Name first, instead of
        /// all descriptions followed by all names as in the block above. Keep a new pair together
        /// in that order so partners stay side by side.
        /// </summary>
        public const string NameAllowAutoScaling = "PropertiesDictionary.NameAllowAutoScaling";
        public const string DescAllowAutoScaling = "PropertiesDictionary.DescAllowAutoScaling";

        public const string NameHorizontalAlignment = "PropertiesDictionary.NameHorizontalAlignment";
        public const string DescHorizontalAlignment = "PropertiesDictionary.DescHorizontalAlignment";

        public const string NameVerticalAlignment = "PropertiesDictionary.NameVerticalAlignment";
        public const string DescVerticalAlignment = "PropertiesDictionary.DescVerticalAlignment";

        /// <summary>
        /// AllowWordWrap is a separate pair from EnableWordWrap further down; the two sets of
        /// values differ, so changing one pair's text leaves the other unchanged.
        /// </summary>
        public const string NameAllowWordWrap = "PropertiesDictionary.NameAllowWordWrap";
        public const string DescAllowWordWrap = "PropertiesDictionary.DescAllowWordWrap";

        public const string NameFontFamily = "PropertiesDictionary.NameFontFamily";
        public const string DescFontFamily = "PropertiesDictionary.DescFontFamily";

        /// <summary>
        /// FontSize and ScaledFontSize are two separate pairs. The scaled value does not start with
        /// the FontSize value, since the word Scaled sits right after Name or Desc, so neither key
        /// can be mistaken for the other by a prefix check.
        /// </summary>
        public const string NameFontSize = "PropertiesDictionary.NameFontSize";
        public const string DescFontSize = "PropertiesDictionary.DescFontSize";

        public const string NameScaledFontSize = "PropertiesDictionary.NameScaledFontSize";
        public const string DescScaledFontSize = "PropertiesDictionary.DescScaledFontSize";

        public const string NameFontStyle = "PropertiesDictionary.NameFontStyle";
        public const string DescFontStyle = "PropertiesDictionary.DescFontStyle";

        public const string NameFontWeight = "PropertiesDictionary.NameFontWeight";
        public const string DescFontWeight = "PropertiesDictionary.DescFontWeight";

        public const string NameIsUnderline = "PropertiesDictionary.NameIsUnderline";
        public const string DescIsUnderline = "PropertiesDictionary.DescIsUnderline";

        public const string NameIsStrikethrough = "PropertiesDictionary.NameIsStrikethrough";
        public const string DescIsStrikethrough = "PropertiesDictionary.DescIsStrikethrough";

        public const string NameFontColor = "PropertiesDictionary.NameFontColor";
        public const string DescFontColor = "PropertiesDictionary.DescFontColor";

        public const string NameFontSideColor = "PropertiesDictionary.NameFontSideColor";
        public const string DescFontSideColor = "PropertiesDictionary.DescFontSideColor";

        public const string NameTextTracking = "PropertiesDictionary.NameTextTracking";
        public const string DescTextTracking = "PropertiesDictionary.DescTextTracking";

        public const string NameLineSpacing = "PropertiesDictionary.NameLineSpacing";
        public const string DescLineSpacing = "PropertiesDictionary.DescLineSpacing";

        /// <summary>
        /// HorizontalStretch and VerticalStretch belong to the text section and are distinct from
        /// the general NameStretch and DescStretch keys above; each direction has its own display
        /// name and description.
        /// </summary>
        public const string NameHorizontalStretch = "PropertiesDictionary.NameHorizontalStretch";
        public const string DescHorizontalStretch = "PropertiesDictionary.DescHorizontalStretch";

        public const string NameVerticalStretch = "PropertiesDictionary.NameVerticalStretch";
        public const string DescVerticalStretch = "PropertiesDictionary.DescVerticalStretch";

        public const string NameText = "PropertiesDictionary.NameText";
        public const string DescText = "PropertiesDictionary.DescText";

        // Date Specific

        public const string NameUserDateFormat = "PropertiesDictionary.NameUserDateFormat";
        public const string DescUserDateFormat = "PropertiesDictionary.DescUserDateFormat";

        /// <summary>
        /// Day, month and year offsets each have their own pair, next to the user date format pair
        /// above; all four sit under the Date specific heading, beside CategoryDataSourceDate.
        /// </summary>
        public const string NameDayOffset = "PropertiesDictionary.NameDayOffset";
        public const string DescDayOffset = "PropertiesDictionary.DescDayOffset";

        public const string NameMonthOffset = "PropertiesDictionary.NameMonthOffset";
        public const string DescMonthOffset = "PropertiesDictionary.DescMonthOffset";

        public const string NameYearOffset = "PropertiesDictionary.NameYearOffset";
        public const string DescYearOffset = "PropertiesDictionary.DescYearOffset";

        // Incremental
        public const string NameValue = "PropertiesDictionary.NameValue";
        public const string DescValue = "PropertiesDictionary.DescValue";

        /// <summary>
        /// Leading zeros and digit count follow the Value pair under the Incremental heading, each
        /// as an independent pair.
        /// </summary>
        public const string NameUseLeadingZeros = "PropertiesDictionary.NameUseLeadingZeros";
        public const string DescUseLeadingZeros = "PropertiesDictionary.DescUseLeadingZeros";

        public const string NameNumDigits = "PropertiesDictionary.NameNumDigits";
        public const string DescNumDigits = "PropertiesDictionary.DescNumDigits";

        /// <summary>
        /// Five numbered table column pairs, 1 to 5, with the digit as the last character of both
        /// member name and value; NameTableColumn3 ends in "3", for example. Code that builds one
        /// of these keys from a column number must produce exactly that form, and a sixth column
        /// would need a new pair added here.
        /// </summary>
        public const string NameTableColumn1 = "PropertiesDictionary.NameTableColumn1";
        public const string DescTableColumn1 = "PropertiesDictionary.DescTableColumn1";

        public const string NameTableColumn2 = "PropertiesDictionary.NameTableColumn2";
        public const string DescTableColumn2 = "PropertiesDictionary.DescTableColumn2";

        public const string NameTableColumn3 = "PropertiesDictionary.NameTableColumn3";
        public const string DescTableColumn3 = "PropertiesDictionary.DescTableColumn3";

        public const string NameTableColumn4 = "PropertiesDictionary.NameTableColumn4";
        public const string DescTableColumn4 = "PropertiesDictionary.DescTableColumn4";

        public const string NameTableColumn5 = "PropertiesDictionary.NameTableColumn5";
        public const string DescTableColumn5 = "PropertiesDictionary.DescTableColumn5";

        /// <summary>
        /// Delimiter, UserDelimiter and ForceDelimiter are three independent pairs; none of their
        /// values is a prefix of another, because User and Force come before Delimiter.
        /// </summary>
        public const string NameDelimiter = "PropertiesDictionary.NameDelimiter";
        public const string DescDelimiter = "PropertiesDictionary.DescDelimiter";

        public const string NameUserDelimiter = "PropertiesDictionary.NameUserDelimiter";
        public const string DescUserDelimiter = "PropertiesDictionary.DescUserDelimiter";

        public const string NameForceDelimiter = "PropertiesDictionary.NameForceDelimiter";
        public const string DescForceDelimiter = "PropertiesDictionary.DescForceDelimiter";

        public const string NameUpperCase = "PropertiesDictionary.NameUpperCase";
        public const string DescUpperCase = "PropertiesDictionary.DescUpperCase";

        #endregion

        #region Barcode Property Defines

        #region Barcode Property Categories

        /// <summary>
        /// Barcode categories. Five of them, for Code39, Code128, Code16K, Pdf417 and
        /// Gs1DatabarExpandedStacked, put Barcode first and Category last, so a search for keys
        /// that begin with Category would miss those five.
        /// </summary>
        public const string CategoryBarcode = "PropertiesDictionary.CategoryBarcode";
        public const string BarcodeCode39Category = "PropertiesDictionary.BarcodeCode39Category";
        public const string CategoryBarcodeAztecCode = "PropertiesDictionary.CategoryBarcodeAztecCode";
        public const string CategoryBarcodeEanUpc = "PropertiesDictionary.CategoryBarcodeEanUpc";
        public const string CategoryBearerBars = "PropertiesDictionary.CategoryBearerBars";
        public const string CategoryBarcodeCodabar = "PropertiesDictionary.CategoryBarcodeCodabar";
        public const string BarcodeCode128Category = "PropertiesDictionary.BarcodeCode128Category";
        public const string BarcodeCode16KCategory = "PropertiesDictionary.BarcodeCode16KCategory";
        public const string CategoryBarcodeDatamatrix = "PropertiesDictionary.CategoryBarcodeDatamatrix";
        public const string CategoryBarcodeIsbt = "PropertiesDictionary.CategoryBarcodeIsbt";
        public const string CategoryBarcodeMaxicode = "PropertiesDictionary.CategoryBarcodeMaxicode";
        public const string CategoryBarcodeMicr = "PropertiesDictionary.CategoryBarcodeMicr";
        public const string CategoryBarcodeQrCode = "PropertiesDictionary.CategoryBarcodeQrCode";
        public const string CategoryBarcodeMsi = "PropertiesDictionary.CategoryBarcodeMsi";
        public const string BarcodePdf417Category = "PropertiesDictionary.BarcodePdf417Category";
        public const string CategoryBarcodePharmacode = "PropertiesDictionary.CategoryBarcodePharmacode";
        public const string CategoryBarcodePlanet = "PropertiesDictionary.CategoryBarcodePlanet";
        public const string CategoryBarcodePostalState = "PropertiesDictionary.CategoryBarcodePostalState";
        public const string CategoryBarcodePostnet = "PropertiesDictionary.CategoryBarcodePostnet";
        public const string BarcodeGs1DatabarExpandedStackedCategory = "PropertiesDictionary.BarcodeGs1DatabarExpandedStackedCategory";
        public const string CategoryBarcodeTelepen = "PropertiesDictionary.CategoryBarcodeTelepen";
        public const string CategoryBarcodeUspsFim = "PropertiesDictionary.CategoryBarcodeUspsFim";
        public const string CategoryBarcodeUspsHorizontalBars = "PropertiesDictionary.CategoryBarcodeUspsHorizontalBars";
        /// <summary>
        /// HumanReadable and QuietZone categories head groups whose Name and Desc pairs appear
        /// further down, after the per-symbology regions.
        /// </summary>
        public const string CategoryHumanReadable = "PropertiesDictionary.CategoryHumanReadable";
        public const string CategoryBarcodeQuietZone = "PropertiesDictionary.CategoryBarcodeQuietZone";





        /// <summary>
        /// Pairs without a symbology word in their names, such as ConformToStandard, AntiAlias and
        /// Extended, are not tied to one barcode type by their keys.
        /// </summary>
        public const string NameConformToStandard = "PropertiesDictionary.NameConformToStandard";
        public const string DescConformToStandard = "PropertiesDictionary.DescConformToStandard";

        public const string NameAntiAlias = "PropertiesDictionary.NameAntiAlias";
        public const string DescAntiAlias = "PropertiesDictionary.DescAntiAlias";

        public const string NameExtended = "PropertiesDictionary.NameExtended";
        public const string DescExtended = "PropertiesDictionary.DescExtended";

        /// <summary>
        /// Aztec code pairs all carry AztecCode after Name or Desc. Other symbologies have their
        /// own keys for similar settings, such as ProcessTilde for DataMatrix, MaxiCode and QRCode,
        /// so the text for each symbology can differ without affecting the others.
        /// </summary>
        public const string NameAztecCodeByteEncodingName = "PropertiesDictionary.NameAztecCodeByteEncodingName";
        public const string DescAztecCodeByteEncodingName = "PropertiesDictionary.DescAztecCodeByteEncodingName";

        public const string NameAztecCodeErrorCorrection = "PropertiesDictionary.NameAztecCodeErrorCorrection";
        public const string DescAztecCodeErrorCorrection = "PropertiesDictionary.DescAztecCodeErrorCorrection";

        public const string NameAztecCodeFormat = "PropertiesDictionary.NameAztecCodeFormat";
        public const string DescAztecCodeFormat = "PropertiesDictionary.DescAztecCodeFormat";

        public const string NameAztecCodeModuleSize = "PropertiesDictionary.NameAztecCodeModuleSize";
        public const string DescAztecCodeModuleSize = "PropertiesDictionary.DescAztecCodeModuleSize";

        public const string NameAztecCodeProcessTilde = "PropertiesDictionary.NameAztecCodeProcessTilde";
        public const string DescAztecCodeProcessTilde = "PropertiesDictionary.DescAztecCodeProcessTilde";

        public const string NameAztecCodeRune = "PropertiesDictionary.NameAztecCodeRune";
        public const string DescAztecCodeRune = "PropertiesDictionary.DescAztecCodeRune";

        /// <summary>
        /// BarcodeAlignment is distinct from HumanReadableAlignment and from the text keys
        /// HorizontalAlignment and VerticalAlignment; each has its own pair.
        /// </summary>
        public const string NameBarcodeAlignment = "PropertiesDictionary.NameBarcodeAlignment";
        public const string DescBarcodeAlignment = "PropertiesDictionary.DescBarcodeAlignment";

        #endregion

        /// <summary>
        /// AddChecksum is separate from DisplayChecksum in the human readable group and from
        /// MsiChecksum; the three values share only the word Checksum.
        /// </summary>
        public const string NameAddChecksum = "PropertiesDictionary.NameAddChecksum";
        public const string DescAddChecksum = "PropertiesDictionary.DescAddChecksum";

        public const string NameBackground = "PropertiesDictionary.NameBackground";
        public const string DescBackground = "PropertiesDictionary.DescBackground";

        public const string NameBarColor = "PropertiesDictionary.NameBarColor";
        public const string DescBarColor = "PropertiesDictionary.DescBarColor";

        /// <summary>
        /// BarHeight, BarWidth and BarRatio are three separate pairs; BarColor just above is a
        /// fourth, and none of them is a prefix of another.
        /// </summary>
        public const string NameBarHeight = "PropertiesDictionary.NameBarHeight";
        public const string DescBarHeight = "PropertiesDictionary.DescBarHeight";

        public const string NameBarWidth = "PropertiesDictionary.NameBarWidth";
        public const string DescBarWidth = "PropertiesDictionary.DescBarWidth";

        public const string NameBarRatio = "PropertiesDictionary.NameBarRatio";
        public const string DescBarRatio = "PropertiesDictionary.DescBarRatio";

        public const string NameSpaceCorrection = "PropertiesDictionary.NameSpaceCorrection";
        public const string DescSpaceCorrection = "PropertiesDictionary.DescSpaceCorrection";

        public const string NameCode = "PropertiesDictionary.NameCode";
        public const string DescCode = "PropertiesDictionary.DescCode";

        public const string NameDisplayLightMarginIndicator = "PropertiesDictionary.NameDisplayLightMarginIndicator";
        public const string DescDisplayLightMarginIndicator = "PropertiesDictionary.DescDisplayLightMarginIndicator";


        #region Bearer Bars

        /// <summary>
        /// Bearer bar style and width, the two pairs that sit with CategoryBearerBars.
        /// </summary>
        public const string NameBearerBarStyle = "PropertiesDictionary.NameBearerBarStyle";
        public const string DescBearerBarStyle = "PropertiesDictionary.DescBearerBarStyle";

        public const string NameBearerBarWidth = "PropertiesDictionary.NameBearerBarWidth";
        public const string DescBearerBarWidth = "PropertiesDictionary.DescBearerBarWidth";
        #endregion

        #region CodaBar

        /// <summary>
        /// Codabar start and stop characters each have a pair. They differ from
        /// DisplayStartStopChar and Postal4StateAddStartStopChar, which handle start and stop
        /// characters for other groups under their own keys.
        /// </summary>
        public const string NameCodabarStartChar = "PropertiesDictionary.NameCodabarStartChar";
        public const string DescCodabarStartChar = "PropertiesDictionary.DescCodabarStartChar";

        public const string NameCodabarStopChar = "PropertiesDictionary.NameCodabarStopChar";
        public const string DescCodabarStopChar = "PropertiesDictionary.DescCodabarStopChar";
        #endregion

        #region Code 128 Properties

        /// <summary>
        /// The Code 128 region holds a single pair, for the character set.
        /// </summary>
        public const string NameCode128CharSet = "PropertiesDictionary.NameCode128CharSet";
        public const string DescCode128CharSet = "PropertiesDictionary.DescCode128CharSet";
        #endregion

        #region Code 16k Barcode Properties

        /// <summary>
        /// This member and its value spell Code16k with a lower-case k, while
        /// BarcodeCode16KCategory uses an upper-case K. Under ordinal comparison these are
        /// different strings, so any text that refers to a key must copy its spelling exactly.
        /// </summary>
        public const string NameCode16kMode = "PropertiesDictionary.NameCode16kMode";
        public const string DescCode16kMode = "PropertiesDictionary.DescCode16kMode";

        /// <summary>
        /// UseGuardBars and GuardBarHeight carry no Code16k word in their names, although they sit
        /// in the Code 16k region.
        /// </summary>
        public const string NameUseGuardBars = "PropertiesDictionary.NameUseGuardBars";
        public const string DescUseGuardBars = "PropertiesDictionary.DescUseGuardBars";

        public const string NameGuardBarHeight = "PropertiesDictionary.NameGuardBarHeight";
        public const string DescGuardBarHeight = "PropertiesDictionary.DescGuardBarHeight";

        #endregion

        #region Data Matrix Barcode Properties

        /// <summary>
        /// DataMatrixEncoding and DataMatrixByteEncoding are two separate pairs. The byte encoding
        /// key here has no trailing Name, unlike AztecCodeByteEncodingName, Pdf417ByteEncodingName
        /// and QRCodeByteEncodingName.
        /// </summary>
        public const string NameDataMatrixEncoding = "PropertiesDictionary.NameDataMatrixEncoding";
        public const string DescDataMatrixEncoding = "PropertiesDictionary.DescDataMatrixEncoding";

        public const string NameDataMatrixFormat = "PropertiesDictionary.NameDataMatrixFormat";
        public const string DescDataMatrixFormat = "PropertiesDictionary.DescDataMatrixFormat";

        public const string NameDataMatrixByteEncoding = "PropertiesDictionary.NameDataMatrixByteEncoding";
        public const string DescDataMatrixByteEncoding = "PropertiesDictionary.DescDataMatrixByteEncoding";

        public const string NameDataMatrixProcessTilde = "PropertiesDictionary.NameDataMatrixProcessTilde";
        public const string DescDataMatrixProcessTilde = "PropertiesDictionary.DescDataMatrixProcessTilde";

        public const string NameDataMatrixModuleSize = "PropertiesDictionary.NameDataMatrixModuleSize";
        public const string DescDataMatrixModuleSize = "PropertiesDictionary.DescDataMatrixModuleSize";

        /// <summary>
        /// SymbolCount and SymbolIndex pairs exist for Data Matrix and, separately, for MaxiCode,
        /// each with its own symbology prefix.
        /// </summary>
        public const string NameDataMatrixSymbolCount = "PropertiesDictionary.NameDataMatrixSymbolCount";
        public const string DescDataMatrixSymbolCount = "PropertiesDictionary.DescDataMatrixSymbolCount";

        public const string NameDataMatrixSymbolIndex = "PropertiesDictionary.NameDataMatrixSymbolIndex";
        public const string DescDataMatrixSymbolIndex = "PropertiesDictionary.DescDataMatrixSymbolIndex";

        /// <summary>
        /// IsUid is followed by four numbered Uid code pairs. Their numbers have two digits with a
        /// leading zero, 01 to 04, unlike the one-digit TableColumn1 to TableColumn5, so code that
        /// composes these keys must pad the number to two digits.
        /// </summary>
        public const string NameDataMatrixIsUid = "PropertiesDictionary.NameDataMatrixIsUid";
        public const string DescDataMatrixIsUid = "PropertiesDictionary.DescDataMatrixIsUid";

        public const string NameDataMatrixUidCode01 = "PropertiesDictionary.NameDataMatrixUidCode01";
        public const string DescDataMatrixUidCode01 = "PropertiesDictionary.DescDataMatrixUidCode01";

        public const string NameDataMatrixUidCode02 = "PropertiesDictionary.NameDataMatrixUidCode02";
        public const string DescDataMatrixUidCode02 = "PropertiesDictionary.DescDataMatrixUidCode02";

        public const string NameDataMatrixUidCode03 = "PropertiesDictionary.NameDataMatrixUidCode03";
        public const string DescDataMatrixUidCode03 = "PropertiesDictionary.DescDataMatrixUidCode03";

        public const string NameDataMatrixUidCode04 = "PropertiesDictionary.NameDataMatrixUidCode04";
        public const string DescDataMatrixUidCode04 = "PropertiesDictionary.DescDataMatrixUidCode04";

        #endregion

        #region ISBT128 Barcode Properties

        /// <summary>
        /// Only one pair, for the data structure. Its keys say Isbt128, while the category key
        /// CategoryBarcodeIsbt has no 128.
        /// </summary>
        public const string NameIsbt128DataStructure = "PropertiesDictionary.NameIsbt128DataStructure";
        public const string DescIsbt128DataStructure = "PropertiesDictionary.DescIsbt128DataStructure";

        #endregion

        #region MaxiCode

        /// <summary>
        /// MaxiCode mode, tilde processing, symbol count and symbol index, four pairs all prefixed
        /// MaxiCode.
        /// </summary>
        public const string NameMaxiCodeMode = "PropertiesDictionary.NameMaxiCodeMode";
        public const string DescMaxiCodeMode = "PropertiesDictionary.DescMaxiCodeMode";

        public const string NameMaxiCodeProcessTilde = "PropertiesDictionary.NameMaxiCodeProcessTilde";
        public const string DescMaxiCodeProcessTilde = "PropertiesDictionary.DescMaxiCodeProcessTilde";

        public const string NameMaxiCodeSymbolCount = "PropertiesDictionary.NameMaxiCodeSymbolCount";
        public const string DescMaxiCodeSymbolCount = "PropertiesDictionary.DescMaxiCodeSymbolCount";

        public const string NameMaxiCodeSymbolIndex = "PropertiesDictionary.NameMaxiCodeSymbolIndex";
        public const string DescMaxiCodeSymbolIndex = "PropertiesDictionary.DescMaxiCodeSymbolIndex";

        #endregion

        #region MICR Barcode Properties

        /// <summary>
        /// MICR pairs use upper-case MICR, while CategoryBarcodeMicr uses Micr; the spellings must
        /// be copied exactly as given.
        /// </summary>
        public const string NameMICRCharHeight = "PropertiesDictionary.NameMICRCharHeight";
        public const string DescMICRCharHeight = "PropertiesDictionary.DescMICRCharHeight";

        public const string NameMICRCharSpacing = "PropertiesDictionary.NameMICRCharSpacing";
        public const string DescMICRCharSpacing = "PropertiesDictionary.DescMICRCharSpacing";

        public const string NameMICRCharWidths = "PropertiesDictionary.NameMICRCharWidths";
        public const string DescMICRCharWidths = "PropertiesDictionary.DescMICRCharWidths";

        #endregion

        #region Micro QR Barcode Properties

        /// <summary>
        /// MicroQrCodeVersion writes Qr with a lower-case r, while the QR code pairs below write
        /// QRCode. No category key mentions Micro QR.
        /// </summary>
        public const string NameMicroQrCodeVersion = "PropertiesDictionary.NameMicroQrCodeVersion";
        public const string DescMicroQrCodeVersion = "PropertiesDictionary.DescMicroQrCodeVersion";

        #endregion

        #region MSI Barcode Properties

        /// <summary>
        /// The MSI region holds one pair, for its checksum setting.
        /// </summary>
        public const string NameMsiChecksum = "PropertiesDictionary.NameMsiChecksum";
        public const string DescMsiChecksum = "PropertiesDictionary.DescMsiChecksum";

        #endregion

        #region Micro PDF417

        /// <summary>
        /// The Micro PDF417 region holds one pair, for its version. No category key mentions Micro
        /// PDF417.
        /// </summary>
        public const string NameMicroPdf417Version = "PropertiesDictionary.NameMicroPdf417Version";
        public const string DescMicroPdf417Version = "PropertiesDictionary.DescMicroPdf417Version";

        #endregion

        #region Pdf417

        /// <summary>
        /// Seven Pdf417 pairs: aspect ratio, byte encoding name, maximum columns, maximum rows,
        /// truncated, error correction and compression, each starting Pdf417 after Name or Desc.
        /// </summary>
        public const string NamePdf417AspectRatio = "PropertiesDictionary.NamePdf417AspectRatio";
        public const string DescPdf417AspectRatio = "PropertiesDictionary.DescPdf417AspectRatio";

        public const string NamePdf417ByteEncodingName = "PropertiesDictionary.NamePdf417ByteEncodingName";
        public const string DescPdf417ByteEncodingName = "PropertiesDictionary.DescPdf417ByteEncodingName";

        public const string NamePdf417MaxColumns = "PropertiesDictionary.NamePdf417MaxColumns";
        public const string DescPdf417MaxColumns = "PropertiesDictionary.DescPdf417MaxColumns";

        public const string NamePdf417MaxRows = "PropertiesDictionary.NamePdf417MaxRows";
        public const string DescPdf417MaxRows = "PropertiesDictionary.DescPdf417MaxRows";

        public const string NamePdf417Truncated = "PropertiesDictionary.NamePdf417Truncated";
        public const string DescPdf417Truncated = "PropertiesDictionary.DescPdf417Truncated";

        public const string NamePdf417ErrorCorrection = "PropertiesDictionary.NamePdf417ErrorCorrection";
        public const string DescPdf417ErrorCorrection = "PropertiesDictionary.DescPdf417ErrorCorrection";

        public const string NamePdf417Compression = "PropertiesDictionary.NamePdf417Compression";
        public const string DescPdf417Compression = "PropertiesDictionary.DescPdf417Compression";

        #endregion

        #region Pharmacode

        /// <summary>
        /// Three Pharmacode pairs: bar spacing, thick bar width and thin bar width.
        /// </summary>
        public const string NamePharmacodeBarsSpacing = "PropertiesDictionary.NamePharmacodeBarsSpacing";
        public const string DescPharmacodeBarsSpacing = "PropertiesDictionary.DescPharmacodeBarsSpacing";

        public const string NamePharmacodeThickBarWidth = "PropertiesDictionary.NamePharmacodeThickBarWidth";
        public const string DescPharmacodeThickBarWidth = "PropertiesDictionary.DescPharmacodeThickBarWidth";

        public const string NamePharmacodeThinBarWidth = "PropertiesDictionary.NamePharmacodeThinBarWidth";
        public const string DescPharmacodeThinBarWidth = "PropertiesDictionary.DescPharmacodeThinBarWidth";

        #endregion

        #region Planet

        /// <summary>
        /// Planet short and tall bar heights. Postnet below has the same two pairs with Postnet in
        /// place of Planet, so the two groups mirror each other.
        /// </summary>
        public const string NamePlanetHeightShortBar = "PropertiesDictionary.NamePlanetHeightShortBar";
        public const string DescPlanetHeightShortBar = "PropertiesDictionary.DescPlanetHeightShortBar";

        public const string NamePlanetHeightTallBar = "PropertiesDictionary.NamePlanetHeightTallBar";
        public const string DescPlanetHeightTallBar = "PropertiesDictionary.DescPlanetHeightTallBar";

        #endregion

        #region Postal 4-State

        /// <summary>
        /// Four Postal 4-State pairs, all prefixed Postal4State, while the category key
        /// CategoryBarcodePostalState has no 4.
        /// </summary>
        public const string NamePostal4StateAddStartStopChar = "PropertiesDictionary.NamePostal4StateAddStartStopChar";
        public const string DescPostal4StateAddStartStopChar = "PropertiesDictionary.DescPostal4StateAddStartStopChar";

        public const string NamePostal4StateBarsSpacing = "PropertiesDictionary.NamePostal4StateBarsSpacing";
        public const string DescPostal4StateBarsSpacing = "PropertiesDictionary.DescPostal4StateBarsSpacing";

        public const string NamePostal4StateTrackerBarHeight = "PropertiesDictionary.NamePostal4StateTrackerBarHeight";
        public const string DescPostal4StateTrackerBarHeight = "PropertiesDictionary.DescPostal4StateTrackerBarHeight";

        public const string NamePostal4StateTrackerBarWidth = "PropertiesDictionary.NamePostal4StateTrackerBarWidth";
        public const string DescPostal4StateTrackerBarWidth = "PropertiesDictionary.DescPostal4StateTrackerBarWidth";

        #endregion

        #region Postnet

        public const string NamePostnetHeightShortBar = "PropertiesDictionary.NamePostnetHeightShortBar";
        public const string DescPostnetHeightShortBar = "PropertiesDictionary.DescPostnetHeightShortBar";

        public const string NamePostnetHeightTallBar = "PropertiesDictionary.NamePostnetHeightTallBar";
        public const string DescPostnetHeightTallBar = "PropertiesDictionary.DescPostnetHeightTallBar";



        #endregion

        #region QrCode

        /// <summary>
        /// Six QR code pairs, spelled QRCode with an upper-case R: byte encoding name, encoding,
        /// error correction level, module size, tilde processing and version.
        /// </summary>
        public const string NameQRCodeByteEncodingName = "PropertiesDictionary.NameQRCodeByteEncodingName";
        public const string DescQRCodeByteEncodingName = "PropertiesDictionary.DescQRCodeByteEncodingName";

        public const string NameQRCodeEncoding = "PropertiesDictionary.NameQRCodeEncoding";
        public const string DescQRCodeEncoding = "PropertiesDictionary.DescQRCodeEncoding";

        public const string NameQRCodeErrorCorrectionLevel = "PropertiesDictionary.NameQRCodeErrorCorrectionLevel";
        public const string DescQRCodeErrorCorrectionLevel = "PropertiesDictionary.DescQRCodeErrorCorrectionLevel";

        public const string NameQRCodeModuleSize = "PropertiesDictionary.NameQRCodeModuleSize";
        public const string DescQRCodeModuleSize = "PropertiesDictionary.DescQRCodeModuleSize";

        public const string NameQRCodeProcessTilde = "PropertiesDictionary.NameQRCodeProcessTilde";
        public const string DescQRCodeProcessTilde = "PropertiesDictionary.DescQRCodeProcessTilde";

        public const string NameQRCodeVersion = "PropertiesDictionary.NameQRCodeVersion";
        public const string DescQRCodeVersion = "PropertiesDictionary.DescQRCodeVersion";

        #endregion

        #region RSS - GS1 Databar Expanded Stacked

        /// <summary>
        /// SegmentsPerRow carries no symbology word in its name even though it sits in the GS1
        /// Databar Expanded Stacked region.
        /// </summary>
        public const string NameSegmentsPerRow = "PropertiesDictionary.NameSegmentsPerRow";
        public const string DescSegmentsPerRow = "PropertiesDictionary.DescSegmentsPerRow";

        #endregion

        #region Telepen

        /// <summary>
        /// The Telepen, USPS Fim and USPS Horizontal Bars regions each hold one pair, named with
        /// the symbology word first.
        /// </summary>
        public const string NameTelepenEncoding = "PropertiesDictionary.NameTelepenEncoding";
        public const string DescTelepenEncoding = "PropertiesDictionary.DescTelepenEncoding";

        #endregion

        #region USPS Fim

        public const string NameUspsFimPattern = "PropertiesDictionary.NameUspsFimPattern";
        public const string DescUspsFimPattern = "PropertiesDictionary.DescUspsFimPattern";

        #endregion

        #region USPS Horizontal Bars

        public const string NameUspsHorizontalBarsCount = "PropertiesDictionary.NameUspsHorizontalBarsCount";
        public const string DescUspsHorizontalBarsCount = "PropertiesDictionary.DescUspsHorizontalBarsCount";

        #endregion


        // Human Readable 

        public const string NameDisplayChecksum = "PropertiesDictionary.NameDisplayChecksum";
        public const string DescDisplayChecksum = "PropertiesDictionary.DescDisplayChecksum";

        /// <summary>
        /// Human readable pairs for display of the readable text, its checksum and its start and
        /// stop characters, plus its alignment, color and offset; these sit with
        /// CategoryHumanReadable.
        /// </summary>
        public const string NameDisplayHumanReadable = "PropertiesDictionary.NameDisplayHumanReadable";
        public const string DescDisplayHumanReadable = "PropertiesDictionary.DescDisplayHumanReadable";

        public const string NameDisplayStartStopChar = "PropertiesDictionary.NameDisplayStartStopChar";
        public const string DescDisplayStartStopChar = "PropertiesDictionary.DescDisplayStartStopChar";

        public const string NameHumanReadableAlignment = "PropertiesDictionary.NameHumanReadableAlignment";
        public const string DescHumanReadableAlignment = "PropertiesDictionary.DescHumanReadableAlignment";

        public const string NameHumanReadableColor = "PropertiesDictionary.NameHumanReadableColor";
        public const string DescHumanReadableColor = "PropertiesDictionary.DescHumanReadableColor";

        public const string NameHumanReadableOffset = "PropertiesDictionary.NameHumanReadableOffset";
        public const string DescHumanReadableOffset = "PropertiesDictionary.DescHumanReadableOffset";
        #endregion

        /// <summary>
        /// Symbology is a single pair for the barcode type itself, listed apart from the symbology
        /// regions above.
        /// </summary>
        public const string NameSymbology = "PropertiesDictionary.NameSymbology";
        public const string DescSymbology = "PropertiesDictionary.DescSymbology";

        /// <summary>
        /// Four quiet zone pairs in the order left, top, right, bottom, one per side; they sit with
        /// CategoryBarcodeQuietZone.
        /// </summary>
        public const string NameQuietZoneLeft = "PropertiesDictionary.NameQuietZoneLeft";
        public const string DescQuietZoneLeft = "PropertiesDictionary.DescQuietZoneLeft";

        public const string NameQuietZoneTop = "PropertiesDictionary.NameQuietZoneTop";
        public const string DescQuietZoneTop = "PropertiesDictionary.DescQuietZoneTop";

        public const string NameQuietZoneRight = "PropertiesDictionary.NameQuietZoneRight";
        public const string DescQuietZoneRight = "PropertiesDictionary.DescQuietZoneRight";

        public const string NameQuietZoneBottom = "PropertiesDictionary.NameQuietZoneBottom";
        public const string DescQuietZoneBottom = "PropertiesDictionary.DescQuietZoneBottom";

        #region Standard Text Defines for Generic Property Viewer Elements

        /// <summary>
        /// Here the Desc key comes before its Name key, and CategoryTable shares the region with
        /// the angle pair.
        /// </summary>
        public const string DescAngle = "PropertiesDictionary.DescAngle";
        public const string NameAngle = "PropertiesDictionary.NameAngle";
        public const string CategoryTable = "PropertiesDictionary.CategoryTable";

        #endregion
             
        #region Description Keys

        //TextBox
        public const string DescEnableWordWrap = "PropertiesDictionary.DescEnableWordWrap";
        /// <summary>
        /// EnableWordWrap is distinct from the AllowWordWrap pair in the text section; the two have
        /// different values and separate texts.
        /// </summary>
        public const string NameEnableWordWrap = "PropertiesDictionary.NameEnableWordWrap";

        //Printer Properties
        public const string CategoryPrinter = "PropertiesDictionary.CategoryPrinter";
        /// <summary>
        /// Printer keys list the four descriptions before the four names, in matching order: feed
        /// direction, heat setting, printer, print speed.
        /// </summary>
        public const string DescFeedDirection = "PropertiesDictionary.DescFeedDirection";
        public const string DescHeatSetting = "PropertiesDictionary.DescHeatSetting";
        public const string DescPrinter = "PropertiesDictionary.DescPrinter";
        public const string DescPrintSpeed = "PropertiesDictionary.DescPrintSpeed";
        public const string NameFeedDirection = "PropertiesDictionary.NameFeedDirection";
        public const string NameHeatSetting = "PropertiesDictionary.NameHeatSetting";
        public const string NamePrinter = "PropertiesDictionary.NamePrinter";
        public const string NamePrintSpeed = "PropertiesDictionary.NamePrintSpeed";

        //Template Properties
        public const string CategoryTemplate = "PropertiesDictionary.CategoryTemplate";
        /// <summary>
        /// Orientation has a single pair next to CategoryTemplate; here the Desc key precedes the
        /// Name key.
        /// </summary>
        public const string DescOrientation = "PropertiesDictionary.DescOrientation";                
        public const string NameOrientation = "PropertiesDictionary.NameOrientation";

        //3D Properties
        public const string NameFieldOfView = "PropertiesDictionary.NameFieldOfView";
        /// <summary>
        /// 3D view pairs: field of view, depth, position, look direction and up direction, five in
        /// all, each written Name then Desc.
        /// </summary>
        public const string DescFieldOfView = "PropertiesDictionary.DescFieldOfView";

        public const string NameDepth = "PropertiesDictionary.NameDepth";
        public const string DescDepth = "PropertiesDictionary.DescDepth";

        public const string NamePosition = "PropertiesDictionary.NamePosition";
        public const string DescPosition = "PropertiesDictionary.DescPosition";

        public const string NameLookDirection = "PropertiesDictionary.NameLookDirection";
        public const string DescLookDirection = "PropertiesDictionary.DescLookDirection";

        public const string NameUpDirection = "PropertiesDictionary.NameUpDirection";
        public const string DescUpDirection = "PropertiesDictionary.DescUpDirection";

        #region RollSwitch Properties

        /// <summary>
        /// CategoryViewport and CategoryOffset are category keys with no Name or Desc partners.
        /// </summary>
        public const string CategoryViewport = "PropertiesDictionary.CategoryViewport";

        public const string CategoryOffset = "PropertiesDictionary.CategoryOffset";

        /// <summary>
        /// OffsetX and OffsetY are separate from TemplateOffsetX and TemplateOffsetY further down;
        /// the Template word changes the value, so the two sets never collide.
        /// </summary>
        public const string NameOffsetX = "PropertiesDictionary.NameOffsetX";
        public const string DescOffsetX = "PropertiesDictionary.DescOffsetX";

        public const string NameOffsetY = "PropertiesDictionary.NameOffsetY";
        public const string DescOffsetY = "PropertiesDictionary.DescOffsetY";

        #endregion

        #region CutSwitch Properties
        /// <summary>
        /// Path category followed by pairs for showing the path and its color; label type, attached
        /// template and flow direction also sit in this region.
        /// </summary>
        public const string CategoryPath = "PropertiesDictionary.CategoryPath";

        public const string NameShowPath = "PropertiesDictionary.NameShowPath";
        public const string DescShowPath = "PropertiesDictionary.DescShowPath";

        public const string NamePathColor = "PropertiesDictionary.NamePathColor";
        public const string DescPathColor = "PropertiesDictionary.DescPathColor";

        public const string NameLabelType = "PropertiesDictionary.NameLabelType";
        public const string DescLabelType = "PropertiesDictionary.DescLabelType";

        public const string NameAttachedTemplate = "PropertiesDictionary.NameAttachedTemplate";
        public const string DescAttachedTemplate = "PropertiesDictionary.DescAttachedTemplate";

        public const string NameFlowDirection = "PropertiesDictionary.NameFlowDirection";
        public const string DescFlowDirection = "PropertiesDictionary.DescFlowDirection";
        #endregion
        #endregion

        #region Description Keys

        /// <summary>
        /// Print job pairs for duplex rotation, perforation depth, cut frequency and cut operation.
        /// </summary>
        public const string NameRotateDuplexPrint = "PropertiesDictionary.NameRotateDuplexPrint";
        public const string DescRotateDuplexPrint = "PropertiesDictionary.DescRotateDuplexPrint";

        public const string NamePerforationDepth = "PropertiesDictionary.NamePerforationDepth";
        public const string DescPerforationDepth = "PropertiesDictionary.DescPerforationDepth";

        public const string NameCutEvery = "PropertiesDictionary.NameCutEvery";
        public const string DescCutEvery = "PropertiesDictionary.DescCutEvery";

        public const string NameCutOperation = "PropertiesDictionary.NameCutOperation";
        public const string DescCutOperation = "PropertiesDictionary.DescCutOperation";

        #region EFI Printer Properties

        /// <summary>
        /// Printer pairs for cutter mode and sensor type. Both settings also have category keys,
        /// CategoryPrinterCutterMode and CategoryPrinterSensorType, at the end of this region, and
        /// those values differ from the Name keys.
        /// </summary>
        public const string NameCutterMode = "PropertiesDictionary.NameCutterMode";
        public const string DescCutterMode = "PropertiesDictionary.DescCutterMode";

        public const string NameSensorType = "PropertiesDictionary.NameSensorType";
        public const string DescSensorType = "PropertiesDictionary.DescSensorType";

        /// <summary>
        /// GapHeight and the two template offsets follow the same Name then Desc order as the rest
        /// of the region.
        /// </summary>
        public const string NameGapHeight = "PropertiesDictionary.NameGapHeight";
        public const string DescGapHeight = "PropertiesDictionary.DescGapHeight";

        public const string NameTemplateOffsetX = "PropertiesDictionary.NameTemplateOffsetX";
        public const string DescTemplateOffsetX = "PropertiesDictionary.DescTemplateOffsetX";

        public const string NameTemplateOffsetY = "PropertiesDictionary.NameTemplateOffsetY";
        public const string DescTemplateOffsetY = "PropertiesDictionary.DescTemplateOffsetY";

        public const string CategoryPrinterSensorType = "PropertiesDictionary.CategoryPrinterSensorType";
        public const string CategoryPrinterCutterMode = "PropertiesDictionary.CategoryPrinterCutterMode";
              
        #endregion
        #endregion

        #region Description Keys

        /// <summary>
        /// PerforateAfter and PerforateBefore are separate from PerforationDepth above; each has
        /// its own pair.
        /// </summary>
        public const string NamePerforateAfter = "PropertiesDictionary.NamePerforateAfter";
        public const string DescPerforateAfter = "PropertiesDictionary.DescPerforateAfter";

        public const string NamePerforateBefore = "PropertiesDictionary.NamePerforateBefore";
        public const string DescPerforateBefore = "PropertiesDictionary.DescPerforateBefore";

        /// <summary>
        /// Two numbered cut offset pairs, 1 and 2, with the digit at the end of each member name.
        /// </summary>
        public const string NameCutOffset1 = "PropertiesDictionary.NameCutOffset1";
        public const string DescCutOffset1 = "PropertiesDictionary.DescCutOFfset1";

        public const string NameCutOffset2 = "PropertiesDictionary.NameCutOffset2";
        public const string DescCutOffset2 = "PropertiesDictionary.DescCutOFfset2";

        #endregion
    
        #region Description Keys
        
        /// <summary>
        /// NameName holds "PropertiesDictionary.NameName": the Name prefix used for all
        /// display-name keys followed by the setting word Name. DescDescription below is built the
        /// same way, Desc followed by Description.
        /// </summary>
        public const string NameName = "PropertiesDictionary.NameName";
        public const string DescName = "PropertiesDictionary.DescName";

        public const string NameDescription = "PropertiesDictionary.NameDescription";
        public const string DescDescription = "PropertiesDictionary.DescDescription";

        /// <summary>
        /// Table and Template pairs. They differ from CategoryTable and CategoryTemplate, which are
        /// category keys with different values.
        /// </summary>
        public const string NameTable = "PropertiesDictionary.NameTable";
        public const string DescTable = "PropertiesDictionary.DescTable";
        public const string NameTemplate = "PropertiesDictionary.NameTemplate";
        public const string DescTemplate = "PropertiesDictionary.DescTemplate";

        #region IncSet Properties
        // INC SET
        public const string NameSets = "PropertiesDictionary.NameSets";
        public const string DescSets = "PropertiesDictionary.DescSets";

        /// <summary>
        /// Pause, Prompt and CustomPrompt pairs sit under the INC SET heading with Sets; Prompt and
        /// CustomPrompt are distinct because Custom comes before Prompt in the value.
        /// </summary>
        public const string NamePause = "PropertiesDictionary.NamePause";
        public const string DescPause = "PropertiesDictionary.DescPause";

        public const string NamePrompt = "PropertiesDictionary.NamePrompt";
        public const string DescPrompt = "PropertiesDictionary.DescPrompt";

        public const string NameCustomPrompt = "PropertiesDictionary.NameCustomPrompt";
        public const string DescCustomPrompt = "PropertiesDictionary.DescCustomPrompt";
        #endregion
        #endregion


        #region Description Keys

        /// <summary>
        /// Quantity, step, reset sequence and copies, four pairs in the same Name then Desc order
        /// that closes the class.
        /// </summary>
        public const string NameQuantity = "PropertiesDictionary.NameQuantity";
        public const string DescQuantity = "PropertiesDictionary.DescQuantity";

        public const string NameStep = "PropertiesDictionary.NameStep";
        public const string DescStep = "PropertiesDictionary.DescStep";

        public const string NameResetSequence = "PropertiesDictionary.NameResetSequence";
        public const string DescResetSequence = "PropertiesDictionary.DescResetSequence";

        public const string NameCopies = "PropertiesDictionary.NameCopies";
        public const string DescCopies = "PropertiesDictionary.DescCopies";
        #endregion
    }
}
