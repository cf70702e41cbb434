namespace LandeVio.UI.Core.Resources.Strings
{
    public sealed partial class General
    {
        public static string TextOnAPath
        {
            get
            {
                return ResourceManager.GetString("TextOnAPath", resourceCulture);
            }
        }
        public static string TextOnAPathDefaultText
        {
            get
            {
                return ResourceManager.GetString("TextOnAPathDefaultText", resourceCulture);
            }
        }
        public static string ThemeColors
        {
            get
            {
                return ResourceManager.GetString("ThemeColors", resourceCulture);
            }
        }
        public static string ThreeDText
        {
            get
            {
                return ResourceManager.GetString("ThreeDText", resourceCulture);
            }
        }
        public static string TiffFileFilter
        {
            get
            {
                return ResourceManager.GetString("TiffFileFilter", resourceCulture);
            }
        }
        public static string ToolWindowMessages
        {
            get
            {
                return ResourceManager.GetString("ToolWindowMessages", resourceCulture);
            }
        }
        public static string ToolWindowProperties
        {
            get
            {
                return ResourceManager.GetString("ToolWindowProperties", resourceCulture);
            }
        }
        public static string TooManyRowsForPreviewMessage
        {
            get
            {
                return ResourceManager.GetString("TooManyRowsForPreviewMessage", resourceCulture);
            }
        }
        public static string Top
        {
            get
            {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        public static string TP2DataTableFilter
        {
            get
            {
                return ResourceManager.GetString("TP2DataTableFilter", resourceCulture);
            }
        }
        public static string TP2TemplateFilter
        {
            get
            {
                return ResourceManager.GetString("TP2TemplateFilter", resourceCulture);
            }
        }
        public static string Transparent
        {
            get
            {
                return ResourceManager.GetString("Transparent", resourceCulture);
            }
        }
        public static string TrialHasExpired
        {
            get
            {
                return ResourceManager.GetString("TrialHasExpired", resourceCulture);
            }
        }
        public static string Triangle
        {
            get
            {
                return ResourceManager.GetString("Triangle", resourceCulture);
            }
        }
        public static string TTPrinterType
        {
            get
            {
                return ResourceManager.GetString("TTPrinterType", resourceCulture);
            }
        }
        public static string Type
        {
            get
            {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        public static string TypeAlphaNumeric
        {
            get
            {
                return ResourceManager.GetString("TypeAlphaNumeric", resourceCulture);
            }
        }
        public static string TypeBase10
        {
            get
            {
                return ResourceManager.GetString("TypeBase10", resourceCulture);
            }
        }
        public static string TypeBase16Lower
        {
            get
            {
                return ResourceManager.GetString("TypeBase16Lower", resourceCulture);
            }
        }
        public static string TypeBase16Upper
        {
            get
            {
                return ResourceManager.GetString("TypeBase16Upper", resourceCulture);
            }
        }
        public static string TypeBase8
        {
            get
            {
                return ResourceManager.GetString("TypeBase8", resourceCulture);
            }
        }
        public static string UccEan128
        {
            get
            {
                return ResourceManager.GetString("UccEan128", resourceCulture);
            }
        }
        public static string UnableToCloseWhilePrintingMessage
        {
            get
            {
                return ResourceManager.GetString("UnableToCloseWhilePrintingMessage", resourceCulture);
            }
        }
        public static string UnableToConnectToDatabase
        {
            get
            {
                return ResourceManager.GetString("UnableToConnectToDatabase", resourceCulture);
            }
        }
        public static string Underline
        {
            get
            {
                return ResourceManager.GetString("Underline", resourceCulture);
            }
        }
        public static string Undo
        {
            get
            {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        public static string Ungroup
        {
            get
            {
                return ResourceManager.GetString("Ungroup", resourceCulture);
            }
        }
        public static string Units
        {
            get
            {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        public static string UnitsImperial
        {
            get
            {
                return ResourceManager.GetString("UnitsImperial", resourceCulture);
            }
        }
        public static string UnitsMetric
        {
            get
            {
                return ResourceManager.GetString("UnitsMetric", resourceCulture);
            }
        }
        public static string UnlicensedText
        {
            get
            {
                return ResourceManager.GetString("UnlicensedText", resourceCulture);
            }
        }
        public static string Unlock
        {
            get
            {
                return ResourceManager.GetString("Unlock", resourceCulture);
            }
        }
        public static string UnlockDesign
        {
            get
            {
                return ResourceManager.GetString("UnlockDesign", resourceCulture);
            }
        }
        public static string UnlockTable
        {
            get
            {
                return ResourceManager.GetString("UnlockTable", resourceCulture);
            }
        }
        public static string UpcA
        {
            get
            {
                return ResourceManager.GetString("UpcA", resourceCulture);
            }
        }
        public static string Updates
        {
            get
            {
                return ResourceManager.GetString("Updates", resourceCulture);
            }
        }
        public static string UpgradeCheckMessage
        {
            get
            {
                return ResourceManager.GetString("UpgradeCheckMessage", resourceCulture);
            }
        }
        public static string UpperCase
        {
            get
            {
                return ResourceManager.GetString("UpperCase", resourceCulture);
            }
        }
        public static string UpperCaseWord
        {
            get
            {
                return ResourceManager.GetString("UpperCaseWord", resourceCulture);
            }
        }
        public static string UseDevMode
        {
            get
            {
                return ResourceManager.GetString("UseDevMode", resourceCulture);
            }
        }
        public static string UseLegacyAlignmentBehavior
        {
            get
            {
                return ResourceManager.GetString("UseLegacyAlignmentBehavior", resourceCulture);
            }
        }
        public static string VariableText
        {
            get
            {
                return ResourceManager.GetString("VariableText", resourceCulture);
            }
        }
        public static string VariableTextInstructions
        {
            get
            {
                return ResourceManager.GetString("VariableTextInstructions", resourceCulture);
            }
        }
        public static string VariableTextOriginal
        {
            get
            {
                return ResourceManager.GetString("VariableTextOriginal", resourceCulture);
            }
        }
        public static string Vertical
        {
            get
            {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }
        public static string View
        {
            get
            {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        public static string Width
        {
            get
            {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        public static string Wizard
        {
            get
            {
                return ResourceManager.GetString("Wizard", resourceCulture);
            }
        }
        public static string WordArt
        {
            get
            {
                return ResourceManager.GetString("WordArt", resourceCulture);
            }
        }
        public static string WordWrap
        {
            get
            {
                return ResourceManager.GetString("WordWrap", resourceCulture);
            }
        }
        public static string WorkingPath
        {
            get
            {
                return ResourceManager.GetString("WorkingPath", resourceCulture);
            }
        }
        public static string XmtFileFilter
        {
            get
            {
                return ResourceManager.GetString("XmtFileFilter", resourceCulture);
            }
        }
        public static string XmtJobListCaption
        {
            get
            {
                return ResourceManager.GetString("XmtJobListCaption", resourceCulture);
            }
        }
        public static string XmtJobListTitle
        {
            get
            {
                return ResourceManager.GetString("XmtJobListTitle", resourceCulture);
            }
        }
        public static string Yes
        {
            get
            {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        public static string Zoom
        {
            get
            {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
    }
}
