namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Formatting commands applied to the selected elements (ShapeBasicBehavior.Format).
    /// </summary>
    public enum FormatOptions
    {
        None,
        ToggleBold,
        ToggleItalic,
        ToggleUnderline,
        ToggleDoubleUnderline,
        ToggleStrikethrough,
        FontFamily,
        FontSize,
        StepFontSize,
        FontColor,
        LineColor,
        FillColor,
        AlignLeft,
        AlignCenter,
        AlignRight,
        BringToFront,
        SendToBack,
        BringForward,
        SendBackward,
        ChangeCaseToAllUpper,
        ChangeCaseToAllLower,
        ChangeCaseToSentence,
        ChangeCaseToUpperWord
    }
}
