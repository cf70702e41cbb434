using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
    /// <summary>
    /// Implements the base resource dictionary for themed property grid controls.
    /// </summary>
    public abstract class PropertyGridBaseDictionary : ThemedResourceDictionary
    {
        /// <summary>
        /// The name for resource dictionaries in this group.
        /// </summary>
        public const string GroupName = "PropertyGrid";

        /// <summary>
        /// Gets the resource dictionary group name.
        /// </summary>
        /// <returns>A string containing the resource dictionary group name.</returns>
        public override string Group
        {
            get { return GroupName; }
        }
    }
}
