namespace LandeVio.UI.Core.Resources.Strings {
    using System;
    
    
    public sealed partial class General {
        
        public static string MainWindowTitle {
            get {
                return ResourceManager.GetString("MainWindowTitle", resourceCulture);
            }
        }
        
        public static string MainWindowTitleDemo {
            get {
                return ResourceManager.GetString("MainWindowTitleDemo", resourceCulture);
            }
        }
        
        public static string MainWindowTitleUnlicensed {
            get {
                return ResourceManager.GetString("MainWindowTitleUnlicensed", resourceCulture);
            }
        }
        
        public static string ManageJobs {
            get {
                return ResourceManager.GetString("ManageJobs", resourceCulture);
            }
        }
        
        public static string Margins {
            get {
                return ResourceManager.GetString("Margins", resourceCulture);
            }
        }
        
        public static string ElteTixDesignFilter {
            get {
                return ResourceManager.GetString("ElteTixDesignFilter", resourceCulture);
            }
        }
        
        public static string Media {
            get {
                return ResourceManager.GetString("Media", resourceCulture);
            }
        }
        
        public static string Mirror {
            get {
                return ResourceManager.GetString("Mirror", resourceCulture);
            }
        }
        
        public static string MoreColors {
            get {
                return ResourceManager.GetString("MoreColors", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NetworkMode {
            get {
                return ResourceManager.GetString("NetworkMode", resourceCulture);
            }
        }
        
        public static string NetworkSettings {
            get {
                return ResourceManager.GetString("NetworkSettings", resourceCulture);
            }
        }
        
        public static string NetworkSettingsCaption {
            get {
                return ResourceManager.GetString("NetworkSettingsCaption", resourceCulture);
            }
        }
        
        public static string NetworkSettingsTitle {
            get {
                return ResourceManager.GetString("NetworkSettingsTitle", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string NewDataTable {
            get {
                return ResourceManager.GetString("NewDataTable", resourceCulture);
            }
        }
        
        public static string NewDoubleSidedDesign {
            get {
                return ResourceManager.GetString("NewDoubleSidedDesign", resourceCulture);
            }
        }
        
        public static string NewLabelDesign {
            get {
                return ResourceManager.GetString("NewLabelDesign", resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoColor {
            get {
                return ResourceManager.GetString("NoColor", resourceCulture);
            }
        }
        
        public static string NoTableFieldCodeValue {
            get {
                return ResourceManager.GetString("NoTableFieldCodeValue", resourceCulture);
            }
        }
        
        public static string NoTableMessage {
            get {
                return ResourceManager.GetString("NoTableMessage", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        public static string Object {
            get {
                return ResourceManager.GetString("Object", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OpenAllTable {
            get {
                return ResourceManager.GetString("OpenAllTable", resourceCulture);
            }
        }
        
        public static string OpenInDesigner {
            get {
                return ResourceManager.GetString("OpenInDesigner", resourceCulture);
            }
        }
        
        public static string OpenOdbc {
            get {
                return ResourceManager.GetString("OpenOdbc", resourceCulture);
            }
        }
        
        public static string OpenTable {
            get {
                return ResourceManager.GetString("OpenTable", resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        public static string OptionsIgnorePrintErrors {
            get {
                return ResourceManager.GetString("OptionsIgnorePrintErrors", resourceCulture);
            }
        }
        
        public static string OptionsLogPrintJobs {
            get {
                return ResourceManager.GetString("OptionsLogPrintJobs", resourceCulture);
            }
        }
        
        public static string OptionsMenu {
            get {
                return ResourceManager.GetString("OptionsMenu", resourceCulture);
            }
        }
        
        public static string OptionsReadOnlyDocuments {
            get {
                return ResourceManager.GetString("OptionsReadOnlyDocuments", resourceCulture);
            }
        }
        
        public static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }
        
        public static string OverwriteMode {
            get {
                return ResourceManager.GetString("OverwriteMode", resourceCulture);
            }
        }
        
        public static string PageSetup {
            get {
                return ResourceManager.GetString("PageSetup", resourceCulture);
            }
        }
        
        public static string PageSetupCaption {
            get {
                return ResourceManager.GetString("PageSetupCaption", resourceCulture);
            }
        }
        
        public static string PageSetupTitle {
            get {
                return ResourceManager.GetString("PageSetupTitle", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordConfirm {
            get {
                return ResourceManager.GetString("PasswordConfirm", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string PasteScreenTip {
            get {
                return ResourceManager.GetString("PasteScreenTip", resourceCulture);
            }
        }
        
        public static string PasteSpecial {
            get {
                return ResourceManager.GetString("PasteSpecial", resourceCulture);
            }
        }
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string Paths {
            get {
                return ResourceManager.GetString("Paths", resourceCulture);
            }
        }
        
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        public static string Pdf417 {
            get {
                return ResourceManager.GetString("Pdf417", resourceCulture);
            }
        }
        
        public static string PngFileFilter {
            get {
                return ResourceManager.GetString("PngFileFilter", resourceCulture);
            }
        }
        
        public static string PreferredPrinter {
            get {
                return ResourceManager.GetString("PreferredPrinter", resourceCulture);
            }
        }
        
        public static string Prefix {
            get {
                return ResourceManager.GetString("Prefix", resourceCulture);
            }
        }
        
        public static string PreMadeTemplate {
            get {
                return ResourceManager.GetString("PreMadeTemplate", resourceCulture);
            }
        }
        
        public static string PreMadeTemplateCaption {
            get {
                return ResourceManager.GetString("PreMadeTemplateCaption", resourceCulture);
            }
        }
        
        public static string PreMadeTemplateDoubleSided {
            get {
                return ResourceManager.GetString("PreMadeTemplateDoubleSided", resourceCulture);
            }
        }
        
        public static string PreMadeTemplateRotateReverseSide {
            get {
                return ResourceManager.GetString("PreMadeTemplateRotateReverseSide", resourceCulture);
            }
        }
        
        public static string PreMadeTemplateTitle {
            get {
                return ResourceManager.GetString("PreMadeTemplateTitle", resourceCulture);
            }
        }
        
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        public static string PreviewBeginMessage {
            get {
                return ResourceManager.GetString("PreviewBeginMessage", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string PrintAll {
            get {
                return ResourceManager.GetString("PrintAll", resourceCulture);
            }
        }
        
        public static string PrintAutomation {
            get {
                return ResourceManager.GetString("PrintAutomation", resourceCulture);
            }
        }
        
        public static string PrintAutomationCaption {
            get {
                return ResourceManager.GetString("PrintAutomationCaption", resourceCulture);
            }
        }
        
        public static string PrintBeginMessage {
            get {
                return ResourceManager.GetString("PrintBeginMessage", resourceCulture);
            }
        }
        
        public static string PrintCancelMessage {
            get {
                return ResourceManager.GetString("PrintCancelMessage", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_All {
            get {
                return ResourceManager.GetString("PrintDialogStrings_All", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Direct {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Direct", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Duplex {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Duplex", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_From {
            get {
                return ResourceManager.GetString("PrintDialogStrings_From", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Labels {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Labels", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_LabelSaver {
            get {
                return ResourceManager.GetString("PrintDialogStrings_LabelSaver", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_NumberOfEach {
            get {
                return ResourceManager.GetString("PrintDialogStrings_NumberOfEach", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Options {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Options", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Pages {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Pages", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Pivot {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Pivot", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_PrintLater {
            get {
                return ResourceManager.GetString("PrintDialogStrings_PrintLater", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Properties {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Properties", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Range {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Range", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_ReverseOrder {
            get {
                return ResourceManager.GetString("PrintDialogStrings_ReverseOrder", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Selection {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Selection", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Sets {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Sets", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_Skip {
            get {
                return ResourceManager.GetString("PrintDialogStrings_Skip", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_TablePrintOptions {
            get {
                return ResourceManager.GetString("PrintDialogStrings_TablePrintOptions", resourceCulture);
            }
        }
        
        public static string PrintDialogStrings_To {
            get {
                return ResourceManager.GetString("PrintDialogStrings_To", resourceCulture);
            }
        }
        
        public static string PrintEmptyTableMessage {
            get {
                return ResourceManager.GetString("PrintEmptyTableMessage", resourceCulture);
            }
        }
        
        public static string PrintEndMessage {
            get {
                return ResourceManager.GetString("PrintEndMessage", resourceCulture);
            }
        }
        
        public static string Printer {
            get {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }
        
        public static string PrintErrorMessage {
            get {
                return ResourceManager.GetString("PrintErrorMessage", resourceCulture);
            }
        }
        
        public static string PrinterSettings {
            get {
                return ResourceManager.GetString("PrinterSettings", resourceCulture);
            }
        }
        
        public static string PrintExceptionMessage {
            get {
                return ResourceManager.GetString("PrintExceptionMessage", resourceCulture);
            }
        }
        
        public static string PrintGroup {
            get {
                return ResourceManager.GetString("PrintGroup", resourceCulture);
            }
        }
        
        public static string PrintHeat {
            get {
                return ResourceManager.GetString("PrintHeat", resourceCulture);
            }
        }
        
        public static string PrintJobCancelled {
            get {
                return ResourceManager.GetString("PrintJobCancelled", resourceCulture);
            }
        }
        
        public static string PrintJobPrompt {
            get {
                return ResourceManager.GetString("PrintJobPrompt", resourceCulture);
            }
        }
        
        public static string PrintLater {
            get {
                return ResourceManager.GetString("PrintLater", resourceCulture);
            }
        }
        
        public static string PrintLaterCaption {
            get {
                return ResourceManager.GetString("PrintLaterCaption", resourceCulture);
            }
        }
        
        public static string PrintLaterPath {
            get {
                return ResourceManager.GetString("PrintLaterPath", resourceCulture);
            }
        }
        
        public static string PrintLaterTitle {
            get {
                return ResourceManager.GetString("PrintLaterTitle", resourceCulture);
            }
        }
        
        public static string PrintPreview {
            get {
                return ResourceManager.GetString("PrintPreview", resourceCulture);
            }
        }
        
        public static string PrintPreviewDetails {
            get {
                return ResourceManager.GetString("PrintPreviewDetails", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialogTitle {
            get {
                return ResourceManager.GetString("PrintPreviewDialogTitle", resourceCulture);
            }
        }
        
        public static string PrintPreviewLimit {
            get {
                return ResourceManager.GetString("PrintPreviewLimit", resourceCulture);
            }
        }
        
        public static string PrintProgressDialogTitle {
            get {
                return ResourceManager.GetString("PrintProgressDialogTitle", resourceCulture);
            }
        }
        
        public static string PrintSetup {
            get {
                return ResourceManager.GetString("PrintSetup", resourceCulture);
            }
        }
        
        public static string PrintSpeed {
            get {
                return ResourceManager.GetString("PrintSpeed", resourceCulture);
            }
        }
        
        public static string PrintStatusCaption {
            get {
                return ResourceManager.GetString("PrintStatusCaption", resourceCulture);
            }
        }
        
        public static string PrintStatusTitle {
            get {
                return ResourceManager.GetString("PrintStatusTitle", resourceCulture);
            }
        }
        
        public static string PrintTemplatesDoNotMatchError {
            get {
                return ResourceManager.GetString("PrintTemplatesDoNotMatchError", resourceCulture);
            }
        }
        
        public static string Prompt {
            get {
                return ResourceManager.GetString("Prompt", resourceCulture);
            }
        }
        
        public static string Proofing {
            get {
                return ResourceManager.GetString("Proofing", resourceCulture);
            }
        }
        
        public static string Properties {
            get {
                return ResourceManager.GetString("Properties", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_BarcodeCode128Category {
            get {
                return ResourceManager.GetString("PropertiesDictionary_BarcodeCode128Category", resourceCulture);
            }
        }
        
        public static string PropertiesDictionary_BarcodeCode16KCategory {
            get {
                return ResourceManager.GetString("PropertiesDictionary_BarcodeCode16KCategory", resourceCulture);
            }
        }
    }
}
