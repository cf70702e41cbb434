namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {
        
        public static string PropertiesDictionary_DescFontFamily {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescFontFamily", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFontSideColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescFontSideColor", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFontSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescFontSize", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFontStyle {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescFontStyle", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFontWeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescFontWeight", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescForceDelimiter {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescForceDelimiter", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescGapHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescGapHeight", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescGuardBarHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescGuardBarHeight", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescHeatSetting {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescHeatSetting", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescHorizontalAlignment {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescHorizontalAlignment", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescHorizontalStretch {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescHorizontalStretch", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescHumanReadableAlignment {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescHumanReadableAlignment", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescHumanReadableColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescHumanReadableColor", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescHumanReadableOffset {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescHumanReadableOffset", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescImageOpacity {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescImageOpacity", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescIsbt128DataStructure {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescIsbt128DataStructure", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescIsStrikethrough {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescIsStrikethrough", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescIsUnderline {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescIsUnderline", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescLabelType {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescLabelType", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescLineColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescLineColor", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescLineSpacing {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescLineSpacing", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescLineStyle {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescLineStyle", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescLineThickness {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescLineThickness", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescLookDirection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescLookDirection", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMaxiCodeMode {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMaxiCodeMode", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMaxiCodeProcessTilde {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMaxiCodeProcessTilde", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMaxiCodeSymbolCount {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMaxiCodeSymbolCount", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMaxiCodeSymbolIndex {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMaxiCodeSymbolIndex", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMICRCharHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMICRCharHeight", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMICRCharSpacing {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMICRCharSpacing", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMICRCharWidths {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMICRCharWidths", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMicroPdf417Version {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMicroPdf417Version", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMicroQrCodeVersion {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMicroQrCodeVersion", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMonthOffset {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMonthOffset", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescMsiChecksum {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescMsiChecksum", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescName {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescName", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescNumDigits {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescNumDigits", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescOffsetX {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescOffsetX", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescOffsetY {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescOffsetY", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescOpacity {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescOpacity", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescOrientation {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescOrientation", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescOrigin {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescOrigin", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPathColor {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPathColor", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPause {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPause", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417AspectRatio {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417AspectRatio", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417ByteEncodingName {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417ByteEncodingName", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417Compression {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417Compression", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417ErrorCorrection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417ErrorCorrection", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417MaxColumns {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417MaxColumns", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417MaxRows {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417MaxRows", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPdf417Truncated {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPdf417Truncated", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPerforateAfter {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPerforateAfter", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPerforateBefore {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPerforateBefore", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPerforationDepth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPerforationDepth", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPharmacodeBarsSpacing {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPharmacodeBarsSpacing", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPharmacodeThickBarWidth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPharmacodeThickBarWidth", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPharmacodeThinBarWidth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPharmacodeThinBarWidth", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPlanetHeightShortBar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPlanetHeightShortBar", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPlanetHeightTallBar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPlanetHeightTallBar", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPosition {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPosition", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPostal4StateAddStartStopChar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPostal4StateAddStartStopChar", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPostal4StateBarsSpacing {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPostal4StateBarsSpacing", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPostal4StateTrackerBarHeight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPostal4StateTrackerBarHeight", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPostal4StateTrackerBarWidth {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPostal4StateTrackerBarWidth", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPostnetHeightShortBar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPostnetHeightShortBar", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPostnetHeightTallBar {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPostnetHeightTallBar", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPrinter {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPrinter", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPrintSpeed {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPrintSpeed", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescPrompt {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescPrompt", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQRCodeByteEncodingName {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQRCodeByteEncodingName", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQRCodeEncoding {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQRCodeEncoding", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQRCodeErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQRCodeErrorCorrectionLevel", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQRCodeModuleSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQRCodeModuleSize", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQRCodeProcessTilde {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQRCodeProcessTilde", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQRCodeVersion {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQRCodeVersion", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQuantity {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQuantity", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQuietZoneBottom {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQuietZoneBottom", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQuietZoneLeft {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQuietZoneLeft", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQuietZoneRight {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQuietZoneRight", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescQuietZoneTop {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescQuietZoneTop", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescResetSequence {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescResetSequence", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescRotateDuplexPrint {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescRotateDuplexPrint", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescScaledFontSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescScaledFontSize", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescSegmentsPerRow {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescSegmentsPerRow", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescSensorType {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescSensorType", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescSets {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescSets", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescShowPath {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescShowPath", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescSize {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescSize", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescSpaceCorrection {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescSpaceCorrection", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescStep {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescStep", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescStretch {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescStretch", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescSymbology {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescSymbology", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTable {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTable", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTableColumn {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTableColumn", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTableColumn1 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTableColumn1", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTableColumn2 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTableColumn2", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTableColumn3 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTableColumn3", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTableColumn4 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTableColumn4", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTableColumn5 {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTableColumn5", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTelepenEncoding {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTelepenEncoding", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTemplate {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTemplate", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTemplateOffsetX {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTemplateOffsetX", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescTemplateOffsetY {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescTemplateOffsetY", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescText {
            get {
                return ResourceManager.GetString("PropertiesDictionary_DescText", resourceCulture);
            }
        }
    }
}
