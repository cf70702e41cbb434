/*
 * Lists the states, triggers and marker kinds used for XMT record handling.
 */
namespace LandeVio.UI.Xmt
{
    /// <summary>
    /// Invalid is value 0, so default(State) is Invalid.
    /// </summary>
    public enum State
    {
        Invalid,
        SystemDefinition,
        Description,
        StandardMarker,
        UserMarker,
        Row,
        Column,
        ReverseSideColumn,
        EndOfJob
    }

    public enum Trigger
    {
        SystemRecord,
        DescriptionRecord,
        StandardMarkerRecord,
        UserMarkerRecord,
        CopiesRecord,
        DataRecord,
        ReverseSideDataRecord,
        EndOfJob
    }

    public enum MarkerType
    {
        Standard,
        UserDefined,
        /// <summary>
        /// StandardProduct is an alias for Standard, so both names have the value 0 and compare
        /// equal.
        /// </summary>
        StandardProduct = Standard
    }
}
