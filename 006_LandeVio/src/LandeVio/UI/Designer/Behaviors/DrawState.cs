/*
 * Tells a drawing caller whether a shape still needs input (Continue) or is finished (Complete).
 */
namespace LandeVio.UI.Designer.Behaviors
{
    public enum DrawState
    {
        Continue,
        Complete
    }
}
