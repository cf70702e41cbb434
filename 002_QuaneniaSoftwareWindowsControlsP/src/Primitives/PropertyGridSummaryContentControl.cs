namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Controls;
	using System.ComponentModel;
	using System.Windows.Automation.Peers;
	using System.Windows.Input;
	using System.Windows.Controls.Primitives;
	using System.Windows.Interop;
	using System.Security;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

	/// <devdoc>
	/// Represents a resizable content control used in the <see cref="PropertyGrid"/> summary areas.
	/// </devdoc>
	[DesignTimeVisible(false)]
	[TemplatePart(Name = PropertyGridSummaryContentControl.PartGripper, Type = typeof(Thumb))]
	[TemplatePart(Name = PropertyGridSummaryContentControl.PartPresenter, Type = typeof(ContentPresenter))]
	public class PropertyGridSummaryContentControl : ContentControl {

		// Template Part Names
		private const string PartGripper = "PART_Gripper";
		private const string PartPresenter = "PART_Presenter";
		
		// Fields
		private Thumb thumb;
		private Size thumbDragStartSize;
		private Point thumbDragStartPoint;

		/// <devdoc>
        /// Identifies the <see cref="CanAutoSize"/> dependency property.
        /// </devdoc>
		public static readonly DependencyProperty CanAutoSizeProperty;
		/// <devdoc>
		/// Identifies the <see cref="GripperBackground"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty GripperBackgroundProperty;
		/// <devdoc>
		/// Identifies the <see cref="GripperForeground"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty GripperForegroundProperty;
		/// <devdoc>
		/// Identifies the <see cref="IsResizable"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty IsResizableProperty;

		/// <devdoc>
		/// Initializes the <see cref="PropertyGridSummaryContentControl"/> class.
		/// </devdoc>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PropertyGridSummaryContentControl() {
			// Dependency Properties
			CanAutoSizeProperty = DependencyProperty.Register("CanAutoSize", typeof(bool), typeof(PropertyGridSummaryContentControl),
				new FrameworkPropertyMetadata(
					true
				)
			);
			GripperBackgroundProperty = DependencyProperty.Register("GripperBackground", typeof(Brush), typeof(PropertyGridSummaryContentControl),
				new FrameworkPropertyMetadata(
					Brushes.Transparent
				)
			);
			GripperForegroundProperty = DependencyProperty.Register("GripperForeground", typeof(Brush), typeof(PropertyGridSummaryContentControl),
				new FrameworkPropertyMetadata(
					new SolidColorBrush(Color.FromArgb(255, 184, 180, 162))
				)
			);
			IsResizableProperty = DependencyProperty.Register("IsResizable", typeof(bool), typeof(PropertyGridSummaryContentControl),
				new FrameworkPropertyMetadata(
					true
				)
			);

			// Set the default key
			Control.IsTabStopProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(typeof(PropertyGridSummaryContentControl)));
			FrameworkElement.MinHeightProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata((double)3));
			FrameworkElement.MinWidthProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata((double)3));
			UIElement.FocusableProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(false));
		}

		/// <devdoc>
		/// Gets the gripper template part, if any.
		/// </devdoc>
		private Thumb Gripper { get { return this.GetTemplateChild(PartGripper) as Thumb; } }

		/// <devdoc>
		/// Called when the gripper drag delta event occurs.
		/// </devdoc>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGripperDragDelta(object sender, DragDeltaEventArgs e) {
			Size maximumSize = new Size(
				double.PositiveInfinity,
				double.PositiveInfinity
			);
			Size minimumSize = new Size(
				this.MinWidth,
				this.MinHeight
			);

			// When browser hosted, use the drag delta instead of screen coordinates
			if (BrowserInteropHelper.IsBrowserHosted) {
				this.Height = Math.Min(maximumSize.Height, Math.Max(minimumSize.Height, this.RenderSize.Height - e.VerticalChange));
				return;
			}
			
			Point current = this.PointToScreen(Mouse.GetPosition(this));
			this.Height = Math.Min(maximumSize.Height, Math.Max(minimumSize.Height, thumbDragStartSize.Height + (thumbDragStartPoint.Y - current.Y)));
		}

		/// <devdoc>
		/// Called when the gripper drag occurs.
		/// </devdoc>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGripperDragStarted(object sender, DragStartedEventArgs e) {
			if (!BrowserInteropHelper.IsBrowserHosted) {
				thumbDragStartPoint = this.PointToScreen(Mouse.GetPosition(this));
				thumbDragStartSize = this.RenderSize;
			}
		}
		
		/// <devdoc>
		/// Called when the user double-clicks on the gripper.
		/// </devdoc>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGripperMouseDoubleClick(object sender, MouseButtonEventArgs e) {
			if (this.CanAutoSize) this.AutoSize();
		}
		
		/// <devdoc>
		/// Gets the content presenter template part, if any.
		/// </devdoc>
		private ContentPresenter Presenter { get { return this.GetTemplateChild(PartPresenter) as ContentPresenter; } }
		
		/// <devdoc>
		/// Automatically sizes the control so it will size to its content instead of the values specified by the <see cref="FrameworkElement.Width"/> and <see cref="FrameworkElement.Height"/> dependency properties.
		/// </devdoc>
		public void AutoSize() {
			this.Width = Double.NaN;
			this.Height = Double.NaN;
		}
		
		/// <devdoc>
		/// Gets or sets whether auto sizing (via the gripper's double-click) can be performed.  This is a dependency property.
		/// </devdoc>
		public bool CanAutoSize {
			get { return (bool)this.GetValue(PropertyGridSummaryContentControl.CanAutoSizeProperty); }
			set { this.SetValue(PropertyGridSummaryContentControl.CanAutoSizeProperty, value ); }
		}

		/// <devdoc>
		/// Gets or sets the gripper background brush.  This is a dependency property.
		/// </devdoc>
		public Brush GripperBackground {
			get { return (Brush)this.GetValue(PropertyGridSummaryContentControl.GripperBackgroundProperty); }
			set { this.SetValue(PropertyGridSummaryContentControl.GripperBackgroundProperty, value ); }
		}

		/// <devdoc>
		/// Gets or sets the gripper foreground brush.  This is a dependency property.
		/// </devdoc>
		public Brush GripperForeground {
			get { return (Brush)this.GetValue(PropertyGridSummaryContentControl.GripperForegroundProperty); }
			set { this.SetValue(PropertyGridSummaryContentControl.GripperForegroundProperty, value ); }
		}
		
		/// <devdoc>
		/// Gets or sets whether the control is resizable.  This is a dependency property.
		/// </devdoc>
		public bool IsResizable {
			get { return (bool)this.GetValue(PropertyGridSummaryContentControl.IsResizableProperty); }
			set { this.SetValue(PropertyGridSummaryContentControl.IsResizableProperty, value ); }
		}
		
		/// <devdoc>
		/// Called when the template's tree is generated overriding <see cref="FrameworkElement.OnApplyTemplate"/>.
		/// </devdoc>
		public override void OnApplyTemplate() {
			// Default ovveride behavior
			base.OnApplyTemplate();

			// Cleanup existing template
			if (thumb != null) {
				thumb.DragDelta -= new DragDeltaEventHandler(this.OnGripperDragDelta);
				thumb.DragStarted -= new DragStartedEventHandler(this.OnGripperDragStarted);
				thumb.MouseDoubleClick -= new MouseButtonEventHandler(this.OnGripperMouseDoubleClick);
			}
			
			// Get template parts
			thumb = this.Gripper;
			
			// Wire-up new template
			if (thumb != null) {
				thumb.DragDelta += new DragDeltaEventHandler(this.OnGripperDragDelta);
				thumb.DragStarted += new DragStartedEventHandler(this.OnGripperDragStarted);
				thumb.MouseDoubleClick += new MouseButtonEventHandler(this.OnGripperMouseDoubleClick);
			}
		}

		/// <devdoc>
		/// Called when the root content changes overriding <see cref="System.Windows.Controls.ContentControl.OnContentChanged(Object,Object)"/>
		/// </devdoc>
		protected override void OnContentChanged(object oldContent, object newContent) {
			// Intentionally ignored
		}
	}
}
