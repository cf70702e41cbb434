using LandeVio.Core;

namespace LandeVio.UI
{
    /// <summary>
    /// Element kinds the label wizard can place on a new design.
    /// </summary>
    public enum LabelWizardElements
    {
        ConstantText,
        TableText,
        DateText,
        IncrementalText,
        FileImage,
        TableImage,
        Border
    }
}
