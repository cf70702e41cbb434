namespace LandeVio.UI.Core.Resources.Strings {
    public sealed partial class General {

        public static string AnyFileFilter {
            get {
                return ResourceManager.GetString("AnyFileFilter", resourceCulture);
            }
        }
        public static string ArgumentOutOfRangeException {
            get {
                return ResourceManager.GetString("ArgumentOutOfRangeException", resourceCulture);
            }
        }
        public static string ClipboardFormat {
            get {
                return ResourceManager.GetString("ClipboardFormat", resourceCulture);
            }
        }
        public static string DefaultMessageTemplate01 {
            get {
                return ResourceManager.GetString("DefaultMessageTemplate01", resourceCulture);
            }
        }
        public static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
            }
        }
        public static string EnumDictionary_LabelPaperSizesPrinterSelected {
            get {
                return ResourceManager.GetString("EnumDictionary_LabelPaperSizesPrinterSelected", resourceCulture);
            }
        }
        public static string EnumDictionary_LabelPaperSizesUserDefined {
            get {
                return ResourceManager.GetString("EnumDictionary_LabelPaperSizesUserDefined", resourceCulture);
            }
        }
        public static string ExcelFilter {
            get {
                return ResourceManager.GetString("ExcelFilter", resourceCulture);
            }
        }
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        public static string FileOpenError {
            get {
                return ResourceManager.GetString("FileOpenError", resourceCulture);
            }
        }
        public static string PrinterStatus {
            get {
                return ResourceManager.GetString("PrinterStatus", resourceCulture);
            }
        }
        public static string PrinterStatusError {
            get {
                return ResourceManager.GetString("PrinterStatusError", resourceCulture);
            }
        }
        public static string TemplateExt {
            get {
                return ResourceManager.GetString("TemplateExt", resourceCulture);
            }
        }
        public static string TemplateTableExt {
            get {
                return ResourceManager.GetString("TemplateTableExt", resourceCulture);
            }
        }
    }
}
