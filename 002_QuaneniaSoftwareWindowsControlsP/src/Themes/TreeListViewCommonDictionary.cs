namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
    /// <summary>
    /// Implements the base resource dictionary for themed controls.
    /// </summary>
    public abstract class TreeListViewCommonDictionary : TreeListViewBaseDictionary
    {
    }
}
