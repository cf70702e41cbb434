/*
 * Builds the ribbon's file, insert and format commands for this part of the partial
 * RibbonViewModel, and exposes them and the current text-formatting defaults through properties
 * with private setters. Each command is a RelayCommand that pairs an execute handler with an
 * optional CanExecute predicate, and the ribbon enables its buttons from those predicates. The
 * private file helpers pass their work to the Unity container, the modal and file dialog services,
 * applicationServices, or the dock site's active window, which decides what a save touches.
 * CreateFileCommands reads View.RootRibbon and InitializeDesignerState builds evaluators over
 * dockSite, so the view and dock site must exist before either runs.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Media;
using App.Printing;
using Common.Logging;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Designer;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Events;
using LandeVio.UI.ElteTix;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.Views.Ribbon.MenuItems;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// Supports binding the WPF ribbon control to backend viewModels and backend services.
    /// </summary>
    public sealed partial class RibbonViewModel : ViewModelBase<RibbonView>
    {
        #region ViewModel Initialization

        /// <summary>
        /// Assigns each file-menu property its handler, then loads the recently used list into the
        /// application menu. Because it dereferences View, View must be non-null when this is
        /// called.
        /// </summary>
        private void CreateFileCommands()
        {
            // file commands
            FileNewLabelDesignCommand = new RelayCommand(OnFileNewLabelDesignExecute);
            FileNewDoubleSidedDesignCommand = new RelayCommand(OnFileNewDoubleSidedDesignExecute);
            FileNewDataTableCommand = new RelayCommand(OnFileNewDataTableExecute);
            // File-open, save, save-as and ODBC-open supply CanExecute handlers, so the ribbon can
            // disable them (save only runs on an active design, table or ElteTix design). The other
            // file commands can always run.
            FileOpenFileCommand = new RelayCommand(OnFileOpenFileExecute, CanFileOpenFileExecute);
            FileSaveCommand = new RelayCommand(OnFileSaveExecute, CanFileSaveExecute);
            // Save As uses the same CanFileSaveExecute predicate as Save, so the two buttons are
            // always enabled or disabled together.
            FileSaveAsCommand = new RelayCommand(OnFileSaveAsExecute, CanFileSaveExecute);
            FileOpenOdbcCommand = new RelayCommand(OnFileOpenOdbcExecute, CanFileOpenOdbcExecute);
            FileNewElteTixDesignCommand = new RelayCommand(OnNewElteTixDesignerExecute);
            FileExitCommand = new RelayCommand(OnFileExitCommand);
            ApplicationOptionsCommand = new RelayCommand(OnApplicationOptionsExecute);
            // Shows the command parameter in a message box and performs no other action. A null
            // parameter is formatted as empty text, so the message then names no command.
            NotImplementedCommand = new RelayCommand(p => MessageBox.Show(string.Format("Comand:{0} is not implemented yet", p)), CmdCon_CanExecute_Always);

            // show ApplicationMenu MRU list
            ((LandeVio.UI.Modules.Core.Views.Ribbon.ApplicationMenu)View.RootRibbon.ApplicationMenu).LoadMruList();
        }

        /// <summary>
        /// Reapplies the Quick Access Toolbar layout stored by applicationServices. When nothing is
        /// stored, the ribbon keeps its own default toolbar.
        /// </summary>
        private void RestoreQuickAccessToolBar()
        {
            // retrieve QAT settings
            string qatSettings = applicationServices.GetQAT();
            // and apply them if they are not null or empty
            if (!string.IsNullOrEmpty(qatSettings))
            {
                // apply serialized qat settings to the view, if any
                var failedQatItems = View.RootRibbon.DeserializeQuickAccessToolBarItems(qatSettings);
            }
        }

        /// <summary>
        /// Creates the designer evaluators, every insert and format command and the default
        /// formatting, then subscribes to designer activation. dockSite and Container must already
        /// be set.
        /// </summary>
        private void InitializeDesignerState()
        {
            // Both evaluators are built over the same dockSite instance, so they see the same set
            // of docked windows.
            designerViewEvaluator = new DesignerViewEvaluator(dockSite);
            elteTixDesignerViewEvaluator = new ElteTixDesignerViewEvaluator(dockSite);

            // insert commands
            InsertConstantTextCommand = new RelayCommand(OnInsertConstantTextExecute, CanInsertConstantTextExecute);
            // Each insert kind (text, RFID, barcode, image, shape, word art) has its own CanInsert
            // predicate, so the ribbon enables the insert buttons one kind at a time.
            InsertTableTextCommand = new RelayCommand(OnInsertTableTextExecute, CanInsertTableTextExecute);
            InsertDateTextCommand = new RelayCommand(OnInsertDateTextExecute, CanInsertDateTextExecute);
            InsertIncrementalTextCommand = new RelayCommand(OnInsertIncrementalTextExecute, CanInsertIncrementalTextExecute);
            InsertConstantRFIDCommand = new RelayCommand(OnInsertConstantRFIDExecute, CanInsertConstantRFIDExecute);
            InsertTableRFIDCommand = new RelayCommand(OnInsertTableRFIDExecute, CanInsertTableRFIDExecute);
            InsertDateRFIDCommand = new RelayCommand(OnInsertDateRFIDExecute, CanInsertDateRFIDExecute);
            InsertIncrementalRFIDCommand = new RelayCommand(OnInsertIncrementalRFIDExecute, CanInsertIncrementalRFIDExecute);
            // The barcode insert commands take a string parameter from the ribbon item. The text,
            // RFID, image and shape inserts take no typed parameter.
            InsertConstantBarcodeCommand = new RelayCommand<string>(InsertConstantBarcode, CanInsertConstantBarcodeExecute);
            InsertTableBarcodeCommand = new RelayCommand<string>(InsertTableBarcode, CanInsertTableBarcodeExecute);
            InsertDateBarcodeCommand = new RelayCommand<string>(InsertDateBarcode, CanInsertDateBarcodeExecute);
            InsertIncrementalBarcodeCommand = new RelayCommand<string>(InsertIncrementalBarcode, CanInsertIncrementalBarcodeExecute);
            InsertImageFileCommand = new RelayCommand(OnInsertImageFileExecute, CanInsertImageFileExecute);
            InsertImageTableCommand = new RelayCommand(OnInsertImageTableExecute, CanInsertImageTableExecute);
            InsertLineCommand = new RelayCommand(OnInsertLineExecute, CanInsertLineExecute);
            InsertPathCommand = new RelayCommand(OnInsertPathExecute, CanInsertPathExecute);
            InsertRectangleCommand = new RelayCommand(OnInsertRectangleExecute, CanInsertRectangleExecute);
            InsertEllipseCommand = new RelayCommand(OnInsertEllipseExecute, CanInsertEllipseExecute);
            InsertTriangleCommand = new RelayCommand(OnInsertTriangleExecute, CanInsertTriangleExecute);
            InsertWordArtCommand = new RelayCommand(OnInsertWordArtExecute, CanInsertWordArtExecute);
            InsertTextOnAPathCommand = new RelayCommand(OnInsertTextOnAPathExecute, CanInsertTextOnAPathExecute);

            // format commands
            FormatFontFamilyCommand = new RelayCommand<FontFamilyValueCommandParameter>(ApplyFontFamily, CanApplyFontFamily);
            FormatFontSizeCommand = new RelayCommand<DoubleValueCommandParameter>(ApplyFontSize, CanApplyFontSize);
            // Grow and shrink take no parameter. FormatFontSizeCommand, by contrast, gets the size
            // in a DoubleValueCommandParameter.
            GrowFontSizeCommand = new RelayCommand(OnGrowFontSizeExecute, CanGrowFontSizeExecute);
            ShrinkFontSizeCommand = new RelayCommand(OnShrinkFontSizeExecute, CanShrinkFontSizeExecute);
            FormatFontColorCommand = new RelayCommand<BrushValueCommandParameter>(ApplyFontColor, CanFormatFontColorExecute);
            FormatLineColorCommand = new RelayCommand<BrushValueCommandParameter>(ApplyLineColor, CanFormatLineColorExecute);
            FormatFillColorCommand = new RelayCommand<BrushValueCommandParameter>(ApplyFillColor, CanFormatFillColorExecute);
            // The format, scale, rotation and alignment commands are typed on nullable enums
            // (Orientation? for scale). MoreColorCommand and DuplicateElementCommand below take
            // plain FormatOptions and AlignmentOptions values instead.
            FormatElementCommand = new RelayCommand<FormatOptions?>(PublishFormat, CanFormatElementExecute);
            ScaleTransformElementCommand = new RelayCommand<System.Windows.Controls.Orientation?>(PublishScale, CanScaleTransformElementExecute);
            RotateElementCommand = new RelayCommand<RotationOptions?>(PublishRotation, CanRotateElementExecute);
            AutoAlignElementCommand = new RelayCommand(OnAutoAlignElementExecute, CanAutoAlignElementExecute);
            AlignElementCommand = new RelayCommand<AlignmentOptions?>(PublishAlign, CanAlignElementExecute);
            MoreColorCommand = new RelayCommand<FormatOptions>(PickAndApplyColor, CanMoreColorExecute);
            // The Get...State methods fill the CanExecute slot for the alignment and style
            // toggles, so whatever they return decides whether those buttons are enabled.
            AlignTextLeftCommand = new RelayCommand(OnAlignTextLeftExecute, GetAlignLeftState);
            AlignTextCenterCommand = new RelayCommand(OnAlignTextCenterExecute, GetAlignCenterState);
            AlignTextRightCommand = new RelayCommand(OnAlignTextRightExecute, GetAlignRightState);
            ToggleBoldCommand = new RelayCommand(OnToggleBoldExecute, GetBoldState);
            ToggleItalicCommand = new RelayCommand(OnToggleItalicExecute, GetItalicState);
            ToggleUnderlineCommand = new RelayCommand(OnToggleUnderlineExecute, GetUnderlineState);
            ToggleStrikethroughCommand = new RelayCommand(OnToggleStrikethroughExecute, GetStrikethroughState);
            // Duplicate receives an AlignmentOptions value as its parameter, the same enum that
            // the align commands use.
            DuplicateElementCommand = new RelayCommand<AlignmentOptions>(DuplicateElement, CanDuplicateElementExecute);
            GroupElementCommand = new RelayCommand(OnGroupElementExecute, CanGroupElementExecute);
            UngroupElementCommand = new RelayCommand(OnUngroupElementExecute, CanUngroupElementExecute);
            HomePopupButtonUpdateCommand = new RelayCommand(OnHomePopupButtonUpdateExecute, CanHomePopupButtonUpdateExecute);

            // default text formatting
            FontFamily = new System.Windows.Media.FontFamily(StringLookup.Get(2286));
            // These defaults are assigned straight to the backing fields through private setters,
            // so bound controls are not notified; the view reads them once the constructor is
            // done.
            FontSize = 12d;
            // Each brush is a new instance, so FontColor and LineColor start as two distinct black
            // SolidColorBrush objects, and a change to one does not affect the other.
            FontColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            LineColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            // FillColor starts as a transparent brush rather than null, so code that reads it
            // right after initialization gets a usable Brush.
            FillColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
            // Bold, Underline and Strikethrough are reset here, but Italic is not assigned in this
            // method.
            Bold = false;
            Underline = false;
            Strikethrough = false;

            // From this point, every publish of LabelDesignerActivatedEvent invokes
            // OnLabelDesignerActivated. The aggregator is resolved from the container at the
            // moment of subscribing.
            var subscriptionToken = Container.Resolve<IEventAggregator>().GetEvent<LabelDesignerActivatedEvent>().Subscribe(OnLabelDesignerActivated);
        }

        #region File Management

        /// <summary>
        ///   Shows the label wizard as a modal dialog.
        /// </summary>
        private void ShowLabelWizardDialog()
        {
            // Logs the same string-table entry that ShowPreMadeTemplateDialog logs, so the two
            // dialogs cannot be told apart from this debug line alone.
            log.Debug(StringLookup.Get(23237));
            var viewModel = Container.Resolve<LabelWizardViewModel>();
            var dialogService = Container.Resolve<IModalDialogService>();
            // OnDesignerDialogClosed is passed as the close callback, so any work after the wizard
            // finishes happens there and not in this method.
            dialogService.ShowDialog(viewModel, OnDesignerDialogClosed);
        }

        /// <summary>
        ///   Shows the pre-made template dialog as a modal dialog.
        /// </summary>
        private void ShowPreMadeTemplateDialog()
        {
            log.Debug(StringLookup.Get(23237));
            var viewModel = Container.Resolve<PreMadeTemplateDialog>();
            var dialogService = Container.Resolve<IModalDialogService>();
            // This dialog closes through OnStreamlinedDialogClosed instead of
            // OnDesignerDialogClosed, so its results follow a different path from the label
            // wizard's.
            dialogService.ShowDialog(viewModel, OnStreamlinedDialogClosed);
        }

        /// <summary>
        /// Opens a new data table by asking applicationServices for a view of the ITableViewModel
        /// interface type.
        /// </summary>
        private void OpenTableViewModel()
        {
            log.Debug("OnFileNewDataTableExecute");
            var newDockableWindow = applicationServices.OpenViewModel(typeof(ITableViewModel));
        }

        /// <summary>
        /// Opens an ElteTix designer the same way as a data table, by passing the
        /// IMBossDesignerViewModel interface type to applicationServices.
        /// </summary>
        private void OpenElteTixDesignerViewModel()
        {
            log.Debug("OnNewElteTixDesignerExecute");
            var eltetixViewModel = applicationServices.OpenViewModel(typeof(IMBossDesignerViewModel));
        }

        /// <summary>
        /// Lets the user pick a supported file and opens it.
        /// </summary>
        private void OpenFileFromDialog()
        {
            // The service, the filter and the caption are all resolved on each call. The caption
            // is a named string registration in the container, and its name comes from the string
            // table.
            var dialogService = Container.Resolve<IFileDialogService>();
            var supportedFilesFilter = applicationServices.GetSupportedFilesFilter();
            var openFileDialogMessage = Container.Resolve<string>(StringLookup.Get(366));
            var filePath = dialogService.OpenFileDialog(string.Empty, supportedFilesFilter, openFileDialogMessage);
            // A null or empty result opens nothing, so applicationServices.OpenFile only receives
            // non-empty paths.
            if (string.IsNullOrEmpty(filePath)) return;
            applicationServices.OpenFile(filePath);
        }

        /// <summary>
        /// Saves the active label design, data table or ElteTix design; with saveAs under a new
        /// name.
        /// </summary>
        private void SaveActiveDocument(bool saveAs)
        {
            // All three casts use as, so a null ActiveWindow, or a window of any other type,
            // leaves all three null and the method then does nothing.
            var designer = dockSite.ActiveWindow as DesignerView;
            var table = dockSite.ActiveWindow as TableView;
            var elteTix = dockSite.ActiveWindow as ElteTixDesignerView;
            // The checks run designer first, then table, then ElteTix, and only the first match is
            // saved. The saveAs flag picks SaveAs over Save in whichever branch runs.
            if (designer != null)
            {
                if (saveAs) designer.ViewModel.SaveAs(); else designer.ViewModel.Save();
            }
            else if (table != null)
            {
                if (saveAs) table.ViewModel.SaveAs(); else table.ViewModel.Save();
            }
            else if (elteTix != null)
            {
                if (saveAs) elteTix.ViewModel.SaveAs(); else elteTix.ViewModel.Save();
            }
        }

        /// <summary>
        /// Closes the shell window
        /// </summary>
        private void CloseShellWindow()
        {
            // retrieve shell view and close it
            var shell = Container.Resolve<Shell>();
            // This guards against the container returning null for Shell. The shell closes its
            // documents first, and stays open when one of them is kept.
            if (shell != null)
            {
                shell.Close();
            }
        }

        private static void LogDebugInfo()
        {
            // Writes one fixed string-table entry at debug level. Because the method is static and
            // still uses log, log must be a static field.
            log.Debug(StringLookup.Get(23416));
        }
        #endregion File Management

        #region Help Management
        /// <summary>
        /// The using block disposes the options view model when ShowDialog returns, so no code may
        /// keep using that instance after the dialog call.
        /// </summary>
        private void ShowApplicationOptionsDialog()
        {
            using (var viewModel = Container.Resolve<ApplicationOptionsViewModel>())
            {
                var dialogService = Container.Resolve<IModalDialogService>();
                dialogService.ShowDialog(viewModel);
            }
        }
        #endregion

        #endregion ViewModel Initialization

        #region Commands

        #region File Commands

        /// <summary>
        /// Gets or sets a command to open file
        /// </summary>
        /// <value>The OpenFile command.</value>
        public ICommand FileOpenFileCommand
        {
            get { return fileOpenFileCommand; }
            private set { fileOpenFileCommand = value; }
        }

        /// <summary>
        /// Gets or sets a command to save the active document
        /// </summary>
        /// <value>The Save command.</value>
        public ICommand FileSaveCommand
        {
            get { return fileSaveCommand; }
            private set { fileSaveCommand = value; }
        }

        /// <summary>
        /// Gets or sets a command to save the active document under a new name
        /// </summary>
        /// <value>The SaveAs command.</value>
        public ICommand FileSaveAsCommand
        {
            get { return fileSaveAsCommand; }
            private set { fileSaveAsCommand = value; }
        }

        /// <summary>
        /// Gets or sets a command to open an ODBC data source
        /// </summary>
        /// <value>The OpenOdbc command.</value>
        public ICommand FileOpenOdbcCommand
        {
            get { return fileOpenOdbcCommand; }
            private set { fileOpenOdbcCommand = value; }
        }
        
        /// <summary>
        /// Gets or sets a command to create new label design
        /// </summary>
        /// <value>The FileNew command.</value>
        public ICommand FileNewLabelDesignCommand
        {
            get { return fileNewLabelDesignCommand; }
            private set { fileNewLabelDesignCommand = value; }
        }
        
        /// <summary>
        /// Gets or sets a command to create new double sided label design
        /// </summary>
        /// <value>The FileNew command.</value>
        public ICommand FileNewDoubleSidedDesignCommand
        {
            get { return fileNewDoubleSidedDesignCommand; }
            private set { fileNewDoubleSidedDesignCommand = value; }
        }

        /// <summary>
        /// Gets or sets a command to create new data table
        /// </summary>
        /// <value>The FileNew command.</value>
        public ICommand FileNewDataTableCommand
        {
            get { return fileNewDataTableCommand; }
            private set { fileNewDataTableCommand = value; }
        }

        /// <summary>
        /// Gets or sets a command to create new eltetix design
        /// </summary>
        /// <value>The FileNew command.</value>
        public ICommand FileNewElteTixDesignCommand
        {
            get { return fileNewElteTixDesignCommand; }
            private set { fileNewElteTixDesignCommand = value; }
        }

        /// <summary>
        /// Gets or sets the file exit command.
        /// </summary>
        /// <value>The file exit command.</value>
        public ICommand FileExitCommand
        {
            get { return fileExitCommand; }
            private set { fileExitCommand = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the application options command.
        /// </summary>
        /// <value>The application options command.</value>
        public ICommand ApplicationOptionsCommand
        {
            get { return applicationOptionsCommand; }
            private set { applicationOptionsCommand = value; }
        }

        /// <summary>
        /// Its predicate CmdCon_CanExecute_Always keeps the command enabled whatever parameter the
        /// ribbon passes.
        /// </summary>
        public ICommand NotImplementedCommand
        {
            get { return notImplementedCommand; }
            private set { notImplementedCommand = value; }
        }
        #endregion Commands

        #region Formatting State

        /// <summary>
        /// These formatting properties can be changed only from inside this class. Outside code,
        /// including the ribbon bindings, can read them but not assign them.
        /// </summary>
        public System.Windows.Media.FontFamily FontFamily
        {
            get { return fontFamily; }
            private set { fontFamily = value; }
        }

        public double FontSize
        {
            get { return fontSize; }
            private set { fontSize = value; }
        }

        public System.Windows.Media.Brush FontColor
        {
            get { return fontColor; }
            private set { fontColor = value; }
        }

        public System.Windows.Media.Brush LineColor
        {
            // LineColor is stored in the borderBrush field and FillColor in backgroundBrush. Code
            // in this class that reads those fields therefore sees the same values.
            get { return borderBrush; }
            private set { borderBrush = value; }
        }

        public System.Windows.Media.Brush FillColor
        {
            get { return backgroundBrush; }
            private set { backgroundBrush = value; }
        }

        public bool Bold
        {
            get { return bold; }
            private set { bold = value; }
        }

        public bool Italic
        {
            get { return italic; }
            private set { italic = value; }
        }

        public bool Underline
        {
            get { return underline; }
            private set { underline = value; }
        }

        public bool Strikethrough
        {
            get { return strikethrough; }
            private set { strikethrough = value; }
        }

        #endregion Formatting State

        #region Commands HomeMenuItem

        public ICommand AlignTextLeftCommand
        {
            get { return alignTextLeftCommand; }
            private set { alignTextLeftCommand = value; }
        }

        public ICommand AlignTextCenterCommand
        {
            get { return alignTextCenterCommand; }
            private set { alignTextCenterCommand = value; }
        }

        public ICommand AlignTextRightCommand
        {
            get { return alignTextRightCommand; }
            private set { alignTextRightCommand = value; }
        }

        public ICommand ToggleBoldCommand
        {
            get { return toggleBoldCommand; }
            private set { toggleBoldCommand = value; }
        }

        public ICommand ToggleItalicCommand
        {
            get { return toggleItalicCommand; }
            private set { toggleItalicCommand = value; }
        }

        static void DoNothing()
        {
        }
        #endregion Commands HomeMenuItem

        #region Command Handlers

        private void HandleCanExecuteQuery(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsFeatureLocked())
            {
                e.CanExecute = false;
                e.ContinueRouting = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// A static predicate that returns true for any parameter, including null.
        /// NotImplementedCommand uses it.
        /// </summary>
        private static bool CmdCon_CanExecute_Always(object parameter)
        {
            return true;
        }

        #endregion Command Handlers
    }
}
