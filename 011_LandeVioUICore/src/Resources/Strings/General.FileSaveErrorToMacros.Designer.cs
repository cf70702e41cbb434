namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {

        public static string FileSaveError {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14773), resourceCulture);
            }
        }
        public static string FileToConvert {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14800), resourceCulture);
            }
        }
        public static string Fill {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14827), resourceCulture);
            }
        }
        public static string FillColor {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14836), resourceCulture);
            }
        }
        public static string FillLeadingZeros {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14855), resourceCulture);
            }
        }
        public static string Find {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14888), resourceCulture);
            }
        }
        public static string Finish {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14897), resourceCulture);
            }
        }
        public static string Flip {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14910), resourceCulture);
            }
        }
        public static string Font {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14919), resourceCulture);
            }
        }
        public static string FontColor {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14928), resourceCulture);
            }
        }
        public static string Format {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14947), resourceCulture);
            }
        }
        public static string FormatDate {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14960), resourceCulture);
            }
        }
        public static string FormatPainter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(14981), resourceCulture);
            }
        }
        public static string FormatPainterScreenTip {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15008), resourceCulture);
            }
        }
        public static string Gap {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15053), resourceCulture);
            }
        }
        public static string GeneralOptions {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15060), resourceCulture);
            }
        }
        public static string GifFileFilter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15089), resourceCulture);
            }
        }
        public static string Greeting {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15116), resourceCulture);
            }
        }
        public static string Group {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15133), resourceCulture);
            }
        }
        public static string GroupJobPropertiesCaption {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15144), resourceCulture);
            }
        }
        public static string GroupJobPropertiesTitle {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15195), resourceCulture);
            }
        }
        public static string GroupNotFound {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15242), resourceCulture);
            }
        }
        public static string GroupOrJobName {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15269), resourceCulture);
            }
        }
        public static string GroupPrintCopiesPrompt {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15298), resourceCulture);
            }
        }
        public static string GroupPrintJobLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15343), resourceCulture);
            }
        }
        public static string GroupPrintPauseLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15380), resourceCulture);
            }
        }
        public static string GroupPrintPrinterLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15421), resourceCulture);
            }
        }
        public static string GroupPrintPromptLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15466), resourceCulture);
            }
        }
        public static string GroupPrintSetsLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15509), resourceCulture);
            }
        }
        public static string GroupPrintSetsPrompt {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15548), resourceCulture);
            }
        }
        public static string GroupPrintTagLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15589), resourceCulture);
            }
        }
        public static string GrowFont {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15626), resourceCulture);
            }
        }
        public static string Heat {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15643), resourceCulture);
            }
        }
        public static string Height {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15652), resourceCulture);
            }
        }
        public static string Help {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15665), resourceCulture);
            }
        }
        public static string Horizontal {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15674), resourceCulture);
            }
        }
        public static string Image {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15695), resourceCulture);
            }
        }
        public static string ImagePath {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15706), resourceCulture);
            }
        }
        public static string Import {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15725), resourceCulture);
            }
        }
        public static string ImportCompletedSuccessfully {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15738), resourceCulture);
            }
        }
        public static string ImportCompletedWithErrors {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15793), resourceCulture);
            }
        }
        public static string ImportConfirmMessage {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15844), resourceCulture);
            }
        }
        public static string ImportFailMessage {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15885), resourceCulture);
            }
        }
        public static string ImportText {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15920), resourceCulture);
            }
        }
        public static string ImportTool {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15941), resourceCulture);
            }
        }
        public static string ImportWorking {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15962), resourceCulture);
            }
        }
        public static string In {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15989), resourceCulture);
            }
        }
        public static string IncreaseIndent {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(15994), resourceCulture);
            }
        }
        public static string Increment {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16023), resourceCulture);
            }
        }
        public static string IncrementalDesignNotSaved {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16042), resourceCulture);
            }
        }
        public static string IncrementFieldCode {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16093), resourceCulture);
            }
        }
        public static string InputGroup {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16130), resourceCulture);
            }
        }
        public static string Insert {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16151), resourceCulture);
            }
        }
        public static string InsertColumn {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16164), resourceCulture);
            }
        }
        public static string InsertRow {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16189), resourceCulture);
            }
        }
        public static string InsertRows {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16208), resourceCulture);
            }
        }
        public static string Interleaved2of5 {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16229), resourceCulture);
            }
        }
        public static string Interval {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16260), resourceCulture);
            }
        }
        public static string InvalidPassword {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16277), resourceCulture);
            }
        }
        public static string Italic {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16308), resourceCulture);
            }
        }
        public static string JpegFileFilter {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16321), resourceCulture);
            }
        }
        public static string LabalManagerGapMarkOffset {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16350), resourceCulture);
            }
        }
        public static string Label {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16401), resourceCulture);
            }
        }
        public static string LabelConverterCaption {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16412), resourceCulture);
            }
        }
        public static string LabelConverterTitle {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16455), resourceCulture);
            }
        }
        public static string LabelDesignDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16494), resourceCulture);
            }
        }
        public static string LabelDesignGuide {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16539), resourceCulture);
            }
        }
        public static string LabelManager {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16572), resourceCulture);
            }
        }
        public static string LabelManagerConfirmDeleteLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16597), resourceCulture);
            }
        }
        public static string LabelManagerConfirmOverwriteLabel {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16658), resourceCulture);
            }
        }
        public static string LabelManagerFinishInstructions {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16725), resourceCulture);
            }
        }
        public static string LabelManagerGapMarkWidth {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16786), resourceCulture);
            }
        }
        public static string LabelManagerGroupsAndMargins {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16835), resourceCulture);
            }
        }
        public static string LabelManagerGroupsAndMarginsDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16892), resourceCulture);
            }
        }
        public static string LabelManagerNameFieldRequired {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(16971), resourceCulture);
            }
        }
        public static string LabelManagerPageLayout {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17030), resourceCulture);
            }
        }
        public static string LabelManagerPageLayoutDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17075), resourceCulture);
            }
        }
        public static string LabelManagerPaperSizeFieldRequired {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17142), resourceCulture);
            }
        }
        public static string LabelManagerRfid {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17211), resourceCulture);
            }
        }
        public static string LabelManagerRfidDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17244), resourceCulture);
            }
        }
        public static string LabelManagerSizeAndShape {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17299), resourceCulture);
            }
        }
        public static string LabelManagerSizeAndShapeDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17348), resourceCulture);
            }
        }
        public static string LabelManagerThermalTransferSettings {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17419), resourceCulture);
            }
        }
        public static string LabelManagerThermalTransferSettingsDescription {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17490), resourceCulture);
            }
        }
        public static string LabelNotFound {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17583), resourceCulture);
            }
        }
        public static string Labels {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17610), resourceCulture);
            }
        }
        public static string LabelsCollection {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17623), resourceCulture);
            }
        }
        public static string LabelSelectorDelete {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17656), resourceCulture);
            }
        }
        public static string LabelSelectorEdit {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17695), resourceCulture);
            }
        }
        public static string LabelSelectorNew {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17730), resourceCulture);
            }
        }
        public static string LabelWizard {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17763), resourceCulture);
            }
        }
        public static string LabelWizardAddBorder {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17786), resourceCulture);
            }
        }
        public static string LabelWizardAddElementInstructions {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17827), resourceCulture);
            }
        }
        public static string LabelWizardContinueInstruction {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17894), resourceCulture);
            }
        }
        public static string LabelWizardLayout {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17955), resourceCulture);
            }
        }
        public static string Language {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(17990), resourceCulture);
            }
        }
        public static string LanguageSettingMessage {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18007), resourceCulture);
            }
        }
        public static string LayoutSideBySide {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18052), resourceCulture);
            }
        }
        public static string LayoutStacked {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18085), resourceCulture);
            }
        }
        public static string LeadingZeros {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18112), resourceCulture);
            }
        }
        public static string Left {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18137), resourceCulture);
            }
        }
        public static string Length {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18146), resourceCulture);
            }
        }
        public static string LicensedText {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18159), resourceCulture);
            }
        }
        public static string LicenseKey {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18184), resourceCulture);
            }
        }
        public static string LicenseKeyNotValid {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18205), resourceCulture);
            }
        }
        public static string LicenseKeyValid {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18242), resourceCulture);
            }
        }
        public static string LicenseSeatCountExceeded {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18273), resourceCulture);
            }
        }
        public static string Line {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18322), resourceCulture);
            }
        }
        public static string LineColor {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18331), resourceCulture);
            }
        }
        public static string LocateNextCell {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18350), resourceCulture);
            }
        }
        public static string Lock {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18379), resourceCulture);
            }
        }
        public static string LockDesign {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18388), resourceCulture);
            }
        }
        public static string LockTable {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18409), resourceCulture);
            }
        }
        public static string LowerCase {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18428), resourceCulture);
            }
        }
        public static string Macros {
            get {
                return ResourceManager.GetString(Bootstrap.StringPool.ReadPooledString(18447), resourceCulture);
            }
        }
    }
}
