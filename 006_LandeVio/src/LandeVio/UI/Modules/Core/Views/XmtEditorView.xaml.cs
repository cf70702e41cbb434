/*
 * Editor window that routes the Save, Save As and Print commands to the view model in its data
 * context. Save and Save As are enabled only while the editor document is modified, and Print is
 * always enabled.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Printing;

namespace LandeVio.UI.Modules.Core.Views
{
    public sealed partial class XmtEditorView : QuaneniaSoftware.Windows.Controls.Docking.DocumentWindow
    {
        private readonly IUnityContainer _container;

        public IXmtEditorViewModel ViewModel
        {
            get
            {
                // The command handlers assume the data context is an IXmtEditorViewModel;
                // otherwise this returns null.
                return DataContext as IXmtEditorViewModel;
            }
        }

        public XmtEditorView(IUnityContainer container, QuaneniaSoftware.Windows.Controls.Docking.DockSite dockSite)
            : base(dockSite)
        {
            InitializeComponent();

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, OnSave, CanSave));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs, OnSaveAs, CanSave));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, OnPrint, CanPrint));

            _container = container;
        }

        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.Save();
        }

        private void OnSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.SaveAs();
        }

        private static void CanSave(object sender, CanExecuteRoutedEventArgs e)
        {
            // When the sender is not this view, CanExecute stays at its default of false.
            var editor = sender as XmtEditorView;
            if (editor == null) {
                return;
            }
            e.CanExecute = editor.Editor.Document.IsModified;
        }

        private void OnPrint(object sender, ExecutedRoutedEventArgs e)
        {
            // The view model prints the current editor text, so unsaved edits are included.
            ViewModel.Print(PrintOperation.Print);
        }

        private static void CanPrint(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
