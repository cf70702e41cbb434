/*
 * Hosts the property grid as a dockable tool window and adds dialog-based editing for its values.
 * A class-wide binding sends the grid's show-dialog command to static handlers, which pick a
 * dialog by property name or value type and write the result back through the property accessor.
 * Those handlers reach this view's container through the command sender. The view also supplies
 * the column and printer lists, replaces the keypad multiply key with a "×" character, and
 * refreshes the grid after certain properties change.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.Docking;
using QuaneniaSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors;
using QuaneniaSoftware.Windows.Controls.PropertyGrid;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using App.Printing;
using LandeVio.Core;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Printing;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Modules.Core.Views
{
    /// <summary>
    /// Interaction logic for PropertiesView.xaml
    /// </summary>
    public sealed partial class PropertiesView : ToolWindow
    {
        /// <summary>
        /// Used by the static dialog handlers, which reach it through the sender, to resolve
        /// services, dialogs and the startup directory.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Registered once for the type, so every instance routes the grid's show-dialog command to
        /// the static handlers below.
        /// </summary>
        static PropertiesView()
        {
            CommandManager.RegisterClassCommandBinding(typeof(PropertiesView),
               new CommandBinding(PropertyGrid.ShowPropertyDialogCommand,
               OnShowPropertyDialogExecute, OnShowDialogCanExecute));
        }

        public PropertiesView(IUnityContainer container, DockSite dockSite) : base(dockSite)
        {
            this._container = container;

            // The list starts with one empty entry, followed by Base26.ToBase26 of 0 through 255,
            // giving 257 entries.
            TableColumnValues = new ObservableCollection<string>();
            TableColumnValues.Add(string.Empty);
            for (int i = 0; i < 256; i++)
                TableColumnValues.Add(Base26.ToBase26(i));

            // Both lists are filled before InitializeComponent, so bindings created while the
            // markup loads already find them.
            this.Printers = container.Resolve<LandeVioPrinter>().PrintersWithNone;
            
            this.InitializeComponent();
            this.propertyGrid.PreviewKeyDown += (sender, args) =>
                                           {
                                               // Only the numeric keypad multiply key is
                                               // intercepted; it is marked handled even when the
                                               // source is not a text box.
                                               if (args.Key != Key.Multiply) return;
                                               args.Handled = true;
                                               var textBox = args.OriginalSource as TextBox;
                                               if (textBox == null) return;
                                               // Inserts at the caret and leaves any selected text
                                               // in place: for "20" with the caret at 2 the text
                                               // becomes "20×" and the caret moves to 3.
                                               var caret = textBox.SelectionStart;
                                               textBox.Text = textBox.Text.Insert(caret, "×");
                                               textBox.SelectionStart = caret + 1;
                                           };
        }

        public ObservableCollection<string> TableColumnValues { get; private set; }        
        public ObservableCollection<string> Printers { get; private set; }
        
        /// <summary>
        /// Returns null when the DataContext is not a PropertiesViewModel.
        /// </summary>
        public ViewModels.PropertiesViewModel ViewModel
        {
            get { return this.DataContext as ViewModels.PropertiesViewModel; }
        }

        /// <summary>
        /// When the parameter is not a property accessor, CanExecute keeps its default and the
        /// event stays unhandled, so it can keep routing.
        /// </summary>
        private static void OnShowDialogCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var propData = e.Parameter as IPropertyDataAccessor;
            if (propData == null)
                return;

            e.CanExecute = true;
            e.Handled = true;
        }

        private static void OnShowPropertyDialogExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var propData = e.Parameter as IPropertyDataAccessor;
            if (propData == null) return;

            // Order matters: names with their own dialogs are checked first with a case-sensitive
            // comparison, then brush or color values, and any other property falls back to the
            // text dialog.
            if (propData.ValueName.Equals(Literal.PropertyGrid_DateFormat))
            {
                OnShowDateFormatHelperDialogExecute(sender, e);
                return;
            }

            if (propData.ValueName.Equals(Literal.PropertyGrid_File))
            {
                OnShowFileOpenDialogExecute(sender, e);
                return;
            }

            if (propData.ValueName.Equals(Literal.PropertyGrid_CsvFile))
            {
                OnShowFileOpenDialogExecute(sender, e);
                return;
            }

            if (propData.ValueName.Equals(Literal.PropertyGrid_TableFile))
            {
                OnShowFileOpenDialogExecute(sender, e);
                return;
            }

            if (propData.Value is System.Windows.Media.Brush || propData.Value is System.Windows.Media.Color)
            {
                OnShowMoreColorsDialogExecute(sender, e);
                return;
            }

            OnShowTextInputDialogExecute(sender, e);
        }

        private static void OnShowFileOpenDialogExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var propData = e.Parameter as IPropertyDataAccessor;
            if (propData == null) return;

            var view = sender as PropertiesView;
            if (view == null) return;
            
            // The starting folder comes from a string registered in the container under the
            // startup-directory name.
            var appServices = view._container.Resolve<IApplicationServices>();
            var start = view._container.Resolve<string>(Literal.StartupDirectory);

            // Template files are the default filter, and table-file properties switch to the table
            // filter.
            var filter = appServices.GetTemplateFileFilter();
            if (propData.ValueName.Equals(Literal.PropertyGrid_TableFile))
                filter = appServices.GetTableFileFilter();

            var path = appServices.FileOpenDialog(string.Empty, filter, start);
            // A cancelled dialog or an empty path leaves the value unchanged.
            if (!string.IsNullOrEmpty(path))
                propData.Value = path;

            e.Handled = true;
        }
        
        private static void OnShowTextInputDialogExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var propData = e.Parameter as IPropertyDataAccessor;
            if (propData == null) return;
            var dialog = new TextInputDialog();
            // A value that is not a string opens the dialog with null text.
            dialog.Text = propData.Value as string;
            var dialogResult = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so only an explicit true writes the edited text
            // back.
            if (dialogResult.HasValue && dialogResult.Value)
                propData.Value = dialog.Text;

            e.Handled = true;
        }
        
        private static void OnShowDateFormatHelperDialogExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var propData = e.Parameter as IPropertyDataAccessor;
            if (propData == null) return;

            var view = sender as PropertiesView;
            if (view == null) return;

            var modalDialog = view._container.Resolve<IModalDialogService>();

            // The current value is passed as the dialog's string dependency, so it starts from the
            // existing format.
            var dialog = view._container.Resolve<DateFormatDialog>(new DependencyOverride(typeof(string), propData.Value));
            // The value, the handled flag and disposal all happen inside the callback, so they
            // depend on when the modal service invokes it.
            modalDialog.ShowDialog(dialog, (d) =>
                                               {
                                                   var dialogResult = dialog.DialogResult;
                                                   if (dialogResult.HasValue && dialogResult.Value)
                                                       propData.Value = dialog.FormatString;
                                                   e.Handled = true;
                                                   dialog.Dispose();
                                               });
        }

        private static void OnShowMoreColorsDialogExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var propData = e.Parameter as IPropertyDataAccessor;
            if (propData == null) return;

            var view = sender as PropertiesView;
            if (view == null) return;

            // Opens with no starting color, so the current value is not preselected.
            var dlg = new SpectrumColorPickerDialog();
            var dialogResult = dlg.ShowDialog();
            if (!dialogResult.HasValue || !dialogResult.Value) return;

            var color = dlg.Color;
            // A brush value is replaced by a new solid brush of the picked color, and any other
            // value is stored as the Color itself.
            if (propData.Value is System.Windows.Media.Brush)
                propData.Value = new System.Windows.Media.SolidColorBrush(color);
            else
                propData.Value = color;
        }
        
        /// <summary>
        /// Redraws the whole grid only when one of the listed properties changes. Names are
        /// compared ignoring case, except the top screen margin, which uses a case-sensitive
        /// invariant comparison.
        /// </summary>
        void PropertyGridPropertyChanged( object sender, PropertyDataAccessorChangedRoutedEventArgs e )
        {
            if( e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_WatermarkAngle, StringComparison.InvariantCultureIgnoreCase) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_LeftMargin, StringComparison.InvariantCultureIgnoreCase) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_TopMargin,StringComparison.InvariantCultureIgnoreCase) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_TopScreenMarginMm, StringComparison.InvariantCulture) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_LeftScreenMarginMm, StringComparison.InvariantCultureIgnoreCase) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_DefaultDpi, StringComparison.InvariantCultureIgnoreCase) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_Opacity,StringComparison.InvariantCultureIgnoreCase) ||
                e.PropertyDataAccessor.ValueName.Equals(Literal.PropertyGrid_Bind, StringComparison.InvariantCultureIgnoreCase) )
            {
                this.propertyGrid.Refresh();
            }
        }

        /// <summary>
        /// Pressing Return moves keyboard focus onto the grid control itself. Other keys are
        /// ignored.
        /// </summary>
        private void KeyPressed( object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.propertyGrid.Focus();
            }
       }

    }
}
