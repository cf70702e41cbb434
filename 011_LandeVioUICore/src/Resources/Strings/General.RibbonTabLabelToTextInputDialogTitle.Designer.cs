namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {
        
        public static string RibbonTabLabel {
            get {
                return ResourceManager.GetString("RibbonTabLabel", resourceCulture);
            }
        }
        
        public static string RibbonTabPrint {
            get {
                return ResourceManager.GetString("RibbonTabPrint", resourceCulture);
            }
        }
        
        public static string RibbonTabTable {
            get {
                return ResourceManager.GetString("RibbonTabTable", resourceCulture);
            }
        }
        
        public static string RibbonTabUtility {
            get {
                return ResourceManager.GetString("RibbonTabUtility", resourceCulture);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        public static string RotateClockwise {
            get {
                return ResourceManager.GetString("RotateClockwise", resourceCulture);
            }
        }
        
        public static string RotateCounterclockwise {
            get {
                return ResourceManager.GetString("RotateCounterclockwise", resourceCulture);
            }
        }
        
        public static string RowGroups {
            get {
                return ResourceManager.GetString("RowGroups", resourceCulture);
            }
        }
        
        public static string Rows {
            get {
                return ResourceManager.GetString("Rows", resourceCulture);
            }
        }
        
        public static string Run {
            get {
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }
        
        public static string Sample {
            get {
                return ResourceManager.GetString("Sample", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        public static string SavedGroups {
            get {
                return ResourceManager.GetString("SavedGroups", resourceCulture);
            }
        }
        
        public static string SavedJobs {
            get {
                return ResourceManager.GetString("SavedJobs", resourceCulture);
            }
        }
        
        public static string SaveLabel {
            get {
                return ResourceManager.GetString("SaveLabel", resourceCulture);
            }
        }
        
        public static string SaveTemplate {
            get {
                return ResourceManager.GetString("SaveTemplate", resourceCulture);
            }
        }
        
        public static string ScriptExecutionError {
            get {
                return ResourceManager.GetString("ScriptExecutionError", resourceCulture);
            }
        }
        
        public static string ScriptPath {
            get {
                return ResourceManager.GetString("ScriptPath", resourceCulture);
            }
        }
        
        public static string ScriptSaveDialogCaption {
            get {
                return ResourceManager.GetString("ScriptSaveDialogCaption", resourceCulture);
            }
        }
        
        public static string ScriptSaveDialogTitle {
            get {
                return ResourceManager.GetString("ScriptSaveDialogTitle", resourceCulture);
            }
        }
        
        public static string ScriptViewCaption {
            get {
                return ResourceManager.GetString("ScriptViewCaption", resourceCulture);
            }
        }
        
        public static string ScriptViewDelete {
            get {
                return ResourceManager.GetString("ScriptViewDelete", resourceCulture);
            }
        }
        
        public static string ScriptViewEdit {
            get {
                return ResourceManager.GetString("ScriptViewEdit", resourceCulture);
            }
        }
        
        public static string ScriptViewName {
            get {
                return ResourceManager.GetString("ScriptViewName", resourceCulture);
            }
        }
        
        public static string ScriptViewNew {
            get {
                return ResourceManager.GetString("ScriptViewNew", resourceCulture);
            }
        }
        
        public static string ScriptViewPath {
            get {
                return ResourceManager.GetString("ScriptViewPath", resourceCulture);
            }
        }
        
        public static string ScriptViewRun {
            get {
                return ResourceManager.GetString("ScriptViewRun", resourceCulture);
            }
        }
        
        public static string ScriptViewRunAtStartup {
            get {
                return ResourceManager.GetString("ScriptViewRunAtStartup", resourceCulture);
            }
        }
        
        public static string ScriptViewSetAsStartup {
            get {
                return ResourceManager.GetString("ScriptViewSetAsStartup", resourceCulture);
            }
        }
        
        public static string ScriptViewTitle {
            get {
                return ResourceManager.GetString("ScriptViewTitle", resourceCulture);
            }
        }
        
        public static string SearchPath {
            get {
                return ResourceManager.GetString("SearchPath", resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectImageMenu {
            get {
                return ResourceManager.GetString("SelectImageMenu", resourceCulture);
            }
        }
        
        public static string SelectLabel {
            get {
                return ResourceManager.GetString("SelectLabel", resourceCulture);
            }
        }
        
        public static string SelectLabelInstructions {
            get {
                return ResourceManager.GetString("SelectLabelInstructions", resourceCulture);
            }
        }
        
        public static string SelectNone {
            get {
                return ResourceManager.GetString("SelectNone", resourceCulture);
            }
        }
        
        public static string SelectPrinter {
            get {
                return ResourceManager.GetString("SelectPrinter", resourceCulture);
            }
        }
        
        public static string SendBackward {
            get {
                return ResourceManager.GetString("SendBackward", resourceCulture);
            }
        }
        
        public static string SendToBack {
            get {
                return ResourceManager.GetString("SendToBack", resourceCulture);
            }
        }
        
        public static string SentenceCase {
            get {
                return ResourceManager.GetString("SentenceCase", resourceCulture);
            }
        }
        
        public static string Sequence {
            get {
                return ResourceManager.GetString("Sequence", resourceCulture);
            }
        }
        
        public static string Sets {
            get {
                return ResourceManager.GetString("Sets", resourceCulture);
            }
        }
        
        public static string Setup {
            get {
                return ResourceManager.GetString("Setup", resourceCulture);
            }
        }
        
        public static string Shape {
            get {
                return ResourceManager.GetString("Shape", resourceCulture);
            }
        }
        
        public static string SheetSize {
            get {
                return ResourceManager.GetString("SheetSize", resourceCulture);
            }
        }
        
        public static string ShowFeedDirection {
            get {
                return ResourceManager.GetString("ShowFeedDirection", resourceCulture);
            }
        }
        
        public static string ShowGrid {
            get {
                return ResourceManager.GetString("ShowGrid", resourceCulture);
            }
        }
        
        public static string ShowGuideLines {
            get {
                return ResourceManager.GetString("ShowGuideLines", resourceCulture);
            }
        }
        
        public static string ShrinkFont {
            get {
                return ResourceManager.GetString("ShrinkFont", resourceCulture);
            }
        }
        
        public static string ShrinkToFit {
            get {
                return ResourceManager.GetString("ShrinkToFit", resourceCulture);
            }
        }
        
        public static string SingleUserMode {
            get {
                return ResourceManager.GetString("SingleUserMode", resourceCulture);
            }
        }
        
        public static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        
        public static string SnapToGrid {
            get {
                return ResourceManager.GetString("SnapToGrid", resourceCulture);
            }
        }
        
        public static string Solid3DText {
            get {
                return ResourceManager.GetString("Solid3DText", resourceCulture);
            }
        }
        
        public static string SpectrumColorPickerDialogTitle {
            get {
                return ResourceManager.GetString("SpectrumColorPickerDialogTitle", resourceCulture);
            }
        }
        
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        public static string Spelling {
            get {
                return ResourceManager.GetString("Spelling", resourceCulture);
            }
        }
        
        public static string SqlCeFile {
            get {
                return ResourceManager.GetString("SqlCeFile", resourceCulture);
            }
        }
        
        public static string SqlConnectionString {
            get {
                return ResourceManager.GetString("SqlConnectionString", resourceCulture);
            }
        }
        
        public static string SqlMode {
            get {
                return ResourceManager.GetString("SqlMode", resourceCulture);
            }
        }
        
        public static string SqlServerConfiguration {
            get {
                return ResourceManager.GetString("SqlServerConfiguration", resourceCulture);
            }
        }
        
        public static string StandardColors {
            get {
                return ResourceManager.GetString("StandardColors", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string StatusMessage {
            get {
                return ResourceManager.GetString("StatusMessage", resourceCulture);
            }
        }
        
        public static string StepFive {
            get {
                return ResourceManager.GetString("StepFive", resourceCulture);
            }
        }
        
        public static string StepFour {
            get {
                return ResourceManager.GetString("StepFour", resourceCulture);
            }
        }
        
        public static string StepOne {
            get {
                return ResourceManager.GetString("StepOne", resourceCulture);
            }
        }
        
        public static string StepThree {
            get {
                return ResourceManager.GetString("StepThree", resourceCulture);
            }
        }
        
        public static string StepTwo {
            get {
                return ResourceManager.GetString("StepTwo", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string StretchToFit {
            get {
                return ResourceManager.GetString("StretchToFit", resourceCulture);
            }
        }
        
        public static string Strikethrough {
            get {
                return ResourceManager.GetString("Strikethrough", resourceCulture);
            }
        }
        
        public static string Subscript {
            get {
                return ResourceManager.GetString("Subscript", resourceCulture);
            }
        }
        
        public static string Suffix {
            get {
                return ResourceManager.GetString("Suffix", resourceCulture);
            }
        }
        
        public static string Superscript {
            get {
                return ResourceManager.GetString("Superscript", resourceCulture);
            }
        }
        
        public static string SwiftMarkFileDialogCaption {
            get {
                return ResourceManager.GetString("SwiftMarkFileDialogCaption", resourceCulture);
            }
        }
        
        public static string SwiftMarkFileDialogTitle {
            get {
                return ResourceManager.GetString("SwiftMarkFileDialogTitle", resourceCulture);
            }
        }
        
        public static string SwiftMarkFileErrorMessage {
            get {
                return ResourceManager.GetString("SwiftMarkFileErrorMessage", resourceCulture);
            }
        }
        
        public static string SwiftMarkFilePrompt {
            get {
                return ResourceManager.GetString("SwiftMarkFilePrompt", resourceCulture);
            }
        }
        
        public static string Table {
            get {
                return ResourceManager.GetString("Table", resourceCulture);
            }
        }
        
        public static string TableFillSequenceInvalidParameters {
            get {
                return ResourceManager.GetString("TableFillSequenceInvalidParameters", resourceCulture);
            }
        }
        
        public static string TableFilter {
            get {
                return ResourceManager.GetString("TableFilter", resourceCulture);
            }
        }
        
        public static string TableName {
            get {
                return ResourceManager.GetString("TableName", resourceCulture);
            }
        }
        
        public static string TablePasteError {
            get {
                return ResourceManager.GetString("TablePasteError", resourceCulture);
            }
        }
        
        public static string TableSequenceCaption {
            get {
                return ResourceManager.GetString("TableSequenceCaption", resourceCulture);
            }
        }
        
        public static string TableSequenceTitle {
            get {
                return ResourceManager.GetString("TableSequenceTitle", resourceCulture);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        public static string TemplateDesigner {
            get {
                return ResourceManager.GetString("TemplateDesigner", resourceCulture);
            }
        }
        
        public static string TemplateDesignFilter {
            get {
                return ResourceManager.GetString("TemplateDesignFilter", resourceCulture);
            }
        }
        
        public static string TemplateHeat {
            get {
                return ResourceManager.GetString("TemplateHeat", resourceCulture);
            }
        }
        
        public static string TemplateSpeed {
            get {
                return ResourceManager.GetString("TemplateSpeed", resourceCulture);
            }
        }
        
        public static string Test {
            get {
                return ResourceManager.GetString("Test", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string TextFileFilter {
            get {
                return ResourceManager.GetString("TextFileFilter", resourceCulture);
            }
        }
        
        public static string TextImportCharacterSet {
            get {
                return ResourceManager.GetString("TextImportCharacterSet", resourceCulture);
            }
        }
        
        public static string TextImportDelimited {
            get {
                return ResourceManager.GetString("TextImportDelimited", resourceCulture);
            }
        }
        
        public static string TextImportDelimitedCaption {
            get {
                return ResourceManager.GetString("TextImportDelimitedCaption", resourceCulture);
            }
        }
        
        public static string TextImportDelimitedDescription {
            get {
                return ResourceManager.GetString("TextImportDelimitedDescription", resourceCulture);
            }
        }
        
        public static string TextImportDelimiter {
            get {
                return ResourceManager.GetString("TextImportDelimiter", resourceCulture);
            }
        }
        
        public static string TextImportDelimiterComma {
            get {
                return ResourceManager.GetString("TextImportDelimiterComma", resourceCulture);
            }
        }
        
        public static string TextImportDelimiterOther {
            get {
                return ResourceManager.GetString("TextImportDelimiterOther", resourceCulture);
            }
        }
        
        public static string TextImportDelimiterSemiColon {
            get {
                return ResourceManager.GetString("TextImportDelimiterSemiColon", resourceCulture);
            }
        }
        
        public static string TextImportDelimiterSpace {
            get {
                return ResourceManager.GetString("TextImportDelimiterSpace", resourceCulture);
            }
        }
        
        public static string TextImportDelimiterTab {
            get {
                return ResourceManager.GetString("TextImportDelimiterTab", resourceCulture);
            }
        }
        
        public static string TextImportFirstRow {
            get {
                return ResourceManager.GetString("TextImportFirstRow", resourceCulture);
            }
        }
        
        public static string TextImportFixedCaption {
            get {
                return ResourceManager.GetString("TextImportFixedCaption", resourceCulture);
            }
        }
        
        public static string TextImportFixedDescription {
            get {
                return ResourceManager.GetString("TextImportFixedDescription", resourceCulture);
            }
        }
        
        public static string TextImportFixedInstructions {
            get {
                return ResourceManager.GetString("TextImportFixedInstructions", resourceCulture);
            }
        }
        
        public static string TextImportFixedLength {
            get {
                return ResourceManager.GetString("TextImportFixedLength", resourceCulture);
            }
        }
        
        public static string TextImportTextQualifier {
            get {
                return ResourceManager.GetString("TextImportTextQualifier", resourceCulture);
            }
        }
        
        public static string TextImportWizardCaption {
            get {
                return ResourceManager.GetString("TextImportWizardCaption", resourceCulture);
            }
        }
        
        public static string TextImportWizardTitle {
            get {
                return ResourceManager.GetString("TextImportWizardTitle", resourceCulture);
            }
        }
        
        public static string TextInputDialogTitle {
            get {
                return ResourceManager.GetString("TextInputDialogTitle", resourceCulture);
            }
        }
    }
}
