/*
 * Keeps the status bar in sync with the rest of the application and lets the user change label
 * view options from it. The constructor subscribes to aggregator events for the label template,
 * mouse point, selected element size, zoom scale and designer activation or closing, and mirrors
 * each into a property that raises change notification. Toggle commands publish the current state
 * of a view option as a LabelViewOptionsChangedEvent. Scale both receives and publishes
 * ZoomScaleChangedEvent, and its equality check ends that round trip. The constructor attaches
 * view and dock-site handlers that OnDispose detaches.
 */
using QuaneniaSoftware.Windows.Controls.Docking;
using App.Printing;
using Common.Logging;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Modules.Core.ViewModels {
    public sealed class StatusBarViewModel : ViewModelBase<StatusBarView> {

        private Point currentMousePoint;
        private Size selectedElementSize;
        private Unit _unit;
        private LabelTemplate _labelTemplate;
        private double _scale;
        /// <summary>
        /// Dock site resolved once in the constructor; the zoom slider state, the scale read-back
        /// and the active-view lookups all query its ActiveWindow at the moment they run.
        /// </summary>
        private readonly DockSiteView _dockSiteView;
        private string _applicationMode;
        private bool _isShowFieldCodes;
        private bool _isShowFieldContours;
        private bool _isSnapToGrid;
        private bool _isShowGrid;
        private bool _isShowGuideLines;
        private bool _isZoomSliderEnabled;
        /// <summary>
        /// Set while the print job list is open so that clicking the status button again does not
        /// open a second one; the dialog's close callback clears it.
        /// </summary>
        private bool dimensionsViewShown;

        private ICommand _showFieldCodesCommand;
        private ICommand _showFieldContoursCommand;
        private ICommand _snapToGridCommand;
        private ICommand _showGridCommand;
        private ICommand _showGuideLinesCommand;
        private static readonly ILog _logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// The Scale = 1 step comes after the ZoomScaleChangedEvent subscription, so its own
        /// publish comes back through the handler. That handler finds 1 equal to _scale and stops
        /// there.
        /// </summary>
        public StatusBarViewModel(IUnityContainer container) : base(container, new StatusBarView()) {
            var eventAggregator = container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<LabelTemplateChangedEvent>().Subscribe(p => LabelTemplate = p);
            eventAggregator.GetEvent<PointChangedEvent>().Subscribe(p => CurrentMousePoint = p);
            eventAggregator.GetEvent<SizeChangedEvent>().Subscribe(p => SelectedElementSize = p);
            eventAggregator.GetEvent<ZoomScaleChangedEvent>().Subscribe(p => Scale = p);
            // _scale starts at 0, so assigning 1 counts as a change: it raises PropertyChanged and
            // publishes 1 to other subscribers.
            Scale = 1;
            eventAggregator.GetEvent<LabelDesignerActivatedEvent>().Subscribe(p => designer_Activated(p));
            eventAggregator.GetEvent<LabelDesignerClosedEvent>().Subscribe(p => designer_Activated(p));
            eventAggregator.GetEvent<TableDesignerActivatedEvent>().Subscribe(p => tableDesigner_Activated(p));
            eventAggregator.GetEvent<TableDesignerClosedEvent>().Subscribe(p => tableDesigner_Activated(p));


            // Needs IDockSiteViewModel registered in the container; the WindowActivated handler
            // attached below drives the zoom slider state and the scale read-back from the active
            // designer.
            this._dockSiteView = container.Resolve<IDockSiteViewModel>().View;
            var dockSiteView = this._dockSiteView.DockSiteRoot;
            dockSiteView.WindowActivated += DockSite_Activated;
            View.ZoomSlider.ZoomButtonClicked += BtnEditZoom_Click;
            View.PrintStatus.StatusButtonClicked += statusButton;

            this.ShowFieldCodesCommand = new RelayCommand((arg) => this.ShowFieldCodes());
            this.ShowFieldContoursCommand = new RelayCommand((arg) => this.ShowFieldContours());
            this.SnapToGridCommand = new RelayCommand((arg) => this.SnapToGrid());
            this.ShowGridCommand = new RelayCommand((arg) => this.ShowGrid());
            this.ShowGuideLinesCommand = new RelayCommand((arg) => this.ShowGuideLines());

            // Field codes, contours and guide lines start on, and grid and snap-to-grid start off;
            // nothing is published here, so listeners keep their own defaults until a command
            // runs.
            this.IsShowFieldCodes = true;
            this.IsShowFieldContours = true;
            this.IsShowGuideLines = true;

            var connInfo = container.Resolve<ConnectionStringSettings>();

            // Any provider name containing System.Data.SqlClient shows the network mode text;
            // every other provider, for example a file-based one, shows single-user mode.
            this.ApplicationMode = (connInfo.ProviderName.Contains("System.Data.SqlClient")) ? Strings.General.NetworkMode : Strings.General.SingleUserMode;
            this.Units = container.Resolve<IApplicationServices>().Units;
        }

        public string ApplicationMode {
            get {
                return this._applicationMode;
            } private set {
                this._applicationMode = value;
            }
        }

        /// <summary>
        /// These flag setters store the value without raising PropertyChanged, so a change made
        /// from code is not pushed to bindings; the matching command reads the flag when it runs.
        /// </summary>
        public bool IsShowFieldCodes {
            get {
                return _isShowFieldCodes;
            }
            set {
                _isShowFieldCodes = value;
            }
        }

        public bool IsShowFieldContours {
            get {
                return _isShowFieldContours;
            }
            set {
                _isShowFieldContours = value;
            }
        }

        public bool IsSnapToGrid {
            get {
                return _isSnapToGrid;
            }
            set {
                _isSnapToGrid = value;
            }
        }
        public bool IsShowGrid {
            get {
                return _isShowGrid;
            }
            set {
                _isShowGrid = value;
            }
        }
        public bool IsShowGuideLines {
            get {
                return _isShowGuideLines;
            }
            set {
                _isShowGuideLines = value;
            }
        }
        public ICommand ShowFieldCodesCommand {
            get {
                return this._showFieldCodesCommand;
            }
            private set {
                this._showFieldCodesCommand = value;
            }
        }
        public ICommand ShowFieldContoursCommand {
            get {
                return this._showFieldContoursCommand;
            }
            private set {
                this._showFieldContoursCommand = value;
            }
        }
        public ICommand SnapToGridCommand {
            get {
                return this._snapToGridCommand;
            }
            private set {
                this._snapToGridCommand = value;
            }
        }
        public ICommand ShowGridCommand {
            get {
                return this._showGridCommand;
            }
            private set {
                this._showGridCommand = value;
            }
        }
        public ICommand ShowGuideLinesCommand {
            get {
                return this._showGuideLinesCommand;
            }
            private set {
                this._showGuideLinesCommand = value;
            }
        }

        /// <summary>
        /// Opens the zoom picker as a modal dialog, seeded with the current Scale. The finally
        /// block disposes the picker even if resolving the dialog service or showing the dialog
        /// throws.
        /// </summary>
        private void BtnEditZoom_Click(object sender, EventArgs e) {
            var zoom = Container.Resolve<ZoomPickerViewModel>();
            try {
                zoom.Scale = this.Scale;
                var modalDialogService = Container.Resolve<IModalDialogService>();
                modalDialogService.ShowDialog(zoom);
            } finally {
                if (zoom != null) zoom.Dispose();
            }
        }


        /// <summary>
        /// Ignores the click while the print job list is already showing.
        /// </summary>
        private void statusButton(object sender, EventArgs e) {
            if (this.dimensionsViewShown) {
                return;
            }

             // The flag is set before Show so a repeated click is rejected even if the dialog
             // service calls back or re-enters during Show.
             this.dimensionsViewShown = true;

            var dimensionsView = Container.Resolve<PrintJobListViewModel>();
            var dialogService = Container.Resolve<IDialogService>();
            // The close callback both clears the flag and disposes the view model. If it never
            // ran, the button would stay blocked.
            dialogService.Show(dimensionsView, p => { this.dimensionsViewShown = false; dimensionsView.Dispose(); });
        }

        /// <summary>
        /// Activation and closing both route here. The closed-event argument is ignored, because
        /// SetZoomSlider reads whichever window is active at that moment.
        /// </summary>
        private void designer_Activated(IDesignerViewModel designerViewModel) {
            this.SetZoomSlider();
        }

        private void tableDesigner_Activated(ITableViewModel tableViewModel) {
            this.SetZoomSlider();
        }

        /// <summary>
        /// Enables the zoom slider only when the active dock window is a DesignerView; a table view
        /// or any other window disables it.
        /// </summary>
        private void SetZoomSlider() {
            var dockWindow = this._dockSiteView.ActiveWindow as DesignerView;
            if (dockWindow != null) {
                this.IsZoomSliderEnabled = true;
            } else {
                this.IsZoomSliderEnabled = false;
            }
        }

        /// <summary>
        /// Besides updating the slider, pulls the scale from the newly active designer. A designer
        /// whose DataContext is not an IDesignerViewModel resets Scale to 1.0, which the Scale
        /// setter then republishes if it changed.
        /// </summary>
        private void DockSite_Activated(object sender, DockingWindowEventArgs e) {
            this.SetZoomSlider();

            var dockWindow = this._dockSiteView.ActiveWindow as DesignerView;
            if (dockWindow == null) return;

           
            var vm = dockWindow.DataContext as IDesignerViewModel;
            this.Scale = (vm != null) ? vm.Scale : 1.0;
        }

        /// <summary>
        /// Each of these five command methods publishes the flag's current value, for example
        /// ShowFieldCodes with false, and does not flip the flag itself. The flag must already hold
        /// the wanted state when the command executes.
        /// </summary>
        private void ShowFieldCodes() {
            _logger.Debug(p => p("ShowFieldCodes : {0}", this.IsShowFieldCodes));
            var args = new LabelViewOptionChangedEventArgs(ViewOptions.ShowFieldCodes, this.IsShowFieldCodes);
            Container.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Publish(args);
        }
        private void ShowFieldContours() {
            _logger.Debug(p => p("ShowFieldContours : {0}", this.IsShowFieldContours));
            var args = new LabelViewOptionChangedEventArgs(ViewOptions.ShowFieldContours, this.IsShowFieldContours);
            Container.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Publish(args);
        }
        private void SnapToGrid() {
            _logger.Debug(p => p("SnapToGrid : {0}", this.IsSnapToGrid));
            var args = new LabelViewOptionChangedEventArgs(ViewOptions.SnapToGrid, this.IsSnapToGrid);
            Container.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Publish(args);
        }

        private void ShowGrid() {
            _logger.Debug(p => p("ShowGrid : {0}", this.IsShowGrid));
            var args = new LabelViewOptionChangedEventArgs(ViewOptions.ShowGrid, this.IsShowGrid);
            Container.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Publish(args);
        }
        private void ShowGuideLines() {
            _logger.Debug(p => p("ShowGuideLines : {0}", this.IsShowGuideLines));
            var args = new LabelViewOptionChangedEventArgs(ViewOptions.ShowGuideLines, this.IsShowGuideLines);
            Container.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Publish(args);
        }


        /// <summary>
        /// The reference inequality check raises PropertyChanged only when a different template
        /// instance arrives; republishing the same instance is silent.
        /// </summary>
        public LabelTemplate LabelTemplate {
            get {
                return _labelTemplate;
            }
            private set {
                if (value != _labelTemplate) {
                    this._labelTemplate = value;
                    OnPropertyChanged("LabelTemplate");
                }
            }
        }

        public Point CurrentMousePoint {
            get {
                return this.currentMousePoint;
            }
            private set {
                if (value != this.currentMousePoint) {
                    this.currentMousePoint = value;
                    OnPropertyChanged("CurrentMousePoint");
                }
            }
        }
        public Size SelectedElementSize {
            get {
                return selectedElementSize;
            }
            private set {
                if (value != selectedElementSize) {
                    this.selectedElementSize = value;
                    OnPropertyChanged("SelectedElementSize");
                }
            }
        }

        /// <summary>
        /// Unlike the other notifying properties, this raises PropertyChanged on every assignment,
        /// even with an unchanged value.
        /// </summary>
        public Unit Units {
            get { return _unit; }
            set {
                _unit = value;
                OnPropertyChanged("Units");
            }
        }

        /// <summary>
        /// Receives ZoomScaleChangedEvent through the constructor's subscription and also publishes
        /// it, so other subscribers see each change made here.
        /// </summary>
        public double Scale {
            get {
                return this._scale;
            }
            set {
                // This check ends the event loop. Setting 1.5 publishes 1.5, this view model's own
                // handler sets 1.5 again, the values are equal and nothing more is published.
                if (value != _scale) {
                    this._scale = value;
                    OnPropertyChanged("Scale");
                    // Publishing happens after the field is updated, so a subscriber that reads
                    // Scale during the publish sees the new value.
                    Container.Resolve<IEventAggregator>().GetEvent<ZoomScaleChangedEvent>().Publish(value);
                }
            }
        }
        /// <summary>
        /// Always raises PropertyChanged, even when SetZoomSlider assigns the same value again.
        /// </summary>
        public bool IsZoomSliderEnabled {
            get {
                return this._isZoomSliderEnabled;
            }
            set {
                this._isZoomSliderEnabled = value;
                OnPropertyChanged("IsZoomSliderEnabled");
            }
        }
        /// <summary>
        /// Looks for a designer in order: the active window, then the last active document, then
        /// the selected window of the tabbed MDI host's container, then the first split container
        /// child whose selected window is a designer. It returns null if none match.
        /// </summary>
        private DesignerView GetActiveDesignerView() {
            if (this._dockSiteView.ActiveWindow is DesignerView) {
                return this._dockSiteView.ActiveWindow as DesignerView;
            } else if(this._dockSiteView.LastActiveDocument is DesignerView) {
                return this._dockSiteView.LastActiveDocument as DesignerView;
            }

            var tabbedMdiHost = this._dockSiteView.MdiHost as TabbedMdiHost;
            if (tabbedMdiHost != null) {
                var tabbedMdiContainer = tabbedMdiHost.Content as TabbedMdiContainer;
                DesignerView view;
                if (GetDesignerView(tabbedMdiContainer, out view)) return view;
                var splitContainer = tabbedMdiHost.Content as SplitContainer;
                if (splitContainer != null) {
                    // Children that are not TabbedMdiContainer become null and yield false. Any
                    // stops at the first match, so view holds that match when Any returns true.
                    if (splitContainer.Children.Select(p => p as TabbedMdiContainer).Any(p => GetDesignerView(p, out view)))
                        return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only when the container is not null and its selected window is a
        /// DesignerView; in every other case view is null.
        /// </summary>
        private static bool GetDesignerView(TabbedMdiContainer tabbedMdiContainer, out DesignerView view) {
            view = null;
            if (tabbedMdiContainer != null) {
                var dockingWindow = tabbedMdiContainer.SelectedWindow;
                if (dockingWindow != null) {
                    if (dockingWindow is DesignerView) {
                        DesignerView designerView;
                        view = designerView = dockingWindow as DesignerView;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search order as GetActiveDesignerView, but matching TableView instead of
        /// DesignerView.
        /// </summary>
        private TableView GetActiveTableView() {
            if (this._dockSiteView.ActiveWindow is TableView) {
                return this._dockSiteView.ActiveWindow as TableView;
            } else if(this._dockSiteView.LastActiveDocument is TableView) {
                return this._dockSiteView.LastActiveDocument as TableView;
            }

            var tabbedMdiHost = this._dockSiteView.MdiHost as TabbedMdiHost;
            if (tabbedMdiHost != null) {
                var tabbedMdiContainer = tabbedMdiHost.Content as TabbedMdiContainer;
                TableView view;
                if (GetTableView(tabbedMdiContainer, out view)) return view;
                var splitContainer = tabbedMdiHost.Content as SplitContainer;
                if (splitContainer != null) {
                    if (splitContainer.Children.Select(p => p as TabbedMdiContainer).Any(p => GetTableView(p, out view)))
                        return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only when the container is not null and its selected window is a TableView;
        /// otherwise view is null.
        /// </summary>
        private static bool GetTableView(TabbedMdiContainer tabbedMdiContainer, out TableView view) {
            view = null;
            if (tabbedMdiContainer != null) {
                var dockingWindow = tabbedMdiContainer.SelectedWindow;
                if (dockingWindow != null) {
                    if (dockingWindow is TableView) {
                        TableView designerView;
                        view = designerView = dockingWindow as TableView;
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Detaches the three view and dock-site handlers attached in the constructor before base
        /// disposal; the aggregator subscriptions are not touched here.
        /// </summary>
        protected override void OnDispose() {
            View.PrintStatus.StatusButtonClicked -= statusButton;
            View.ZoomSlider.ZoomButtonClicked -= BtnEditZoom_Click;
            this._dockSiteView.DockSiteRoot.WindowActivated -= DockSite_Activated;
            base.OnDispose();
        }
    }
}
