namespace LandeVio.UI
{
    /// <summary>
    /// Alignment of selected elements; Right and Bottom also give the side a duplicate is placed on.
    /// </summary>
    public enum AlignmentOptions
    {
        Left,
        Center,
        Right,
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// Groups the selected elements or ungroups the selected group.
    /// </summary>
    public enum GroupOption
    {
        Group,
        Ungroup
    }

    /// <summary>
    /// Distribution of three or more selected elements.
    /// </summary>
    public enum DistributionOptions
    {
        AutoAlign
    }
}
