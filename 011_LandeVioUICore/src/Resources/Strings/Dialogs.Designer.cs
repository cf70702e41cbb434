namespace LandeVio.UI.Core.Resources.Strings {
    // The dialog, command and common string classes that the program reads as Strings.Dialogs,
    // Strings.Commands and Strings.Common; their texts stand in General.resx.
    public sealed class Dialogs {
        public static string Title_ImageOpen {
            get {
                return General.ResourceManager.GetString("Dialogs_Title_ImageOpen", General.Culture);
            }
        }
    }

    public sealed class Commands {
        public static string SelectImageFile {
            get {
                return General.ResourceManager.GetString("Commands_SelectImageFile", General.Culture);
            }
        }
    }

    public sealed class Common {
        public static string Designer {
            get {
                return General.ResourceManager.GetString("Common_Designer", General.Culture);
            }
        }
    }
}
