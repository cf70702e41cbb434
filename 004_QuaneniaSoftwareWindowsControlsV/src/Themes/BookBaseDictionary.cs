namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    /// <summary>
    /// Represents the base class for all Book themed resource dictionaries.
    /// </summary>
    public abstract class BookBaseDictionary : ThemedResourceDictionary {

		/// <summary>
		/// Identifies the GroupName constant.  This field is constant.
		/// </summary>
		public const string GroupName = "Book";

        /// <summary>
        /// Gets the group of the theme.
        /// </summary>
        public override string Group { get { return BookBaseDictionary.GroupName; } }
    }
}
