using System.Windows;


using LandeVio.Data;
using LandeVio.Data.Model;
using LandeVio.UI.Core.Resources.Strings;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Dialogs;

using LandeVio.UI.Modules.Core;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.ViewModels;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using System.Drawing.Printing;
using System.Windows.Xps;
using LandeVio.Core;

namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Allow the user to set the number of copies and sets to print for a group of automation jobs
    /// </summary>
    public sealed class PrintAutomationGroupContext
    {
        #region Fields and Properties
        public int Sets { get; set; }
        public int Copies { get; set; }
        public bool ApplySetsToAll { get; set; }
        #endregion

        #region Constructors
        public PrintAutomationGroupContext()
        {
            // Zero sets means nothing has been chosen yet; PrintSingleJob returns early for a
            // context with zero sets, so a group left at this default prints nothing.
            Sets = 0;
            // One copy is the floor that PromptForSequenceAmount also enforces when the dialog
            // gives a negative count.
            Copies = 1;
            // Starts false so the first prompting group always shows the sets dialog.
            ApplySetsToAll = false;
        }
        #endregion
    }
}
