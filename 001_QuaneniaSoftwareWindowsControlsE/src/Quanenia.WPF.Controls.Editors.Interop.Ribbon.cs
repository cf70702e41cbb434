namespace QuaneniaSoftware.Windows.Controls.Editors.Interop.Ribbon {
    /// <summary>
    /// Defines the various possible visibility/render modes for the template.
    /// </summary>
    public enum RenderMode {

        /// <summary>The template is not visible.</summary>
        None,

        /// <summary>Mouse is over the control.</summary>
        MouseOver,

        /// <summary>The control or its children have focus.</summary>
        KeyboardFocusWithin
    }
}
