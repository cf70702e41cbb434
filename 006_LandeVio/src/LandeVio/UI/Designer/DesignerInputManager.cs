/*
 * Reports designer modifier-key state by polling WPF's static Keyboard on every read; only the
 * left Shift and left Ctrl keys are checked, so the right-hand keys read as false.
 */
using System.Windows.Input;

namespace LandeVio.UI.Designer
{
    public sealed class DesignerInputManager : IDesignerInputManager
    {
        #region Constructor

        public DesignerInputManager() { }

        #endregion

        #region IDesignerInputManager

        public bool IsConstrainKeyPressed
        {
            get
            {
                return Keyboard.IsKeyDown(Key.LeftShift);
            }
        }

        public bool IsCtrlKeyPressed
        {
            get
            {
                return Keyboard.IsKeyDown(Key.LeftCtrl);
            }
        }

        #endregion
    }

}
