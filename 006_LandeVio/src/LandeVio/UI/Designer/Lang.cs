namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Mode-state defaults of new designer elements.
    /// </summary>
    internal static class Lang
    {
        /// <summary>
        /// Registered as the element's mode state when none is given. The only shapes that take
        /// the mode state are the barcode shapes (as symbology name), so the default is the
        /// symbology their two-argument constructors use.
        /// </summary>
        public const string TemplateDesign = "Code128";
    }
}
