/*
 * Lifecycle states of a designer element, from drawing through selection, deletion and the
 * interactions.
 */
using Stateless;

namespace LandeVio.UI.Designer
{
    public enum State
    {
        Invalid,
        Drawing,
        Selected,
        Unselected,
        Deleted,
        Resizing,
        Rotating,
        Moving,
        Transforming
    }
}
