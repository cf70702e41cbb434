namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {
        
        public static string PropertiesDictionary_NameMICRCharHeight {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(46858), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameMICRCharSpacing {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(46937), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameMICRCharWidths {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47018), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameMicroPdf417Version {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47097), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameMicroQrCodeVersion {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47184), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameMonthOffset {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47271), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameMsiChecksum {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47344), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameName {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47417), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameNumDigits {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47476), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameOffsetX {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47545), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameOffsetY {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47610), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameOpacity {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47675), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameOrientation {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47740), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameOrigin {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47813), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePathColor {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47876), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePause {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(47945), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417AspectRatio {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48006), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417ByteEncodingName {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48091), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417Compression {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48186), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417ErrorCorrection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48271), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417MaxColumns {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48364), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417MaxRows {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48447), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePdf417Truncated {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48524), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePerforateAfter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48605), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePerforateBefore {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48684), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePerforationDepth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48765), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePharmacodeBarsSpacing {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48848), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePharmacodeThickBarWidth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(48941), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePharmacodeThinBarWidth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49038), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePlanetHeightShortBar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49133), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePlanetHeightTallBar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49224), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePosition {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49313), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePostal4StateAddStartStopChar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49380), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePostal4StateBarsSpacing {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49487), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePostal4StateTrackerBarHeight {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49584), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePostal4StateTrackerBarWidth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49691), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePostnetHeightShortBar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49796), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePostnetHeightTallBar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49889), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePrinter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(49980), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePrintSpeed {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50045), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NamePrompt {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50116), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQRCodeByteEncodingName {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50179), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQRCodeEncoding {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50274), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQRCodeErrorCorrectionLevel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50353), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQRCodeModuleSize {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50456), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQRCodeProcessTilde {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50539), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQRCodeVersion {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50626), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQuantity {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50703), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQuietZoneBottom {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50770), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQuietZoneLeft {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50851), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQuietZoneRight {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(50928), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameQuietZoneTop {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51007), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameResetSequence {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51082), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameRotateDuplexPrint {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51159), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameScaledFontSize {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51244), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameSegmentsPerRow {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51323), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameSensorType {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51402), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameSets {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51473), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameShowPath {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51532), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameSize {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51599), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameSpaceCorrection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51658), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameStep {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51739), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameStretch {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51798), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameSymbology {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51863), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTable {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51932), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTableColumn {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(51993), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTableColumn1 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52066), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTableColumn2 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52141), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTableColumn3 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52216), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTableColumn4 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52291), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTableColumn5 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52366), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTelepenEncoding {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52441), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTemplate {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52522), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTemplateOffsetX {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52589), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTemplateOffsetY {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52670), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameText {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52751), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameTextTracking {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52810), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUpDirection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52885), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUpperCase {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(52958), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUseGuardBars {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53027), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUseLeadingZeros {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53102), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUserDateFormat {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53183), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUserDelimiter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53262), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUspsFimPattern {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53339), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameUspsHorizontalBarsCount {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53418), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameValue {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53515), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameVerticalAlignment {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53576), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameVerticalStretch {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53661), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_NameYearOffset {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53742), resourceCulture);
            }
        }
        
        public static string Protect {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53813), resourceCulture);
            }
        }
        
        public static string QRCode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53828), resourceCulture);
            }
        }
        
        public static string Quantity {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53841), resourceCulture);
            }
        }
        
        public static string QuickPreview {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53858), resourceCulture);
            }
        }
        
        public static string QuickPrint {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53883), resourceCulture);
            }
        }
        
        public static string Radius {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53904), resourceCulture);
            }
        }
        
        public static string RecentDocuments {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53917), resourceCulture);
            }
        }
        
        public static string Rectangle {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53948), resourceCulture);
            }
        }
        
        public static string Redo {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53967), resourceCulture);
            }
        }
        
        public static string Register {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53976), resourceCulture);
            }
        }
        
        public static string Repeat {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(53993), resourceCulture);
            }
        }
        
        public static string Replace {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(54006), resourceCulture);
            }
        }
        
        public static string ReplaceWithSequence {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(54021), resourceCulture);
            }
        }
        
        public static string ReverseOrder {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(54060), resourceCulture);
            }
        }
        
        public static string RFID {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(54085), resourceCulture);
            }
        }
        
        public static string RibbonTabHome {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(54094), resourceCulture);
            }
        }
        
        public static string RibbonTabInsert {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(54121), resourceCulture);
            }
        }
    }
}
