namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {
        
        public static string PropertiesDictionary_BarcodeCode39Category {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22206), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_BarcodeGs1DatabarExpandedStackedCategory {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22291), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_BarcodePdf417Category {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22414), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22499), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeAztecCode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22572), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeCodabar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22663), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeDatamatrix {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22750), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeEanUpc {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22843), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeIsbt {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(22928), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeMaxicode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23009), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeMicr {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23098), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeMsi {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23179), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodePharmacode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23258), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodePlanet {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23351), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodePostalState {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23436), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodePostnet {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23531), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeQrCode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23618), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeQuietZone {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23703), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeTelepen {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23794), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeUspsFim {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23881), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBarcodeUspsHorizontalBars {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(23968), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBearerBars {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24077), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryBorder {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24156), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryDataSource {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24227), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryDataSourceDate {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24306), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryDataSourceIncremental {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24393), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryElement {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24494), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryFont {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24567), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryGeneral {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24634), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryHumanReadable {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24707), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryImage {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24792), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryLine {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24861), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryOffset {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24928), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryPath {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(24999), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryPrinter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25066), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryPrinterCutterMode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25139), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryPrinterSensorType {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25232), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryTable {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25325), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryTemplate {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25394), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryTextBox {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25469), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_CategoryViewport {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25542), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAddChecksum {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25617), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAllowAutoScaling {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25690), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAllowWordWrap {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25773), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAngle {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25850), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAntiAlias {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25911), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAttachedTemplate {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(25980), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAztecCodeByteEncodingName {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26063), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAztecCodeErrorCorrection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26164), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAztecCodeFormat {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26263), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAztecCodeModuleSize {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26344), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAztecCodeProcessTilde {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26433), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescAztecCodeRune {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26526), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBackground {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26603), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBarcodeAlignment {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26674), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBarColor {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26757), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBarHeight {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26824), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBarRatio {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26893), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBarWidth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(26960), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBearerBarStyle {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27027), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescBearerBarWidth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27106), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCodabarStartChar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27185), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCodabarStopChar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27268), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27349), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCode128CharSet {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27408), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCode16kMode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27487), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescConformToStandard {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27560), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCopies {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27645), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCornerRadius {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27708), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCustomPrompt {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27783), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCutEvery {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27858), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCutOffset1 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27925), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCutOffset2 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(27996), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCutOperation {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28067), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescCutterMode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28142), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixByteEncoding {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28213), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixEncoding {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28308), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixFormat {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28395), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixIsUid {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28478), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixModuleSize {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28559), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixProcessTilde {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28650), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixSymbolCount {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28745), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixSymbolIndex {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28838), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixUidCode01 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(28931), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixUidCode02 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29020), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixUidCode03 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29109), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDataMatrixUidCode04 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29198), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDayOffset {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29287), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDelimiter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29356), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDepth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29425), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29486), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDisplayChecksum {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29559), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDisplayHumanReadable {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29640), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDisplayLightMarginIndicator {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29731), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDisplayStartStopChar {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29836), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescDoNotPrint {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29927), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescEffect {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(29998), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescEnableWordWrap {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30061), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescExtended {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30140), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFeedDirection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30207), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFieldOfView {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30284), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFill {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30357), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFlowDirection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30416), resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_DescFontColor {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(30493), resourceCulture);
            }
        }
    }
}
