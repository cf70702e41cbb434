/*
 * Reports whether a constrain key and the Ctrl key are currently held.
 */
namespace LandeVio.UI.Designer
{
    public interface IDesignerInputManager
    {
        bool IsConstrainKeyPressed { get; }

        bool IsCtrlKeyPressed { get; }
    }
}
