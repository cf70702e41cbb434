using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.Data;
using LandeVio.UI.Core;
using LandeVio.UI.Events;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Thumbs;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.ElteTix;

namespace LandeVio.UI.Designer.Controls
{
    /// <summary>
    /// This class is used to only allow one element, the one currently on the Designer
    /// to be selected, allowing finer control of the size, thumb thickness and other bits for a more user-friendly
    /// experience.
    /// </summary>
    public sealed class DesignerElementContentControl : ContentControl, INotifyPropertyChanged, IDisposable
    {
        #region Declarations

        private readonly IUnityContainer iocContainer;

        private bool isContentSelected;

        private bool hasInitialized;

        private bool IsShowFieldContours;

        private PropertyChangedEventHandler propertyChanged;

        private bool isDisposed;

        private DesignerView designer;
        private RibbonViewModel ribbon;
        private StatusBarViewModel statusBar;
        private IDesignerInputManager input;
        private IDesignerElement element;

        private MoveThumb moveThumb;

        #endregion Declarations

        #region Contructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public DesignerElementContentControl(IUnityContainer iocContainer, DesignerView designer, IDesignerInputManager input, IDesignerElement element)
        {
            this.iocContainer = iocContainer;

            // Add this so that I can access the DesignerView from the DataTemplate.
            // It's not a property of the DataContext, it is the DataContext.
            this.Designer = designer;

            this.Input = input;
            this.Element = element;

            // Register for other needed events.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the designer view.
        /// </summary>
        public DesignerView Designer
        {
            get { return designer; }

            private set { designer = value; }
        }

        /// <summary>
        /// Gets or sets the ribbon view model.
        /// </summary>
        public RibbonViewModel Ribbon
        {
            get { return ribbon; }

            private set { ribbon = value; }
        }

        /// <summary>
        /// Gets or sets the status bar view model.
        /// </summary>
        public StatusBarViewModel StatusBar
        {
            get { return statusBar; }

            private set { statusBar = value; }
        }

        /// <summary>
        /// Gets the input manager.
        /// </summary>
        public IDesignerInputManager Input
        {
            get { return input; }

            private set { input = value; }
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        public IDesignerElement Element
        {
            get { return element; }

            private set { element = value; }
        }

        /// <summary>
        /// Gets the move thumb.
        /// </summary>
        public MoveThumb MoveThumb
        {
            get { return moveThumb; }
            set { moveThumb = value; }
        }

        #region View Sizing Properties

        /// <summary>
        /// Gets the scale adjusted line thickness (i.e. 1 / scale).
        /// </summary>
        public double ScaleAdjustedLineThickness { get; private set; }

        /// <summary>
        /// Gets the scale adjusted adorner grid margin.
        /// </summary>
        public Thickness ScaleAdjustedAdornerGridMargin { get; private set; }

        /// <summary>
        /// Gets the scale adjusted adorner rectangle margin.
        /// </summary>
        public Thickness ScaleAdjustedAdornerRectangleMargin { get; private set; }

        /// <summary>
        /// Gets the scale adjusted value for the y2 parameter of the ActiveElementAdornerHost's line.
        /// </summary>
        public double ScaleAdjustedAdornerLineY2 { get; private set; }

        /// <summary>
        /// Gets the scale adjusted value for the rotation thumb's size.
        /// </summary>
        public double ScaleAdjustedRotateThumbSize { get; private set; }

        /// <summary>
        /// Gets the scale adjusted value for the rotation thumb's margin.
        /// </summary>
        public Thickness ScaleAdjustedRotateThumbMargin { get; private set; }

        /// <summary>
        /// Gets the scale adjusted thickness for the corner resize thumb's stroke.
        /// </summary>
        public double ScaleAdjustedResizeThumbCornerThickness { get; private set; }

        /// <summary>
        /// Gets the scale adjusted size for the corner resize thumbs.
        /// </summary>
        public double ScaleAdjustedResizeThumbCornerSize { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin for the corner resize thumbs.
        /// </summary>
        public Thickness ScaleAdjustedResizeThumbCornerMargin { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin for the corner resize thumb lines.
        /// </summary>
        public Thickness ScaleAdjustedResizeThumbCornerMarginLine { get; private set; }

        /// <summary>
        /// Gets the scale adjusted size of the middle resize thumbs.
        /// </summary>
        public double ScaleAdjustedResizeThumbMiddleSize { get; private set; }

        /// <summary>
        /// Gets the scale adjusted height of the size path and size control.
        /// </summary>
        public double ScaleAdjustedSizePathHeight { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin of the x-axis size path.
        /// </summary>
        public Thickness ScaleAdjustedSizePathMarginA { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin of the y-axis size path.
        /// </summary>
        public Thickness ScaleAdjustedSizePathMarginB { get; private set; }

        /// <summary>
        /// Gets the scale adjusted fong size.
        /// </summary>
        public double ScaleAdjustedSizeFontSize { get; private set; }

        /// <summary>
        /// Gets the scale adjusted padding of the size path.
        /// </summary>
        public Thickness ScaleAdjustedSizeFontPadding { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin of the witdh.
        /// </summary>
        public Thickness ScaleAdjustedSizeFontMarginA { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin of the height.
        /// </summary>
        public Thickness ScaleAdjustedSizeFontMarginB { get; private set; }

        /// <summary>
        /// Gets the scale adjusted margin of the bezier thumbs on the bezier shape.
        /// </summary>
        public Thickness ScaleAdjustedBezierThumbMargin { get; private set; }

        #endregion View Sizing Properties

        /// <summary>
        /// Gets the bring to front command.
        /// </summary>
        public ICommand BringToFrontCommand { get; private set; }

        /// <summary>
        /// Gets the send to back command.
        /// </summary>
        public ICommand SendToBackCommand { get; private set; }

        /// <summary>
        /// Gets the duplicate right command.
        /// </summary>
        public ICommand DuplicateRightCommand { get; private set; }

        /// <summary>
        /// Gets the duplicate below command.
        /// </summary>
        public ICommand DuplicateBelowCommand { get; private set; }


        /// <summary>
        /// Gets the change command.
        /// </summary>
        public ICommand ChangeCommand { get; private set; }

        /// <summary>
        /// Gets or sets whether this element is selected on the designer.
        /// </summary>
        public bool IsContentSelected
        {
            get { return isContentSelected; }
            set
            {
                isContentSelected = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Gets the value indicating whether to show the element contour border.
        /// </summary>
        public bool IsShowContourBorder { get; private set; }

        #endregion Properties

        #region Methods

        #region Constructor Methods

        /// <summary>
        /// Subscribes to events and initializes important data.
        /// </summary>
        private void Initialize()
        {
            hasInitialized = true;

            // The returned tokens are not kept. Dispose unsubscribes by delegate instead, so the
            // handlers passed here must be the same method groups passed to Unsubscribe.
            SubscriptionToken zoomToken = iocContainer.Resolve<IEventAggregator>().GetEvent<ZoomScaleChangedEvent>().Subscribe(OnZoomScaleChanged);
            SubscriptionToken optionsToken = iocContainer.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Subscribe(OnViewOptionChanged);

            Ribbon = iocContainer.Resolve<RibbonViewModel>();
            StatusBar = iocContainer.Resolve<StatusBarViewModel>();

            if (Ribbon != null)
            {
                IsShowContourBorder = false;
                // Ribbon is null-checked but StatusBar is not. If the container returns null for
                // StatusBarViewModel, this line throws.
                IsShowFieldContours = StatusBar.IsShowFieldContours;

                if (Element != null)
                {
                    Element.IsShowFieldCodes = StatusBar.IsShowFieldCodes;
                }

                // This runs once before the command properties are set. Bindings to the commands
                // that read them on this notification will see null until the control raises a
                // further notification.
                UpdateView();

                #region Construct commands

                BringToFrontCommand = new RelayCommand(o => Ribbon.FormatElementCommand.Execute(FormatOptions.BringToFront), o => Ribbon.FormatElementCommand.CanExecute(FormatOptions.BringToFront));
                SendToBackCommand = new RelayCommand(o => Ribbon.FormatElementCommand.Execute(FormatOptions.SendToBack), o => Ribbon.FormatElementCommand.CanExecute(FormatOptions.SendToBack));
                DuplicateRightCommand = new RelayCommand(o => Ribbon.DuplicateElementCommand.Execute(AlignmentOptions.Right), o => Ribbon.DuplicateElementCommand.CanExecute(AlignmentOptions.Right));
                DuplicateBelowCommand = new RelayCommand(o => Ribbon.DuplicateElementCommand.Execute(AlignmentOptions.Bottom), o => Ribbon.DuplicateElementCommand.CanExecute(AlignmentOptions.Bottom));

                // Replaces the hosted element with one of the same kind (text or barcode, chosen
                // by Shape.TextType) but a different data source. Any ElteTixModes value without a
                // case keeps the default of DrawingModes.Text, even for a barcode element.
                ChangeCommand = new RelayCommand<ElteTixModes>(a =>
                                                                 {
                                                                     DrawingModes newMode = DrawingModes.Text;
                                                                     var targetMode = a;
                                                                     switch (targetMode)
                                                                     {
                                                                         case ElteTixModes.Constant:
                                                                              newMode = Element.Shape.TextType ? DrawingModes.Text : DrawingModes.BarText;
                                                                              break;
                                                                         case ElteTixModes.Table:
                                                                              newMode = Element.Shape.TextType ? DrawingModes.FieldPerCharacterText : DrawingModes.FieldPerCharacterBarText;
                                                                              break;
                                                                         case ElteTixModes.Date:
                                                                              newMode = Element.Shape.TextType ? DrawingModes.DateText : DrawingModes.DateBarText;
                                                                              break;
                                                                         case ElteTixModes.Incremental:
                                                                              newMode = Element.Shape.TextType ? DrawingModes.IncrementingText : DrawingModes.IncrementBarText;
                                                                              break;
                                                                     }

                                                                     // The element is read when the command runs, not
                                                                     // when it is built. The field is only set in the
                                                                     // constructor, so this is always the constructed
                                                                     // element.
                                                                     var elementToReplace = this.element;
                                                                     designer.ReplaceElement(elementToReplace, newMode);

                                                                 }, a => this.element.SupportsChangeType && this.element.IsSelected && this.designer.SelectedElements.Count == 1);
                #endregion Construct commands
            }
        }

        #endregion Constructor Methods

        #region On Loaded/Unloaded Methods

        /// <summary>
        /// Called when the control has loaded.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Argument's of the event.</param>
        private void OnLoaded(object sender, EventArgs e)
        {
            // Runs on every Loaded, not just the first, so the adorner sizes match the current
            // zoom even if zoom events fired while the control was out of the tree. It runs before
            // Initialize, so the first pass raises PropertyChanged before any command exists.
            // Designer.DataContext must be an IDesignerViewModel or the cast throws.
            OnZoomScaleChanged(((IDesignerViewModel)Designer.DataContext).Scale);

            // Loaded can fire more than once when the control is removed and re-added, and the
            // guard keeps the event subscriptions and commands from being created twice. The flag
            // is set at the start of Initialize, so a throw partway through will not be retried on
            // a later load.
            if (!hasInitialized)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Upates the view when a content selection changed or when an element is selected.
        /// </summary>
        private void UpdateView()
        {
            // A selected element already shows its selection adorner, so the contour border is
            // hidden while selected. When it is not selected, the border follows the status bar's
            // field-contour option.
            if (IsContentSelected)
            {
                IsShowContourBorder = false;
            }
            else
            {
                IsShowContourBorder = IsShowFieldContours;
            }

            // IsShowContourBorder has a private auto setter, so the notification must be raised
            // here for the template to update.
            NotifyPropertyChanged("IsShowContourBorder");
        }

        /// <summary>
        /// Called when the control has unloaded.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion On Loaded/Unloaded Methods

        /// <summary>
        /// Recompute all the values based on a zoom change.
        /// </summary>
        private void OnZoomScaleChanged(double scale)
        {
            #region Recomputation
            // Every adorner measurement is a screen-pixel size divided by the zoom scale, so it
            // stays the same on screen after the scale transform. For example, at scale 2 the
            // 7-pixel rotate thumb becomes 3.5 units and renders at 7 pixels. A scale of 0 gives
            // infinities, and no check is made for it.
            this.ScaleAdjustedLineThickness = 1 / scale;
            this.ScaleAdjustedAdornerGridMargin = new Thickness(-3 / scale);
            this.ScaleAdjustedAdornerRectangleMargin = new Thickness(1 / scale);
            this.ScaleAdjustedAdornerLineY2 = 20 / scale;
            this.ScaleAdjustedRotateThumbSize = 7 / scale;
            // The negative top margin lifts the rotate thumb 20 screen pixels above the element,
            // to the end of the adorner line whose Y2 is also 20 / scale.
            this.ScaleAdjustedRotateThumbMargin = new Thickness(0, -20 / scale, 0, 0);
            this.ScaleAdjustedResizeThumbCornerThickness = 0.5 / scale;
            // Corner resize thumbs are kept the same size as the rotate thumb by reusing its value
            // instead of computing their own. That value must be set before this line.
            this.ScaleAdjustedResizeThumbCornerSize = ScaleAdjustedRotateThumbSize;
            this.ScaleAdjustedResizeThumbCornerMargin = new Thickness(-2 / scale);
            this.ScaleAdjustedResizeThumbCornerMarginLine = new Thickness(-1 / scale);
            this.ScaleAdjustedResizeThumbMiddleSize = 3 / scale;
            this.ScaleAdjustedSizePathHeight = 10 / scale;
            this.ScaleAdjustedSizePathMarginA = new Thickness(-2 / scale, 0, -2 / scale, -15 / scale);
            this.ScaleAdjustedSizePathMarginB = new Thickness(0, -2/ scale, -15/scale, -2/scale);
            // The size label's font matches the size path height, so the text fills the path's
            // band. That value must be set before this line.
            this.ScaleAdjustedSizeFontSize = ScaleAdjustedSizePathHeight;
            this.ScaleAdjustedSizeFontPadding = new Thickness(3 / scale, 0, 3 / scale, 0);
            // The label sits 18 screen pixels out from the element, beyond the size path's
            // 15-pixel offset, so the text does not cover the path. Margin A is used for the width
            // label, and margin B for the height label at the right.
            this.ScaleAdjustedSizeFontMarginA = new Thickness(0, 0, 0, -18 / scale);
            this.ScaleAdjustedSizeFontMarginB = new Thickness(0, 0, -18 / scale, 0);
            this.ScaleAdjustedBezierThumbMargin = new Thickness(2 / scale);
            #endregion Recomputation

            #region Notifications

            // Each scaled property has an auto-property setter that raises no notification. Any
            // new sizing property must be added both above and here, or bindings will keep the old
            // zoom's value.
            this.NotifyPropertyChanged("ScaleAdjustedLineThickness");
            this.NotifyPropertyChanged("ScaleAdjustedAdornerGridMargin");
            this.NotifyPropertyChanged("ScaleAdjustedAdornerRectangleMargin");
            this.NotifyPropertyChanged("ScaleAdjustedRotateThumbSize");
            this.NotifyPropertyChanged("ScaleAdjustedRotateThumbMargin");
            this.NotifyPropertyChanged("ScaleAdjustedAdornerLineY2");
            this.NotifyPropertyChanged("ScaleAdjustedResizeThumbCornerThickness");
            this.NotifyPropertyChanged("ScaleAdjustedResizeThumbCornerSize");
            this.NotifyPropertyChanged("ScaleAdjustedResizeThumbCornerMargin");
            this.NotifyPropertyChanged("ScaleAdjustedResizeThumbCornerMarginLine");
            this.NotifyPropertyChanged("ScaleAdjustedResizeThumbMiddleSize");
            this.NotifyPropertyChanged("ScaleAdjustedSizePathHeight");
            this.NotifyPropertyChanged("ScaleAdjustedSizePathMarginA");
            this.NotifyPropertyChanged("ScaleAdjustedSizePathMarginB");
            this.NotifyPropertyChanged("ScaleAdjustedSizeFontSize");
            this.NotifyPropertyChanged("ScaleAdjustedSizeFontPadding");
            this.NotifyPropertyChanged("ScaleAdjustedSizeFontMarginA");
            this.NotifyPropertyChanged("ScaleAdjustedSizeFontMarginB");
            this.NotifyPropertyChanged("ScaleAdjustedBezierThumbMargin");
            #endregion Notifications
        }

        /// <summary>
        /// Called when a view option has changed.
        /// </summary>
        private void OnViewOptionChanged(LabelViewOptionChangedEventArgs e)
        {
            switch(e.Option)
            {
                case ViewOptions.ShowFieldContours:
                    IsShowFieldContours = e.NewValue;
                    UpdateView();
                    break;
                // Field codes are pushed straight onto the element, not kept here. The contour
                // option is stored because UpdateView also depends on selection.
                case ViewOptions.ShowFieldCodes:
                    if (Element != null)
                    {
                        Element.IsShowFieldCodes = e.NewValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// Selects the element on the designer.
        /// </summary>
        public void SelectElementOnDesigner()
        {
            if (this.Designer != null)
            {
                if (this.Input != null)
                {
                    if (this.Element != null)
                    {
                        if (!this.Designer.ViewModel.IsDesignProtected)
                        {
                            if (!this.Designer.ViewModel.IsReadOnly)
                            {
                                // Ctrl adds this element to the current selection, and a plain
                                // click replaces the selection. Nothing is selected when the
                                // design is protected or read-only.
                                bool clearSelection = true;

                                if (Input.IsCtrlKeyPressed)
                                {
                                    clearSelection = false;
                                }

                                this.Designer.SelectElement(this.Element, clearSelection);
                            }
                        }
                    }
                }
            }
        }

        #endregion Methods

        #region Implemementing INotifyPropertyChanged

        /// <summary>
        /// The event is copied to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a NullReferenceException. This is why
        /// the event uses an explicit backing field.
        /// </summary>
        private void NotifyPropertyChanged(string propName)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        #endregion Implemementing INotifyPropertyChanged

        #region Implementing IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls return early. Unsubscribing uses the same method groups that were
        /// subscribed in Initialize, and is harmless if Initialize never ran. The container must
        /// still resolve IEventAggregator at this point.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Ensure that we only dispose once
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;

            if (disposing)
            {
                iocContainer.Resolve<IEventAggregator>().GetEvent<ZoomScaleChangedEvent>().Unsubscribe(OnZoomScaleChanged);
                iocContainer.Resolve<IEventAggregator>().GetEvent<LabelViewOptionsChangedEvent>().Unsubscribe(OnViewOptionChanged);

                // OnUnloaded does not dispose the control. Only an explicit Dispose call removes
                // the zoom and view-option subscriptions, so an unloaded control that is never
                // disposed keeps receiving events.
                this.Loaded -= OnLoaded;
                this.Unloaded -= OnUnloaded;
            }
        }

        #endregion Implementing IDisposable
    }
}
