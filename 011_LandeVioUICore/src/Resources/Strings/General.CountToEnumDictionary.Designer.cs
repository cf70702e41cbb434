namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {
        
        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        public static string CurrentLabelIs {
            get {
                return ResourceManager.GetString("CurrentLabelIs", resourceCulture);
            }
        }
        
        public static string CurrentVersion {
            get {
                return ResourceManager.GetString("CurrentVersion", resourceCulture);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        public static string CutColumn {
            get {
                return ResourceManager.GetString("CutColumn", resourceCulture);
            }
        }
        
        public static string CutScreenTip {
            get {
                return ResourceManager.GetString("CutScreenTip", resourceCulture);
            }
        }
        
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        public static string DatabaseConnectionErrorMessage {
            get {
                return ResourceManager.GetString("DatabaseConnectionErrorMessage", resourceCulture);
            }
        }
        
        public static string DatabaseImportAutoRefresh {
            get {
                return ResourceManager.GetString("DatabaseImportAutoRefresh", resourceCulture);
            }
        }
        
        public static string DatabaseImportCaption {
            get {
                return ResourceManager.GetString("DatabaseImportCaption", resourceCulture);
            }
        }
        
        public static string DatabaseImportErrorMessage {
            get {
                return ResourceManager.GetString("DatabaseImportErrorMessage", resourceCulture);
            }
        }
        
        public static string DatabaseImportIncludeColumnNames {
            get {
                return ResourceManager.GetString("DatabaseImportIncludeColumnNames", resourceCulture);
            }
        }
        
        public static string DatabaseImportTitle {
            get {
                return ResourceManager.GetString("DatabaseImportTitle", resourceCulture);
            }
        }
        
        public static string DatabaseName {
            get {
                return ResourceManager.GetString("DatabaseName", resourceCulture);
            }
        }
        
        public static string DatabasePassword {
            get {
                return ResourceManager.GetString("DatabasePassword", resourceCulture);
            }
        }
        
        public static string DatabaseRefreshErrorMessage {
            get {
                return ResourceManager.GetString("DatabaseRefreshErrorMessage", resourceCulture);
            }
        }
        
        public static string DatabaseServer {
            get {
                return ResourceManager.GetString("DatabaseServer", resourceCulture);
            }
        }
        
        public static string DatabaseUsername {
            get {
                return ResourceManager.GetString("DatabaseUsername", resourceCulture);
            }
        }
        
        public static string DataMatrix {
            get {
                return ResourceManager.GetString("DataMatrix", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DateFieldCode {
            get {
                return ResourceManager.GetString("DateFieldCode", resourceCulture);
            }
        }
        
        public static string DateHelperAddDateSeparator {
            get {
                return ResourceManager.GetString("DateHelperAddDateSeparator", resourceCulture);
            }
        }
        
        public static string DateHelperAddSpace {
            get {
                return ResourceManager.GetString("DateHelperAddSpace", resourceCulture);
            }
        }
        
        public static string DateHelperAddTimeSeparator {
            get {
                return ResourceManager.GetString("DateHelperAddTimeSeparator", resourceCulture);
            }
        }
        
        public static string DateHelperAMPM {
            get {
                return ResourceManager.GetString("DateHelperAMPM", resourceCulture);
            }
        }
        
        public static string DateHelperDateTab {
            get {
                return ResourceManager.GetString("DateHelperDateTab", resourceCulture);
            }
        }
        
        public static string DateHelperDayOfMonth {
            get {
                return ResourceManager.GetString("DateHelperDayOfMonth", resourceCulture);
            }
        }
        
        public static string DateHelperDayOfWeek {
            get {
                return ResourceManager.GetString("DateHelperDayOfWeek", resourceCulture);
            }
        }
        
        public static string DateHelperDayOfYear {
            get {
                return ResourceManager.GetString("DateHelperDayOfYear", resourceCulture);
            }
        }
        
        public static string DateHelperDetails {
            get {
                return ResourceManager.GetString("DateHelperDetails", resourceCulture);
            }
        }
        
        public static string DateHelperFormatString {
            get {
                return ResourceManager.GetString("DateHelperFormatString", resourceCulture);
            }
        }
        
        public static string DateHelperHour {
            get {
                return ResourceManager.GetString("DateHelperHour", resourceCulture);
            }
        }
        
        public static string DateHelperLongDay {
            get {
                return ResourceManager.GetString("DateHelperLongDay", resourceCulture);
            }
        }
        
        public static string DateHelperLongMonth {
            get {
                return ResourceManager.GetString("DateHelperLongMonth", resourceCulture);
            }
        }
        
        public static string DateHelperMinute {
            get {
                return ResourceManager.GetString("DateHelperMinute", resourceCulture);
            }
        }
        
        public static string DateHelperMonth {
            get {
                return ResourceManager.GetString("DateHelperMonth", resourceCulture);
            }
        }
        
        public static string DateHelperSecond {
            get {
                return ResourceManager.GetString("DateHelperSecond", resourceCulture);
            }
        }
        
        public static string DateHelperSeparator {
            get {
                return ResourceManager.GetString("DateHelperSeparator", resourceCulture);
            }
        }
        
        public static string DateHelperShortDay {
            get {
                return ResourceManager.GetString("DateHelperShortDay", resourceCulture);
            }
        }
        
        public static string DateHelperShortMonth {
            get {
                return ResourceManager.GetString("DateHelperShortMonth", resourceCulture);
            }
        }
        
        public static string DateHelperTimeSeparator {
            get {
                return ResourceManager.GetString("DateHelperTimeSeparator", resourceCulture);
            }
        }
        
        public static string DateHelperTimeTab {
            get {
                return ResourceManager.GetString("DateHelperTimeTab", resourceCulture);
            }
        }
        
        public static string DateHelperTimezone {
            get {
                return ResourceManager.GetString("DateHelperTimezone", resourceCulture);
            }
        }
        
        public static string DateHelperTitle {
            get {
                return ResourceManager.GetString("DateHelperTitle", resourceCulture);
            }
        }
        
        public static string DateHelperTZFull {
            get {
                return ResourceManager.GetString("DateHelperTZFull", resourceCulture);
            }
        }
        
        public static string DateHelperTZLong {
            get {
                return ResourceManager.GetString("DateHelperTZLong", resourceCulture);
            }
        }
        
        public static string DateHelperTZMeduim {
            get {
                return ResourceManager.GetString("DateHelperTZMeduim", resourceCulture);
            }
        }
        
        public static string DateHelperTZShort {
            get {
                return ResourceManager.GetString("DateHelperTZShort", resourceCulture);
            }
        }
        
        public static string DateHelperWeek {
            get {
                return ResourceManager.GetString("DateHelperWeek", resourceCulture);
            }
        }
        
        public static string DateHelperYear {
            get {
                return ResourceManager.GetString("DateHelperYear", resourceCulture);
            }
        }
        
        public static string DecreaseIndent {
            get {
                return ResourceManager.GetString("DecreaseIndent", resourceCulture);
            }
        }
        
        public static string DefaultNewDesignerName {
            get {
                return ResourceManager.GetString("DefaultNewDesignerName", resourceCulture);
            }
        }
        
        public static string DefaultTemplatePrinter {
            get {
                return ResourceManager.GetString("DefaultTemplatePrinter", resourceCulture);
            }
        }
        
        public static string DefaultTemplatePrinterInstructions {
            get {
                return ResourceManager.GetString("DefaultTemplatePrinterInstructions", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteColumn {
            get {
                return ResourceManager.GetString("DeleteColumn", resourceCulture);
            }
        }
        
        public static string DeleteConfirmation {
            get {
                return ResourceManager.GetString("DeleteConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteGroup {
            get {
                return ResourceManager.GetString("DeleteGroup", resourceCulture);
            }
        }
        
        public static string DeleteJob {
            get {
                return ResourceManager.GetString("DeleteJob", resourceCulture);
            }
        }
        
        public static string DeleteJobFromGroup {
            get {
                return ResourceManager.GetString("DeleteJobFromGroup", resourceCulture);
            }
        }
        
        public static string DeleteRow {
            get {
                return ResourceManager.GetString("DeleteRow", resourceCulture);
            }
        }
        
        public static string DemoText {
            get {
                return ResourceManager.GetString("DemoText", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Design {
            get {
                return ResourceManager.GetString("Design", resourceCulture);
            }
        }
        
        public static string DesignerRfidCreateErrorMessage {
            get {
                return ResourceManager.GetString("DesignerRfidCreateErrorMessage", resourceCulture);
            }
        }
        
        public static string DesignWizard {
            get {
                return ResourceManager.GetString("DesignWizard", resourceCulture);
            }
        }
        
        public static string DetachLabel {
            get {
                return ResourceManager.GetString("DetachLabel", resourceCulture);
            }
        }
        
        public static string DetachTable {
            get {
                return ResourceManager.GetString("DetachTable", resourceCulture);
            }
        }
        
        public static string Distribute {
            get {
                return ResourceManager.GetString("Distribute", resourceCulture);
            }
        }
        
        public static string DistributeAutoAlign {
            get {
                return ResourceManager.GetString("DistributeAutoAlign", resourceCulture);
            }
        }
        
        public static string DistributeHorizontally {
            get {
                return ResourceManager.GetString("DistributeHorizontally", resourceCulture);
            }
        }
        
        public static string DistributeVertically {
            get {
                return ResourceManager.GetString("DistributeVertically", resourceCulture);
            }
        }
        
        public static string DoubleUnderline {
            get {
                return ResourceManager.GetString("DoubleUnderline", resourceCulture);
            }
        }
        
        public static string Drawing {
            get {
                return ResourceManager.GetString("Drawing", resourceCulture);
            }
        }
        
        public static string DuplicateElementBottom {
            get {
                return ResourceManager.GetString("DuplicateElementBottom", resourceCulture);
            }
        }
        
        public static string DuplicateElementRight {
            get {
                return ResourceManager.GetString("DuplicateElementRight", resourceCulture);
            }
        }
        
        public static string Ean13 {
            get {
                return ResourceManager.GetString("Ean13", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string Editing {
            get {
                return ResourceManager.GetString("Editing", resourceCulture);
            }
        }
        
        public static string Elements {
            get {
                return ResourceManager.GetString("Elements", resourceCulture);
            }
        }
        
        public static string EmfFileFilter {
            get {
                return ResourceManager.GetString("EmfFileFilter", resourceCulture);
            }
        }
        
        public static string EnterLicenseKey {
            get {
                return ResourceManager.GetString("EnterLicenseKey", resourceCulture);
            }
        }
        
        public static string EnterLicenseKeyCaption {
            get {
                return ResourceManager.GetString("EnterLicenseKeyCaption", resourceCulture);
            }
        }
        
        public static string EnterLicenseKeyTitle {
            get {
                return ResourceManager.GetString("EnterLicenseKeyTitle", resourceCulture);
            }
        }
        
        public static string EnterNetworkSettings {
            get {
                return ResourceManager.GetString("EnterNetworkSettings", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentAboveCenter {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentAboveCenter", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentAboveJustify {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentAboveJustify", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentAboveLeft {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentAboveLeft", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentAboveRight {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentAboveRight", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentBelowCenter {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentBelowCenter", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentBelowJustify {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentBelowJustify", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentBelowLeft {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentBelowLeft", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentBelowRight {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentBelowRight", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentLeft {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentLeft", resourceCulture);
            }
        }
        
        public static string EnumDictionary_AlignmentRight {
            get {
                return ResourceManager.GetString("EnumDictionary_AlignmentRight", resourceCulture);
            }
        }
        
        public static string EnumDictionary_BearerBarStyleFrame {
            get {
                return ResourceManager.GetString("EnumDictionary_BearerBarStyleFrame", resourceCulture);
            }
        }
        
        public static string EnumDictionary_BearerBarStyleHorizontalRules {
            get {
                return ResourceManager.GetString("EnumDictionary_BearerBarStyleHorizontalRules", resourceCulture);
            }
        }
        
        public static string EnumDictionary_BearerBarStyleNone {
            get {
                return ResourceManager.GetString("EnumDictionary_BearerBarStyleNone", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesCzechCZ {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesCzechCZ", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesEnglishGB {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesEnglishGB", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesEnglishUS {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesEnglishUS", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesFrenchFR {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesFrenchFR", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesGermanDE {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesGermanDE", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesItalianIT {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesItalianIT", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesJapanese {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesJapanese", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesKoreanKR {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesKoreanKR", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesPolishPL {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesPolishPL", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesPortuguesePT {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesPortuguesePT", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesRussianRU {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesRussianRU", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesSlovakSK {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesSlovakSK", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesSpanishES {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesSpanishES", resourceCulture);
            }
        }
        
        public static string EnumDictionary_CulturesSpanishMX {
            get {
                return ResourceManager.GetString("EnumDictionary_CulturesSpanishMX", resourceCulture);
            }
        }
    }
}
