namespace LandeVio.Core
{
    using System;
    using LandeVio.Core;

    /// <summary>
    /// Flags indicating what to do when a save dialog is displayed.
    /// </summary>
    public enum SaveCloseCancel
    {
        /// <summary>
        /// Save any changes and continue.
        /// </summary>
        [DictionaryString(ResourceKey = "SaveCloseCancelSave")]
        Save,
        /// <summary>
        /// Close, discarding any unsaved changes.
        /// </summary>
        [DictionaryString(ResourceKey = "SaveCloseCancelClose")]
        Close,
        /// <summary>
        /// Cancel current operation.
        /// </summary>
        [DictionaryString(ResourceKey = "SaveCloseCancelCancel")]
        Cancel,
        [DictionaryString(ResourceKey = "SaveCloseCancelDoNotSave")]
        DoNotSave
    }

    /// <summary>
    /// Types of text field seperators.
    /// </summary>
    [Flags]
    public enum Seperators : int
    {
        /// <summary>
        /// None selected.
        /// </summary>
        None = 0,
        /// <summary>
        /// Tab.
        /// </summary>
        Tab = 0x01,
        /// <summary>
        /// Space.
        /// </summary>
        Space = 0x02,
        /// <summary>
        /// Comma.
        /// </summary>
        Comma = 0x04,
        /// <summary>
        /// Semi - Colon.
        /// </summary>
        SemiColon = 0x08,
        /// <summary>
        /// Other.
        /// </summary>
        Other = 0x10
    };

    /// <summary>
    /// Text Qualifier types.
    /// </summary>
    public enum TextQualifier
    {
        /// <summary>
        /// None.
        /// </summary>
        [DictionaryString(ResourceKey = "TextQualifierNone")]
        None,
        /// <summary>
        /// Single Quote.
        /// </summary>
        [DictionaryString(ResourceKey = "TextQualifierSingleQuote")]
        SingleQuote,
        /// <summary>
        /// Double Quote.
        /// </summary>
        [DictionaryString(ResourceKey = "TextQualifierDoubleQuote")]
        DoubleQuote
    };

    /// <summary>
    /// Units of measure to use for measurements and settings.
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// Imperial unit.
        /// </summary>
        [DictionaryString(ResourceKey = "UnitInch")]
        Inch,
        /// <summary>
        /// Metric unit.
        /// </summary>
        [DictionaryString(ResourceKey = "UnitMm")]
        Mm,
        [DictionaryString(ResourceKey = "UnitCm")]
        Cm
    };
}
