using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Editors.Interop.Ribbon {
  /// <summary>
  /// Represents the themed resource dictionary for the ribbon editors interop.
  /// </summary>
  public sealed class RibbonEditorsResourceDictionary : ResourceDictionary {

    private static RibbonEditorsResourceDictionary instance;

    /// <summary>
    /// Initializes a new instance of the RibbonEditorsResourceDictionary class.
    /// </summary>
    private RibbonEditorsResourceDictionary() {
      // Set source
      this.Source = QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "Themes/RibbonEditors.xaml");
    }


    /// <summary>
    /// Gets the RibbonEditorsResourceDictionary singleton.
    /// </summary>
    public static RibbonEditorsResourceDictionary Instance {
      get {
        if (RibbonEditorsResourceDictionary.instance == null)
          RibbonEditorsResourceDictionary.instance = new RibbonEditorsResourceDictionary();

        return RibbonEditorsResourceDictionary.instance;
      }
    }
  }
}
