using LandeVio.UI.ElteTix.Shapes;

namespace LandeVio.UI.ElteTix
{
    /// <summary>
    /// Source of an ElteTix element's content.
    /// </summary>
    public enum ElteTixModes
    {
        Constant,
        Table,
        Date,
        Incremental
    }
}
