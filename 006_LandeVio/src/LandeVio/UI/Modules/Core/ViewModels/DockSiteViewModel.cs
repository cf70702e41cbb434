/*
 * Connects the dock site view's docking root to the rest of the UI. Each closed or activated
 * window is published through the event aggregator's DockingWindowEvent, and a closed window is
 * then disposed if it implements IDisposable. Each opened window goes through a layout check that
 * can move it into its own vertical container, so a table window and a designer window sit side by
 * side instead of in one tab group. The view can switch this check off with SuspendVerticalGroups.
 */
using System;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.Docking;
using App.Printing;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class DockSiteViewModel : ViewModelBase<DockSiteView>, IDockSiteViewModel
    {
        public DockSiteViewModel(IUnityContainer container) 
            : base (container, new DockSiteView(container))
        {
            var eventAggregator = container.Resolve<Microsoft.Practices.Prism.Events.IEventAggregator>();
            // Publishing happens before OnWindowClosed, so subscribers receive the window before
            // it is disposed.
            View.DockSiteRoot.WindowClosed += (s, e) =>
                                     {
                                         eventAggregator.GetEvent<DockingWindowEvent>().Publish(e.Window);
                                         OnWindowClosed(s, e);
                                     };
            View.DockSiteRoot.WindowOpened += OnToolWindowOpened;
            View.DockSiteRoot.WindowActivated += (s, e) => eventAggregator.GetEvent<DockingWindowEvent>().Publish(e.Window);
        }

        private void OnToolWindowOpened(object sender, DockingWindowEventArgs e)
        {
            // Resolves problem of tabbing all tool windows when creating a tool window 
            // while there is already a document window opened and maximized
            RestoreNonToolWindowStatus(e.Window);
        }

        private void OnWindowClosed(object sender, DockingWindowEventArgs e)
        {
            var d = e.Window as IDisposable;

            if (d != null)
            {
                d.Dispose();
            }
        }

        private void RestoreNonToolWindowStatus(DockingWindow newWindow)
        {
            // While the view suspends vertical groups, opened windows stay where the dock site
            // placed them.
            if (View.SuspendVerticalGroups)
            {
                return;
            }

            // Both designer view types add to one count, so either kind pairs with a table window
            // in the checks below.
            var numberOfDesignerWindows = View.DockSiteRoot.DocumentWindows.OfType<DesignerView>().Count() + View.DockSiteRoot.DocumentWindows.OfType<ElteTixDesignerView>().Count();
            var numberOfTableWindows = View.DockSiteRoot.DocumentWindows.OfType<TableView>().Count();

            // Example: with 2 designer windows and 1 table window, a new TableView is moved; with
            // 2 table windows it stays in place.
            if (numberOfDesignerWindows > 0 && numberOfTableWindows == 1 && newWindow is TableView)
            {
                newWindow.MoveToNewVerticalContainer();
            }
            else if (numberOfTableWindows > 0 && numberOfDesignerWindows == 1 && newWindow is DesignerView)
            {
                newWindow.MoveToNewVerticalContainer();
            }
            else if (numberOfTableWindows > 0 && numberOfDesignerWindows == 1 && newWindow is ElteTixDesignerView)
            {
                newWindow.MoveToNewVerticalContainer();
            }
        }
    }
}
