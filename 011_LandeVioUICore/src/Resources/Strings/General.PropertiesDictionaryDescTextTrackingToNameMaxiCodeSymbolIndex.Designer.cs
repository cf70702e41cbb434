namespace LandeVio.UI.Core.Resources.Strings {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public sealed partial class General {
        
        /// <summary>
        ///   Ruft die tracking Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescTextTracking {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTextTracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die up Direction Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUpDirection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUpDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die upper Case Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUpperCase {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUpperCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die use Guard Bars Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUseGuardBars {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUseGuardBars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die use Leading Zeros Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUseLeadingZeros {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUseLeadingZeros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die user Date Format Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUserDateFormat {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUserDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die user Delimiter Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUserDelimiter {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUserDelimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die usps Fim Pattern Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUspsFimPattern {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUspsFimPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die usps Horizontal Bars Count Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescUspsHorizontalBarsCount {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescUspsHorizontalBarsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die value Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescValue {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die vertical Alignment Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescVerticalAlignment {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescVerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die vertical Stretch Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescVerticalStretch {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescVerticalStretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die year Offset Beschreibung auf.
        /// </summary>
        public static string PropertiesDictionary_DescYearOffset {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescYearOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die add Checksum Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAddChecksum {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAddChecksum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die allow Auto Scaling Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAllowAutoScaling {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAllowAutoScaling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die allow Word Wrap Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAllowWordWrap {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAllowWordWrap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die angle Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAngle {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die anti Alias Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAntiAlias {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAntiAlias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die attached Template Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAttachedTemplate {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAttachedTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die aztec Code Byte Encoding Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAztecCodeByteEncodingName {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAztecCodeByteEncodingName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die aztec Code Error Correction Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAztecCodeErrorCorrection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAztecCodeErrorCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die aztec Code Format Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAztecCodeFormat {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAztecCodeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die aztec Code Module Size Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAztecCodeModuleSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAztecCodeModuleSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die aztec Code Process Tilde Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAztecCodeProcessTilde {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAztecCodeProcessTilde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die aztec Code Rune Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameAztecCodeRune {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameAztecCodeRune", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die background Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBackground {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die barcode Alignment Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBarcodeAlignment {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBarcodeAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die bar Color Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBarColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBarColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die bar Height Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBarHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBarHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die bar Ratio Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBarRatio {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBarRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die bar Width Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBarWidth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBarWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die bearer Bar Style Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBearerBarStyle {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBearerBarStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die bearer Bar Width Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameBearerBarWidth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameBearerBarWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die codabar Start Char Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCodabarStartChar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCodabarStartChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die codabar Stop Char Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCodabarStopChar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCodabarStopChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die code Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCode {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die code128 Char Set Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCode128CharSet {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCode128CharSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die code16k Mode Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCode16kMode {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCode16kMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die conform To Standard Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameConformToStandard {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameConformToStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die copies Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCopies {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCopies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die corner Radius Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCornerRadius {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCornerRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die custom Prompt Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCustomPrompt {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCustomPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die cut Every Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCutEvery {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCutEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die cut Offset1 Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCutOffset1 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCutOffset1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die cut Offset2 Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCutOffset2 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCutOffset2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die cut Operation Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCutOperation {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCutOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die cutter Mode Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameCutterMode {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameCutterMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Byte Encoding Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixByteEncoding {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixByteEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Encoding Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixEncoding {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Format Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixFormat {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Is Uid Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixIsUid {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixIsUid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Module Size Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixModuleSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixModuleSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Process Tilde Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixProcessTilde {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixProcessTilde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Symbol Count Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixSymbolCount {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixSymbolCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix Symbol Index Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixSymbolIndex {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixSymbolIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix UID Code01 Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixUidCode01 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixUidCode01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix UID Code02 Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixUidCode02 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixUidCode02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix UID Code03 Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixUidCode03 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixUidCode03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die data Matrix UID Code04 Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDataMatrixUidCode04 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDataMatrixUidCode04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die day Offset Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDayOffset {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDayOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die delimiter Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDelimiter {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDelimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die depth Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDepth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die description Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDescription {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die display Checksum Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDisplayChecksum {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDisplayChecksum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die display Human Readable Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDisplayHumanReadable {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDisplayHumanReadable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die display Light Margin Indicator Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDisplayLightMarginIndicator {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDisplayLightMarginIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die display Start Stop Char Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDisplayStartStopChar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDisplayStartStopChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die do Not Print Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameDoNotPrint {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameDoNotPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die effect Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameEffect {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameEffect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die enable Word Wrap Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameEnableWordWrap {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameEnableWordWrap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die extended Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameExtended {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameExtended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die feed Direction Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFeedDirection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die field Of View Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFieldOfView {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFieldOfView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die fill Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFill {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die flow Direction Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFlowDirection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFlowDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die font Color Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFontColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFontColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die font Family Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFontFamily {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFontFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die font Side Color Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFontSideColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFontSideColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die font Size Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFontSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die font Style Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFontStyle {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFontStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die font Weight Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameFontWeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameFontWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die force Delimiter Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameForceDelimiter {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameForceDelimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die gap Height Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameGapHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameGapHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die guard Bar Height Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameGuardBarHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameGuardBarHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die heat Setting Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameHeatSetting {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameHeatSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die horizontal Alignment Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameHorizontalAlignment {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameHorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die horizontal Stretch Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameHorizontalStretch {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameHorizontalStretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die human Readable Alignment Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameHumanReadableAlignment {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameHumanReadableAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die human Readable Color Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameHumanReadableColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameHumanReadableColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die human Readable Offset Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameHumanReadableOffset {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameHumanReadableOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die image Opacity Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameImageOpacity {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameImageOpacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die isbt128 Data Structure Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameIsbt128DataStructure {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameIsbt128DataStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die is Strikethrough Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameIsStrikethrough {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameIsStrikethrough", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die is Underline Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameIsUnderline {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameIsUnderline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die label Type Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameLabelType {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameLabelType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die line Color Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameLineColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameLineColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die line Spacing Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameLineSpacing {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameLineSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die line Style Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameLineStyle {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameLineStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die line Thickness Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameLineThickness {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameLineThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die look Direction Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameLookDirection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameLookDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die maxi Code Mode Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameMaxiCodeMode {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameMaxiCodeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die maxi Code Process Tilde Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameMaxiCodeProcessTilde {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameMaxiCodeProcessTilde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die maxi Code Symbol Count Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameMaxiCodeSymbolCount {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameMaxiCodeSymbolCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft die maxi Code Symbol Index Name auf.
        /// </summary>
        public static string PropertiesDictionary_NameMaxiCodeSymbolIndex {
            get {
                return ResourceManager.GetString("PropertiesDictionary_NameMaxiCodeSymbolIndex", resourceCulture);
            }
        }
    }
}
