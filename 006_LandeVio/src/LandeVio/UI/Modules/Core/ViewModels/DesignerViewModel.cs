/*
 * Backs one label-designer document window. It listens on the shared event aggregator for ribbon
 * and toolbar commands such as insert, format, align, rotate, zoom and lock, and passes them to
 * its DesignerView only while that view is the dock site's active window. It holds the current
 * LabelTemplate, scale, units and grid settings, and publishes template changes so other panels
 * follow the active designer. Designs are saved as .dsnx files by writing the file identifier,
 * protection data, template, scale and then the view's own stream, and they are loaded back in
 * that same order through a binder that limits the allowed types; a separate path imports older
 * XML designs. Closing goes through OnWindowClosing, which may offer save, close or cancel, and
 * closeConfirmed lets a close started by CloseDirtyView pass without a second prompt.
 */
#region

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using System.Xml.Serialization;
using App.Printing;
using Common.Logging;
using LandeVio.Controls;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.Data.Model;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Designer;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using RelayCommand = LandeVio.UI.Core.RelayCommand;
using System.Windows.Controls;

#endregion


namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// Each instance is tied to the single DesignerView created in the constructor. Every open
    /// designer receives every aggregated and dock-site event, so the handlers filter either by
    /// IsViewActive or by comparing the event's window with View.
    /// </summary>
    public sealed class DesignerViewModel : DockingWindowViewModelBase<DesignerView>, IDesignerViewModel, 
        IDisposable
    {
        #region Constants and Fields

        /// <summary>
        ///     Grid size for millimeters
        /// </summary>
        private const double MillimeterGridSize = 3.78; // mm

        /// <summary>
        ///     Grid size for inches
        /// </summary>
        private const double InchGridSize = 12d; // INCH

        /// <summary>
        ///     Flag whether to show the grid
        /// </summary>
        private bool showGrid;
        
        /// <summary>
        ///     Flag wether to show guide lines
        /// </summary>
        private bool showGuideLines;
        /// <summary>
        /// Shared by all instances and used only for debug messages while saving and loading.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Instancenumber of this view
        /// </summary>
        private readonly int instanceNumber = instanceCount++;

        /// <summary>
        ///     The event aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        ///     The _label template.
        /// </summary>
        private LabelTemplate labelTemplate;

        /// <summary>
        ///     The _units.
        /// </summary>
        private Unit units;

        /// <summary>
        ///     The instance number.
        /// </summary>
        private static int instanceCount = 1;

        /// <summary>
        /// Flag whether to confirm closing the dirty view
        /// </summary>
        private bool confirmCanCloseDirtyView;
        /// <summary>
        /// Set by CloseDirtyView just before it closes the view, so that OnWindowClosing lets that
        /// close through without prompting again; OnWindowClosing resets it.
        /// </summary>
        private bool closeConfirmed;
        /// <summary>
        /// While true, OnWindowClosing cancels any close that was not already confirmed.
        /// </summary>
        private bool isPrinting;

        /// <summary>
        /// Derived from Units: 12 for inches, 3.78 for any other unit.
        /// </summary>
        private double gridSize;

        private bool showUnableToCloseMessage;
        private bool isSnapToGrid;
        /// <summary>
        /// Passed to OpenFile when LoadRelatedFile opens an attached table or template.
        /// </summary>
        private bool isXmt;
        private ICommand confirmCloseDirtyViewCommand;
        private ICommand cancelCloseDirtyViewCommand;
        private ICommand saveDirtyViewCommand;
        private ICommand clearUnableToCloseFlag;

        /// <summary>
        /// Stays empty until a save or load succeeds. While it is empty, Save falls through to
        /// SaveAs and Title shows ViewName.
        /// </summary>
        private string fileName = string.Empty;
        private double scale = 1d;
        /// <summary>
        /// Written first into every .dsnx file. SaveFile stamps it with the latest version, and
        /// loading replaces it with the file's own identifier, which is then passed to the view for
        /// reading its part of the stream.
        /// </summary>
        private LabelFileIdentifier fileIdentifier = new LabelFileIdentifier();
        /// <summary>
        /// Written after the identifier and read back only from files whose identifier has a
        /// Version above 0. It drives IsDesignProtected, lets a protected dirty design close
        /// without a prompt, and triggers the hit-test lockout.
        /// </summary>
        private LabelProtectData protectData = new LabelProtectData();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DesignerViewModel" /> class.
        /// </summary>
        /// <param name="container">
        ///     Unity container
        /// </param>
        /// <param name="dockSiteViewModel">
        ///     The dock site view model
        /// </param>
        /// <remarks>
        ///     Used by Unity
        /// </remarks>
        public DesignerViewModel(IUnityContainer container, IDockSiteViewModel dockSiteViewModel)
            :this(container, dockSiteViewModel, Application.Current) 
        {
        }
        
        /// <summary>
        ///     Initializes a new instance of the <see cref="DesignerViewModel" /> class.
        /// </summary>
        /// <param name="unityContainer">
        ///     Unity container.
        /// </param>
        /// <param name="dockSiteViewModel"></param>
        /// <param name="app">The app.</param>
        internal DesignerViewModel(IUnityContainer unityContainer, IDockSiteViewModel dockSiteViewModel, Application app)
            :base(unityContainer, new DesignerView(unityContainer, dockSiteViewModel.View, app)) 
        {
            // Everything below publishes or subscribes through this aggregator, so construction
            // stops here when it cannot be resolved.
            eventAggregator = unityContainer.Resolve<IEventAggregator>();
            if (eventAggregator == null) {
                throw new NullReferenceException("IEventAggregator could not resolve");
            }

            // Every open designer subscribes to these same events. Each handler acts only when its
            // own view is the active dock window, so a single command reaches a single designer.
            SubscriptionToken insertElementSubscription =
                eventAggregator.GetEvent<InsertDrawingElementEvent>().Subscribe(
                    OnInsertElementEvent);

            SubscriptionToken viewOptionsSubscription =
                eventAggregator.GetEvent<LabelViewOptionsChangedEvent>().Subscribe(
                    OnViewOptionChanged);

            SubscriptionToken formatElementSubscription =
                eventAggregator.GetEvent<FormatDrawingElementEvent>().Subscribe(
                    OnFormatElementEvent);

            SubscriptionToken alignElementSubscription =
                eventAggregator.GetEvent<AlignDrawingElementEvent>().Subscribe(OnAlignElementEvent);

            SubscriptionToken rotateElementSubscription =
                eventAggregator.GetEvent<ScaleTransformEvent>().Subscribe(OnScaleElementEvent);

            SubscriptionToken ungroupElementSubscription =
                eventAggregator.GetEvent<RotateDrawingElementEvent>().Subscribe(OnRotateElementEvent);

            SubscriptionToken distributeElementSubscription =
                eventAggregator.GetEvent<DistributeDrawingElementEvent>().Subscribe(
                    OnDistributeElementEvent);

            SubscriptionToken duplicateElementSubscription =
                eventAggregator.GetEvent<DuplicateElementEvent>().Subscribe(OnDuplicateElementEvent);
            SubscriptionToken groupElementSubscription =
                eventAggregator.GetEvent<GroupUngroupElementEvent>().Subscribe(OnGroupElementEvent);

            SubscriptionToken zoomScaleSubscription =
                eventAggregator.GetEvent<ZoomScaleChangedEvent>().Subscribe(OnZoomScaleChanged);

            // Lock and unlock events also reach every designer; OnLockDesign and OnUnlockDesign
            // check the active window themselves.
            SubscriptionToken lockDesignSubscription =
                eventAggregator.GetEvent<LockDesignEvent>().Subscribe(OnLockDesign);
            SubscriptionToken unlockDesignSubscription =
                eventAggregator.GetEvent<UnlockDesignEvent>().Subscribe(OnUnlockDesign);
            // Seeds the guide line, grid and snap flags from the status bar, so a new designer
            // starts with the options shown there. Later changes arrive through
            // OnViewOptionChanged.
            StatusBarViewModel statusBarService = unityContainer.Resolve<StatusBarViewModel>();

            if (statusBarService != null) {
                this.ShowGuideLines = statusBarService.IsShowGuideLines;
                this.ShowGrid = statusBarService.IsShowGrid;
                this.IsSnapToGrid = statusBarService.IsSnapToGrid;
            }

            // The dock site raises these events for every window in it, so each handler compares
            // the event's window with View. OnDispose detaches them again.
            View.DockSite.WindowActivated += OnWindowActivated;
            View.DockSite.WindowDeactivated += OnWindowDeactivated;
            View.DockSite.WindowClosing += OnWindowClosing;
            View.DockSite.WindowClosed += OnWindowClosed;
            View.Unloaded += OnViewUnloaded;

            // Loads the current or default template through the LabelTemplate setter, which also
            // publishes it, pushes it to the label control and sets Units and GridSize.
            this.SetCurrentLabelTemplate();

            // The in-view prompt's close choice: it discards changes and marks the close as
            // confirmed; cancel only hides the prompt.
            this.ConfirmCloseDirtyViewCommand = new LandeVio.UI.Core.RelayCommand<object>(_ => this.CloseDirtyView());
            this.CancelCloseDirtyViewCommand = new LandeVio.UI.Core.RelayCommand<object>(_ => this.ConfirmCanCloseDirtyView = false);
            // Save may go through SaveAs, and the window closes only when both dirty flags ended
            // clear. EndEdit clears them after a successful SaveFile, so exporting a .jpg from
            // SaveAs leaves the design open.
            this.SaveDirtyViewCommand = new LandeVio.UI.Core.RelayCommand<object>(_ =>
            {
                this.Save();
                // A cancelled Save As (or a failed save) keeps the design open.
                if (!this.IsDirty && !this.View.IsDirty) {
                    this.CloseDirtyView();
                }
            });

            this.ClearUnableToCloseFlag = new LandeVio.UI.Core.RelayCommand<object>(_ => { this.ShowUnableToCloseMessage = false; });

            // Resets the flag after the setup above so a new designer starts out unmodified.
            this.IsDirty = false;
        }

        #endregion

        #region Public Properties

        public bool IsSnapToGrid {
            get { return this.isSnapToGrid; }
            private set { this.isSnapToGrid = value; }
        }

        public bool IsXmt {
            get { return this.isXmt; }
            set { this.isXmt = value; }
        }

        /// <summary>
        ///     Gets or sets the file name.
        /// </summary>
        public string FileName {
            get { return this.fileName; }

            // Title and ToolTip are derived from FileName, so their change notices are sent
            // together with it.
            set {
                this.fileName = value;
                this.OnPropertyChanged("FileName");
                this.OnPropertyChanged("Title");
                this.OnPropertyChanged("ToolTip");
            }
        }

        /// <summary>
        ///     Gets ToolTip.
        /// </summary>
        public string ToolTip {
            // With no file yet, the tooltip equals Title, which is the designer name plus instance
            // number. After saving as a.dsnx, it shows the full path while Title shows only
            // a.dsnx.
            get { return string.IsNullOrEmpty(this.FileName) ? this.Title : this.FileName; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether show grid.
        /// </summary>
        public bool ShowGrid {
            get { return this.showGrid; }

            // A change notice goes out only when the value actually flips, so repeated identical
            // status bar updates don't retrigger bindings.
            private set {
                if (value != this.showGrid) {
                    this.showGrid = value;
                    this.OnPropertyChanged("ShowGrid");
                }
            }
        }

        public bool IsPrinting {
            get { return this.isPrinting; }

            // Notifies on every assignment, even an unchanged value.
            set {
                this.isPrinting = value;
                this.OnPropertyChanged("IsPrinting");
            }
        }

        /// <summary>
        ///     Gets or Sets the grid size.
        /// </summary>
        public double GridSize
        { 
            get
            {
                return this.gridSize;
            }
            set
            {
                // Set from the Units setter; notifies on every assignment.
                this.gridSize = value;
                this.OnPropertyChanged("GridSize");
            }
        }

        public bool ShowGuideLines {
            get { return this.showGuideLines; }
            set {
                if (value != this.showGuideLines) {
                    this.showGuideLines = value;
                    this.OnPropertyChanged("ShowGuideLines");
                }
            }
        }

        /// <summary>
        /// Prefers a Label registered under the name CurrentLabelTemplate and falls back to the
        /// application default. The default template printer is assigned after the LabelTemplate
        /// setter, so the printer check inside UpdateLabelControl ran against the converted label's
        /// printer, not this one.
        /// </summary>
        public void SetCurrentLabelTemplate()
        {
            LandeVio.Data.Model.Label label = Container.Resolve<LandeVio.Data.Model.Label>("CurrentLabelTemplate");
            if (label == null) {
                label = Container.Resolve<IApplicationServices>().GetDefaultLabel();
            }
            this.LabelTemplate = label.ModelToLabelTemplate();
            string printer = Container.Resolve<IApplicationServices>().DefaultTemplatePrinterName;
            this.LabelTemplate.Printer = printer;
        }

        public LabelTemplate LabelTemplate {
            get { return this.labelTemplate; }
            // Order of steps: the field is stored and bindings are notified; the template the
            // view's label control holds at that moment is published; UpdateLabelControl
            // republishes through ResolvedEvent and validates the printer; finally Units is
            // refreshed from application services, which in turn sets GridSize.
            set {
                this.labelTemplate = value;
                this.OnPropertyChanged("LabelTemplate");
                this.RaiseLabelTemplateChangedEvent(this.View.LabelControl.LabelTemplate);
                this.UpdateLabelControl();
                this.Units = this.Container.Resolve<IApplicationServices>().Units;
            }
        }

        /// <summary>
        ///     Gets or sets the scale.
        /// </summary>
        public double Scale {
            get { return this.scale; }

            set {
                // Values that differ by less than double.Epsilon count as equal, so only a real
                // change notifies. Setting 1.5 twice notifies once.
                if (Math.Abs(this.scale - value) < double.Epsilon)
                    return;
                this.scale = value;
                this.OnPropertyChanged("Scale");
            }
        }

        public Unit Units {
            get { return this.units; }
            // Only Inch selects the inch grid: Inch gives 12, and every other unit gives 3.78.
            private set {
                this.units = value;
                this.OnPropertyChanged("Units");
                this.GridSize = this.units != Unit.Inch ? MillimeterGridSize : InchGridSize;
            }
        }

        /// <summary>
        /// Lets views and other callers flag unsaved changes. EndEdit clears the flag after a
        /// successful save or load.
        /// </summary>
        public void SetDirtyFlag()
        {
            this.IsDirty = true;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether confirm close dirty view.
        /// </summary>
        public bool ConfirmCanCloseDirtyView {
            get { return this.confirmCanCloseDirtyView; }

            // Drives the in-view close confirmation and notifies on every set. CloseDirtyView and
            // the cancel command reset it to false.
            set { this.confirmCanCloseDirtyView = value;
                this.OnPropertyChanged("ConfirmCanCloseDirtyView");
            }
        }

        /// <summary>
        ///     Gets or sets the confirm close dirty view command.
        /// </summary>
        public ICommand ConfirmCloseDirtyViewCommand {
            get { return this.confirmCloseDirtyViewCommand; }

            private set { this.confirmCloseDirtyViewCommand = value; }
        }

        /// <summary>
        ///     Gets or sets the cancel close dirty view command.
        /// </summary>
        public ICommand CancelCloseDirtyViewCommand {
            get { return this.cancelCloseDirtyViewCommand; }

            private set { this.cancelCloseDirtyViewCommand = value; }
        }

        public ICommand SaveDirtyViewCommand {
            get { return this.saveDirtyViewCommand; }

            private set { this.saveDirtyViewCommand = value; }
        }

        /// <summary>
        /// Hides the unable-to-close notice by setting ShowUnableToCloseMessage to false.
        /// </summary>
        public ICommand ClearUnableToCloseFlag {
            get { return this.clearUnableToCloseFlag; }

            private set { this.clearUnableToCloseFlag = value; }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Temporarily puts the given printer and automation context into the template and runs the
        /// ribbon's print command with QuickPrint. Afterwards it restores the previous printer and
        /// clears the context, so neither stays in the template after the print.
        /// </summary>
        public void RequestPrint(PrintOperation operation, string printer, PrintAutomationContext context)
        {
            // set the printer (if we have one chosen)
            var actualPrinter = this.labelTemplate.Printer;
            this.labelTemplate.Printer = printer;
            this.labelTemplate.PrintAutomationContext = context;

            // print it.
            var ribbon = Container.Resolve<RibbonViewModel>();
            ribbon.PrintCommand.Execute(PrintOperation.QuickPrint);

            // reset printer and automation context (or we keep them rendered in the template)
            this.labelTemplate.Printer = actualPrinter;
            this.labelTemplate.PrintAutomationContext = null;
        }

        /// <summary>
        /// Print and PrintPreview run the ribbon's print command with the template's own printer
        /// and the Print or PrintPreview operation.
        /// </summary>
        public void Print()
        {
            var ribbon = Container.Resolve<RibbonViewModel>();
            ribbon.PrintCommand.Execute(PrintOperation.Print);
        }

        public void PrintPreview()
        {
            var ribbon = Container.Resolve<RibbonViewModel>();
            ribbon.PrintCommand.Execute(PrintOperation.PrintPreview);
        }

        /// <summary>
        ///     Ask the user wether to (save and) close the dirty view.
        /// </summary>
        /// <returns>
        ///     A flag indicating wether to force the designerview to close
        /// </returns>
        public SaveCloseCancel AskUserCanCloseDirtyView()
        {
            // Yes is the default button. Yes maps to Save, No to Close, and Cancel or a dismissed
            // box (None) to Cancel; any other result throws.
            var result = MessageBox.Show(Strings.General.ConfirmCloseDirtyDesignerViewMessage,
                Strings.General.ApplicationName, MessageBoxButton.YesNoCancel, MessageBoxImage.Question,
                MessageBoxResult.Yes);

            switch (result) {
                case MessageBoxResult.Cancel:
                case MessageBoxResult.None:
                    return SaveCloseCancel.Cancel;
                case MessageBoxResult.Yes:
                    return SaveCloseCancel.Save;
                case MessageBoxResult.No:
                    return SaveCloseCancel.Close;
                default:
                    throw new ArgumentOutOfRangeException();                    
            }
        }


        /// <summary>
        /// Shows the message with a single OK button and returns whether OK came back; both loaders
        /// ignore the result.
        /// </summary>
        public bool NotifyError(string message)
        {
            return MessageBox.Show(message, Strings.General.ApplicationName, MessageBoxButton.OK) == MessageBoxResult.OK;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Clears the prompt flag and sets closeConfirmed before View.Close, so OnWindowClosing
        /// sees the confirmation and skips its own checks and prompts. The result of Close is not
        /// used.
        /// </summary>
        private void CloseDirtyView()
        {
            this.ConfirmCanCloseDirtyView = false;
            this.closeConfirmed = true;
            bool closed = this.View.Close();
        }

        /// <summary>
        /// Compares the dock site's active window with this designer's view. A null View, or an
        /// active window that is not a DesignerView, yields false.
        /// </summary>
        private bool IsViewActive {
            get {
                DockSiteView dockSiteView = this.Container.Resolve<IDockSiteViewModel>().View;
                DesignerView designerView = dockSiteView.ActiveWindow as DesignerView;
                if (this.View != null) {
                    return designerView == this.View;
                }
                return false;
            }
        }

        /// <summary>
        /// Only the active designer takes the new zoom. The load paths also publish this event
        /// after reading a scale, and it arrives here as well.
        /// </summary>
        private void OnZoomScaleChanged(double newScale) {
            if (this.IsViewActive) {
                this.Scale = newScale;
            }
        }

        /// <summary>
        ///     Fired when the view gets activated (keyboard focus) eg by clicking on the DockingWindow.
        /// </summary>
        private void OnWindowActivated(object sender, DockingWindowEventArgs e) {
            // Republishes this designer's template and selection so the property panels switch to
            // it, then announces the activation with this view model.
            if (ReferenceEquals(this.View, e.Window)) {
                this.RaiseLabelTemplateChangedEvent(this.View.LabelControl.LabelTemplate);
                this.RaiseSelectedElementsChanged(this.View.SelectedElements);
                this.eventAggregator.GetEvent<LabelDesignerActivatedEvent>().Publish(this);
            }
        }

        private void OnWindowDeactivated(object sender, DockingWindowEventArgs e) {
        }

        /// <summary>
        /// Order of checks: a close already confirmed by CloseDirtyView passes and resets the flag.
        /// Otherwise printing cancels the close, silently for automation views and with a message
        /// box for others. A dirty design that is neither read-only nor protected prompts: No lets
        /// it close, Cancel always cancels, and Save cancels if either flag is still dirty
        /// afterwards. A dirty read-only or protected design closes without asking.
        /// </summary>
        private void OnWindowClosing(object sender, DockingWindowEventArgs e)
        {
            if (!Equals(this.View, e.Window)) {return;}

            if (this.closeConfirmed) {
                // Means already warned user for dirty close.. need to close now 
                this.closeConfirmed = false;
            } else {
                if (this.IsPrinting) {
                    if (this.View.IsAutomation) {
                        e.Cancel = true;
                        return;
                    }
                }
                if (this.IsPrinting) {
                    MessageBox.Show(Strings.General.UnableToCloseWhilePrintingMessage, Strings.General.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    e.Cancel = true;
                } else if (this.IsDirty || this.View.IsDirty) {
                    if (!this.IsReadOnly) {
                        if (!this.protectData.IsProtected) {
                            // dirty flag set, lets warn user..
                            switch (this.AskUserCanCloseDirtyView()) {
                                case SaveCloseCancel.Save:
                                    // A cancelled Save As (or a failed save) keeps the design open.
                                    this.Save();
                                    // A design without a file name goes to SaveAs, and exporting
                                    // it there as .jpg saves only the image and leaves the flags
                                    // set, so the close is cancelled.
                                    e.Cancel = this.IsDirty || this.View.IsDirty;
                                    break;
                                case SaveCloseCancel.Cancel:
                                    e.Cancel = true;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public flag with a change notice; within this class only ClearUnableToCloseFlag writes
        /// it.
        /// </summary>
        public bool ShowUnableToCloseMessage {
            get { return this.showUnableToCloseMessage; }
            set {
                this.showUnableToCloseMessage = value;
                this.OnPropertyChanged("ShowUnableToCloseMessage");
            }
        }

        /// <summary>
        /// Publishes a null proxy through ResolvedEvent so listeners drop this template, then
        /// announces the close twice: once with the view model and once with the view.
        /// </summary>
        private void OnWindowClosed(object sender, DockingWindowEventArgs e)
        {
            if (ReferenceEquals(this.View, e.Window)) {
                this.eventAggregator.GetEvent<ResolvedEvent>().Publish((LabelTemplateProxy)null);
                this.eventAggregator.GetEvent<LabelDesignerClosedEvent>().Publish(this);
                this.eventAggregator.GetEvent<DesignerViewClosedEvent>().Publish(View);
            }
        }

        /// <summary>
        /// Resets the published cursor position to the origin when the view is unloaded.
        /// </summary>
        private void OnViewUnloaded(object sender, RoutedEventArgs e) {
            this.RaiseCursorPositionChangedEvent(new Point(0, 0));
        }

        /// <summary>
        /// The four RFID modes create their element at once through the view and leave Mode
        /// untouched. Any other mode becomes the view's current Mode, with Item2 as its ModeState.
        /// </summary>
        private void OnInsertElementEvent(Tuple<DrawingModes, object> element) {
            if (this.IsViewActive) {
                // Handle RFID Elements 2.0:
                if( element.Item1 == DrawingModes.RfidElements ||
                    element.Item1 == DrawingModes.RfidBlockElements ||
                    element.Item1 == DrawingModes.RfidPageElements ||
                    element.Item1 == DrawingModes.RfidUnBlockElements ) { //create XmlElement for the selected RFID Element type
                    View.CreateRfidElement(element.Item1);
                    return;
                }

                this.View.Mode = element.Item1;
                this.View.ModeState = element.Item2;
            }
        }

        /// <summary>
        /// Only the three listed options are handled; others are ignored. Only the active designer
        /// takes the new value, so other open designers keep their own setting.
        /// </summary>
        private void OnViewOptionChanged(LabelViewOptionChangedEventArgs e) {
            if (this.IsViewActive) {
                switch (e.Option) {
                    case ViewOptions.SnapToGrid:
                        this.IsSnapToGrid = e.NewValue;
                        break;
                    case ViewOptions.ShowGrid:
                        this.ShowGrid = e.NewValue;
                        break;
                    case ViewOptions.ShowGuideLines:
                        this.ShowGuideLines = e.NewValue;
                        break;
                }
            }
        }

        /// <summary>
        /// A null tuple throws before the active-view check, so it throws in every open designer,
        /// not only the active one.
        /// </summary>
        private void OnFormatElementEvent(Tuple<FormatOptions, object> element) {
            if (element == null) {
                throw new ArgumentNullException(Strings.General.Element);
            }

            if (this.IsViewActive) {
                this.View.FormatDrawingElement(element.Item1, element.Item2);
            }
        }

        /// <summary>
        /// Same null check and active-view filter as formatting, passing both tuple items to the
        /// view's alignment.
        /// </summary>
        private void OnAlignElementEvent(Tuple<AlignmentOptions, object> element) {
            if (element == null) {
                throw new ArgumentNullException(Strings.General.Element);
            }

            if (this.IsViewActive) {
                this.View.AlignDrawingElement(element.Item1, element.Item2);
            }
        }

        /// <summary>
        /// This handler and the four after it each pass their option to the matching view method,
        /// but only for the active designer.
        /// </summary>
        private void OnScaleElementEvent(Orientation e) {
            if (this.IsViewActive) {
                this.View.ScaleTransformElement(e);
            }
        }

        private void OnRotateElementEvent(RotationOptions e) {
            if (this.IsViewActive) {
                this.View.RotateElement(e);
            }
        }

        private void OnDistributeElementEvent(DistributionOptions e) {
            if (this.IsViewActive) {
                this.View.DistributeDrawingElement(e);
            }
        }

        private void OnDuplicateElementEvent(AlignmentOptions e) {
            if (this.IsViewActive) {
                this.View.DuplicateElement(e);
            }
        }

        private void OnGroupElementEvent(GroupOption e) {
            if (this.IsViewActive) {
                this.View.GroupUngroupElement(e);
            }
        }

        /// <summary>
        /// OnDispose publishes null through here so listeners can let go of a closed designer's
        /// template.
        /// </summary>
        private void RaiseLabelTemplateChangedEvent(LabelTemplate labelTemplate)
        {
            this.eventAggregator.GetEvent<LabelTemplateChangedEvent>().Publish(labelTemplate);
        }

        /// <summary>
        /// Publishes a proxy that carries the template, a callback for rebinding the label control
        /// and the view's double-sided settings. Then, if the template names a printer that is
        /// missing from LandeVioPrinter's Printers, that name is cleared; for example, a loaded
        /// design that names an unlisted printer ends up with an empty Printer.
        /// </summary>
        private void UpdateLabelControl()
        {
            this.eventAggregator.GetEvent<ResolvedEvent>().Publish(new LabelTemplateProxy(LabelTemplate, this.ResetLabelControlLabelTemplateProperty, this.View.DoubleSidedLabelType));

            if (!String.IsNullOrEmpty(LabelTemplate.Printer)) {
                var printer = Container.Resolve<LandeVioPrinter>().Printers
                    .FirstOrDefault(p => p.Equals(LabelTemplate.Printer));
                if (String.IsNullOrEmpty(printer)) LabelTemplate.Printer = String.Empty;
            }
        }

        /// <summary>
        /// Passed to listeners through the proxy. Setting the control's template to null and then
        /// binding it to this view model's LabelTemplate changes the property twice, so the control
        /// takes up the template again even when the reference is the same.
        /// </summary>
        private void ResetLabelControlLabelTemplateProperty()
        {
            this.View.LabelControl.LabelTemplate = null;
            var binding = new Binding("LabelTemplate")
                {
                    Source = this
                };
            BindingOperations.SetBinding(this.View.LabelControl, LabelControl.LabelTemplateProperty, binding);
        }

        public void RaiseCursorPositionChangedEvent(Point p) {
            this.eventAggregator.GetEvent<PointChangedEvent>().Publish(p);
        }

        public void RaiseSelectedElementSizeChangedEvent(Size s) {
            this.eventAggregator.GetEvent<SizeChangedEvent>().Publish(s);
        }

        /// <summary>
        /// With no selection (null or empty), the template itself is republished so the panels show
        /// label properties; otherwise the selected elements are published.
        /// </summary>
        public void RaiseSelectedElementsChanged(DesignerElementCollection elements) {
            if (elements == null || elements.Count == 0) {
                this.UpdateLabelControl();
            } else {
                this.eventAggregator.GetEvent<DesignerElementsChangedEvent>().Publish(elements);
            }
        }

        /// <summary>
        ///     Gets ViewName.
        /// </summary>
        protected override string ViewName {
            // The third designer created gets the Designer string with 3 appended.
            get { return Strings.Common.Designer + this.instanceNumber; }
        }

        public string Title {
            get {
                return string.IsNullOrEmpty(FileName) ? ViewName : Path.GetFileName(FileName);
            }
        }

        #endregion

        #region Implemented Interfaces

        #region IEditableObject

        /// <summary>
        ///     The end edit.
        /// </summary>
        public override void EndEdit() {
            // Clears both the view model's and the view's dirty flags. The close logic checks both
            // flags, and the save and load paths call this only after they succeed.
            base.EndEdit();
            IsDirty = false;
            View.IsDirty = IsDirty;
        }

        #endregion

        #endregion

        #region IDesignerViewModel implementation

        /// <summary>
        /// Stores the path on the view, where LoadAttachedTable later reads it; both attaching and
        /// detaching count as unsaved changes.
        /// </summary>
        public void AttachTable(string path) {
            View.AttachedTablePath = path;
            IsDirty = true;
        }

        public void DetachTable() {
            View.AttachedTablePath = string.Empty;
            IsDirty = true;
        }

        /// <summary>
        /// A design without a file name goes through SaveAs; otherwise the current name is saved
        /// with its extension forced to .dsnx. For example, a design loaded from x.xml is saved
        /// beside it as x.dsnx, and FileName then points to the new file.
        /// </summary>
        public void Save() {
            if (string.IsNullOrEmpty(FileName))
            {
                SaveAs();
            }
            else {
                var dsnPath = Path.ChangeExtension(FileName, ".dsnx");
                SaveFile(dsnPath);
            }
        }

        /// <summary>
        /// The dialog suggests the current file name and offers the design filter, plus the JPEG
        /// filter when that string is not empty. An extension containing .jpg exports the canvas as
        /// an image and returns without changing FileName or the dirty flags. Any other choice is
        /// saved as .dsnx, so a.txt becomes a.dsnx.
        /// </summary>
        public void SaveAs() {
            var dialogService = Container.Resolve<IFileDialogService>();
            string fileName = Path.GetFileName(this.FileName);
            string filter = Strings.General.TemplateDesignFilter + "|*.dsnx";
            if (!string.IsNullOrEmpty(Strings.General.JpegFileFilter)) filter += "|" + Strings.General.JpegFileFilter;
            var requestedPath = dialogService.SaveFileDialog(fileName, ".dsnx", filter);

            if (string.IsNullOrEmpty(requestedPath)) {
                return;
            }
            string ext = Path.GetExtension(requestedPath);
            if (!String.IsNullOrEmpty(ext)) {
                if (ext.ToLowerInvariant().Contains(".jpg")) {
                    requestedPath = Path.ChangeExtension(requestedPath, ".jpg");
                    this.View.SaveCanvasToFile(requestedPath);
                    return;
                }
            }
            requestedPath = Path.ChangeExtension(requestedPath, ".dsnx");
            SaveFile(requestedPath);
        }

        #region Output stream - files only

        // Serializes labels in .dsnx file format

        private void SaveFile(string filename) {
                // The stream is written in this order: file identifier, protection data, template,
                // scale as a double, then whatever the view writes; DeserializeDesign must read it
                // in the same order. On success the file joins the recent list, becomes FileName
                // and EndEdit clears the dirty flags. Any exception shows the save error and
                // leaves the name and flags as they were.
                fileIdentifier.SetLatestVersion();
                Logger.Debug(m => m("Saving label in binary format to {0}... version {1}... ", filename, fileIdentifier.Version));
                try {
                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream outputStream = File.Open(filename, FileMode.Create)) {
                        var formatter = new BinaryFormatter();
                        // Will deserialize from any assembly
                        formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        formatter.Serialize(outputStream, fileIdentifier);

                        formatter.Serialize(outputStream, protectData);

                        formatter.Serialize(outputStream, LabelTemplate);

                        formatter.Serialize(outputStream, this.Scale);
                        this.View.SerializeToStream(outputStream, formatter);
                    }
                    var applicationService = Container.Resolve<IApplicationServices>();
                    applicationService.AddFileToMruList(filename);
                    this.FileName = filename;
                    this.EndEdit();
                }
                catch {
                    var applicationService = Container.Resolve<IApplicationServices>();
                    var retval = applicationService.ShowMessageBox(Strings.General.FileSaveError, MessageBoxButton.OK);
                }
        }

        /// <summary>
        /// Loads and then opens the attached table as well.
        /// </summary>
        public bool LoadFromDsnxFile(string filename)
        {
            return this.LoadFromDsnxFile(filename, false);
        }

        /// <summary>
        /// Any failure closes the view through CloseDirtyView, which skips the dirty prompt, and
        /// shows the open error; success sets FileName and clears the dirty flags. Whatever the
        /// outcome, the double-sided attached template is opened next, then the attached table
        /// unless ignoreAttachedTable is set, and the label control is refreshed before the flag is
        /// returned.
        /// </summary>
        public bool LoadFromDsnxFile(string filename, bool ignoreAttachedTable) {
            Logger.Debug(m => m("Opening label from {0}.", filename));
            bool success = true;
            try {
                using (var inputStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    var formatter = new BinaryFormatter();
                    // Will deserialize from any assembly
                    formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    // The binder throws for any type outside the design's own set, which makes
                    // Deserialize fail and lands in the catch below.
                    formatter.Binder = new DesignFileBinder();

                    this.DeserializeDesign(formatter, inputStream);
                }
                this.FileName = filename;
                this.EndEdit();
            }
            catch (Exception) {
                success = false;
                // We close the current open view if it fails to load
                CloseDirtyView();
                bool retval = this.NotifyError(Strings.General.FileOpenError);
            }
            this.Cleanup();
            if (!ignoreAttachedTable) {
                this.LoadAttachedTable();
            }
            this.UpdateLabelControl();
            return success;
        }

        private void LoadAttachedTable()
        {
            var currentPath = this.View.AttachedTablePath;
            if (string.IsNullOrEmpty(currentPath)) {
                return;
            }

            this.LoadRelatedFile(currentPath);
        }

        /// <summary></summary>
        /// <param name="path"> The path </param>
        /// <remarks> Opens it in a new window </remarks>
        private void LoadRelatedFile(string path) {
            // Opens the path through application services with IsXmt, then activates this
            // designer's view again.
            var applicationService = Container.Resolve<IApplicationServices>();
            applicationService.OpenFile(path, IsXmt);
            View.Activate(true);
        }

        /// <summary>
        /// Opens the double-sided label's attached template, if it has one, through
        /// LoadRelatedFile.
        /// </summary>
        private void Cleanup()
        {
            var currentPath = this.View.DoubleSidedLabelType.AttachedTemplatePath;
            if (string.IsNullOrEmpty(currentPath)) {
                return;
            }
            this.LoadRelatedFile(currentPath);
        }

        /// <summary>
        /// Older files begin directly with the template: when the first object is not a
        /// LabelFileIdentifier, ReadFileIdentifier rewinds and the template is read from the start,
        /// while fileIdentifier keeps its earlier value for the view. Protection data is read only
        /// when an identifier is present with a Version above 0, and a protected design has its
        /// elements disabled right away.
        /// </summary>
        internal void DeserializeDesign(BinaryFormatter formatter, FileStream input) {
            if (ReadFileIdentifier(formatter, input)) {
                if (fileIdentifier.Version > 0) {
                    this.protectData = (LabelProtectData)formatter.Deserialize(input);
                    if (this.protectData.IsProtected) {
                        this.DisableDesignElements();
                    }
                }
            }
            this.DeserializeLabel(formatter, input);
        }

        /// <summary> Deserializes and checks version number </summary>
        /// <returns>a flag indicating whether the file carries a version identifier</returns>
        private bool ReadFileIdentifier(IFormatter formatter, Stream input) {
            try {
                fileIdentifier =
                    (LabelFileIdentifier) formatter.Deserialize(input);
            }
            catch(InvalidCastException) { 
                Logger.Debug("File version doesn't support label protection.");
                var retval = input.Seek(0, SeekOrigin.Begin);
                return false;
            }
            Logger.Debug(m => m("File version is {0}.", fileIdentifier.Version));
            return true;
        }

        /// <summary>
        /// Assigning LabelTemplate runs the full setter. The scale is then set and broadcast for
        /// the zoom listeners, and the view reads its elements from the rest of the stream using
        /// the file identifier.
        /// </summary>
        private void DeserializeLabel(IFormatter formatter, Stream input) {
            LabelTemplate = (LabelTemplate)formatter.Deserialize(input);
            Scale = (double)formatter.Deserialize(input);
            this.Container.Resolve<IEventAggregator>().GetEvent<ZoomScaleChangedEvent>().Publish(this.Scale);
            this.View.DeserializeFromStream(input, formatter, fileIdentifier, false);
        }

        /// <summary>
        ///     Binds only the types SaveFile writes into a design (identifier, protection, template with its
        ///     label, sheet and enums, scale, side settings and element list), found as
        ///     WeakToStrongNameUpgradeBinder finds them; any other type in a file stops the load.
        /// </summary>
        private sealed class DesignFileBinder : SerializationBinder {
            /// <summary>
            /// Types are matched exactly with Array.IndexOf, so a subclass or a List of any other
            /// element type does not match. Enums are accepted only when they come from the
            /// assembly that defines LabelTemplate.
            /// </summary>
            private static readonly Type[] DesignTypes = {
                typeof(LabelFileIdentifier), typeof(LabelProtectData), typeof(LabelTemplate), typeof(LabelData),
                typeof(LabelSheet), typeof(DoubleSidedLabelType), typeof(double), typeof(System.Collections.Generic.List<byte[]>)
            };

            private readonly SerializationBinder binder = new WeakToStrongNameUpgradeBinder();

            /// <summary>
            /// The inner binder resolves the name first. A null result, or a type that is neither
            /// listed nor an enum from the template's assembly, throws; an enum from another
            /// assembly, such as System.DayOfWeek, is rejected.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                Type type = this.binder.BindToType(assemblyName, typeName);
                if (type == null || !(Array.IndexOf(DesignTypes, type) >= 0 || (type.IsEnum && type.Assembly == typeof(LabelTemplate).Assembly))) {
                    throw new SerializationException("A design file does not hold the type " + typeName + ".");
                }
                return type;
            }
        }
        #region legacy methods

        /// <summary>
        /// Reads an older XML design as Windows-1252 text, keeping significant whitespace and with
        /// no XML resolver, so external references are not fetched. As with .dsnx, a failure closes
        /// the view and shows the open error. Unlike that path, it never opens a double-sided
        /// attached template and always opens the attached table.
        /// </summary>
        public bool LoadFromLegacyXmlFile(string path)
        {
            var result = true;

            try {
                // Restore data from xml file.
                var xmlSerializer = new XmlSerializer(typeof (LandeVioProObjects));
                var input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                LandeVioProObjects xmlData;
                using (var reader = new StreamReader(input, System.Text.Encoding.GetEncoding("Windows-1252"))) {
                    var xmlReader = new XmlTextReader(reader) {
                        WhitespaceHandling = WhitespaceHandling.Significant,
                        Normalization = true,
                        XmlResolver = null
                    };
                    xmlData = xmlSerializer.Deserialize(xmlReader) as LandeVioProObjects;
                }
                this.RestoreDataFromXmlFile(xmlData);
                this.FileName = path;
                this.EndEdit();
            }
            catch(Exception) {
                result = false;
                // We close the current open view if it fails to load
                CloseDirtyView();
                bool retval = this.NotifyError(Strings.General.FileOpenError);
            }
            this.LoadAttachedTable();
            this.UpdateLabelControl();
            return result;
        }

        /// <summary>load data that is read from xml file, to original graphicviews</summary>
        private void RestoreDataFromXmlFile(LandeVioProObjects aXmlObjects)
        {
            var label = aXmlObjects.Label;           //restore label data
            this.RestoreLabelData(label);
            
            //restore scale
            Scale = aXmlObjects.LabelOptions.Scale / 100.0f;
            // The legacy scale above is stored as a percentage, so 150 becomes 1.5. Publishing it
            // lets the active designer and the zoom controls follow.
            this.Container.Resolve<IEventAggregator>().GetEvent<ZoomScaleChangedEvent>().Publish(Scale);

            this.View.RestoreLegacyObjects(aXmlObjects.Line);
            this.View.RestoreLegacyObjects(aXmlObjects.Rect);
            this.View.RestoreLegacyObjects(aXmlObjects.RoundRect);
            this.View.RestoreLegacyObjects(aXmlObjects.Ellipse);
            this.View.RestoreLegacyObjects(aXmlObjects.StandardTriangle);
            this.View.RestoreLegacyObjects(aXmlObjects.WarningTriangle);
            this.View.RestoreLegacyObjects(aXmlObjects.ConstantImage);
            this.View.RestoreLegacyObjects(aXmlObjects.TableImage);
            this.View.RestoreLegacyObjects(aXmlObjects.ConstantText);
            this.View.RestoreLegacyObjects(aXmlObjects.TableText);
            this.View.RestoreLegacyObjects(aXmlObjects.DateText);
            this.View.RestoreLegacyObjects(aXmlObjects.IncrementalText);
            this.View.RestoreLegacyObjects(aXmlObjects.ConstantBarcode);
            this.View.RestoreLegacyObjects(aXmlObjects.TableBarcode);
            this.View.RestoreLegacyObjects(aXmlObjects.DateBarcode);
            this.View.RestoreLegacyObjects(aXmlObjects.IncrementalBarcode);
            this.View.RestoreHelpLines(aXmlObjects.VerticalHelpLines);
            this.View.RestoreHelpLines(aXmlObjects.HorizontalHelpLines);
        }

        /// <summary>
        /// Orientation code 2 means landscape and anything else means portrait. Shape code 0 gives
        /// a rectangle, and anything else gives a rounded rectangle with RRRadius used for both
        /// radii.
        /// </summary>
        private void RestoreLabelData(LandeVio.Import.LegacyObjects.Label aLabel)
        {
            var orientation = aLabel.Orientation == 2 ? LabelOrientation.Landscape : LabelOrientation.Portrait;
            var currentLabelSize = new LabelData {Height = aLabel.Height, Width = aLabel.Width,
                XRadius = aLabel.RRRadius, YRadius = aLabel.RRRadius, Shape = aLabel.Shape == 0 ? LabelShape.Rectangle : LabelShape.RoundedRectangle};
            var labelSheet = new LabelSheet {
                PaperSize = aLabel.PaperSizeName(), PaperLength = aLabel.PaperLength,
                PaperWidth = aLabel.PaperWidth, Orientation = LabelOrientation.Portrait,
                MarginTop = aLabel.MarginTop, MarginLeft = aLabel.MarginLeft,
                MarginRight = aLabel.MarginRight, MarginBottom = aLabel.MarginBottom, Columns = aLabel.Columns,
                Rows = aLabel.Rows, ColumnGap = aLabel.ColumnGap, RowGap = aLabel.RowGap,
                ColumnGroups = aLabel.ColumnGroupsCount, ColumnGroupGap = aLabel.ColumnGroupsGap,
                RowGroups = aLabel.RowGroupsCount, RowGroupGap = aLabel.RowGroupsGap,
                TTEnable = aLabel.TTEnable, TTMedia = (LabelMedia) aLabel.TTMedia,
                TTGapOffset = aLabel.TTGapOffset, TTGapWidth = aLabel.TTGapWidth
            };

            // The sheet is always built as portrait, and a landscape label swaps width and length
            // instead. PaperWidth 210 with PaperLength 297 becomes a sheet 297 wide and 210 long.
            if (orientation == LabelOrientation.Landscape) {
                labelSheet.PaperWidth = aLabel.PaperLength;
                labelSheet.PaperLength = aLabel.PaperWidth;
            }

            var newLabelTemplate = new LabelTemplate(aLabel.Type, aLabel.Name, aLabel.Description,
                currentLabelSize, labelSheet, LabelFeed.Unfed);

            // The setter publishes the template and refreshes the label control. A legacy table
            // name is then attached, which marks the design dirty until EndEdit in
            // LoadFromLegacyXmlFile clears the flag.
            this.LabelTemplate = newLabelTemplate;
            if (!string.IsNullOrEmpty(aLabel.TableName)) {
                this.AttachTable(aLabel.TableName);
            }

            // Publishes the new template itself, whereas the setter published the template the
            // label control held.
            this.RaiseLabelTemplateChangedEvent(newLabelTemplate);
        }
        #endregion
        #endregion
        #endregion

        #region Design protection

        public bool IsDesignProtected {
            get {
                return protectData.IsProtected;
            }
        }

        /// <summary></summary>
        /// <param name="lockpassword"> The lockpassword. </param>
        private void OnLockDesign(LockUnlockEventParameters lockpassword) {
            // Only the designer whose view is the active dock window locks. The password goes to
            // protectData, the selection is cleared, the view's children stop taking mouse hits,
            // and the design is marked dirty so the protection gets saved.
            var dockSiteView = this.Container.Resolve<IDockSiteViewModel>().View;
            DesignerView designerView = dockSiteView.ActiveWindow as DesignerView;
            if (designerView != null) {
                if (designerView == this.View) {
                    protectData.Protect(lockpassword.Password);
                    designerView.UnselectAllElements();
                    DisableDesignElements();  // tag design parts are not to be changed
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Covers only the view's direct logical children that are FrameworkElements; the view
        /// itself keeps hit testing. Used both when locking and when a protected file is loaded.
        /// </summary>
        private void DisableDesignElements() {
            foreach (var child in LogicalTreeHelper.GetChildren(View)) {
                var element = child as FrameworkElement;
                if (element != null) {
                    element.IsHitTestVisible = false;
                }
            }
        }

        /// <summary></summary>
        /// <param name="unlockpassword"> The unlockpassword. </param>
        private void OnUnlockDesign(LockUnlockEventParameters unlockpassword) {
            // Only the active designer handles unlocking, and a wrong password shows a message and
            // changes nothing. On success the view and its direct logical children take mouse hits
            // again, and the design is marked dirty so the unprotected state gets saved.
            var dockSiteView = this.Container.Resolve<IDockSiteViewModel>().View;
            DesignerView designerView = dockSiteView.ActiveWindow as DesignerView;
            if (designerView != null) {
                if (designerView == this.View) {
                    if (!protectData.Unprotect(unlockpassword.Password)) {
                        MessageBoxResult result  = MessageBox.Show(Strings.General.InvalidPassword,
                            Strings.General.ApplicationName, MessageBoxButton.OK);
                        return;
                    }
                    this.View.IsHitTestVisible = true;
                    foreach (var child in LogicalTreeHelper.GetChildren(View)) {
                        var element = child as FrameworkElement;
                        if (element != null) {
                            element.IsHitTestVisible = true;
                        }
                    }
                    IsDirty = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Detaches the dock-site and view handlers added in the constructor, drops the two close
        /// commands, and publishes a null template so listeners stop showing this designer's label.
        /// </summary>
        protected override void OnDispose() {
            base.OnDispose();
            this.View.DockSite.WindowActivated -= this.OnWindowActivated;
            this.View.DockSite.WindowDeactivated -= this.OnWindowDeactivated;
            this.View.DockSite.WindowClosing -= this.OnWindowClosing;
            this.View.DockSite.WindowClosed -= this.OnWindowClosed;
            this.View.Unloaded -= this.OnViewUnloaded;

            this.ConfirmCloseDirtyViewCommand = null;
            this.CancelCloseDirtyViewCommand = null;
            this.RaiseLabelTemplateChangedEvent(null);
        }
    }
}
