// Stands in for the ribbon controls of the Quanenia ribbon library (namespace
// QuaneniaSoftware.Windows.Controls.Ribbon.Controls), in plain WPF: Tab, Group, Button, ToggleButton,
// PopupButton, ApplicationMenu, a text box and value pickers (font family, font size, brush, plain
// items) that talk to their command through the parameters of QuaneniaSoftware.Windows.Controls.Ribbon.Input.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls
{
	/// <summary>A ribbon tab; Label is its header, its content the groups laid out in a row.</summary>
	[System.Windows.Markup.ContentProperty("Groups")]
	public class Tab : TabItem
	{
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
			"Label", typeof(object), typeof(Tab), new FrameworkPropertyMetadata(null, (d, e) => ((Tab) d).Header = e.NewValue));

		private readonly StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };

		public Tab()
		{
			Content = panel;
		}

		public object Label
		{
			get { return GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		/// <summary>The groups on the tab.</summary>
		public UIElementCollection Groups
		{
			get { return panel.Children; }
		}
	}

	/// <summary>A group of ribbon controls with its Label below them.</summary>
	public class Group : HeaderedItemsControl
	{
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
			"Label", typeof(object), typeof(Group), new FrameworkPropertyMetadata(null, (d, e) => ((Group) d).Header = e.NewValue));

		public Group()
		{
			var panel = new FrameworkElementFactory(typeof(WrapPanel));
			panel.SetValue(WrapPanel.OrientationProperty, Orientation.Vertical);
			panel.SetValue(FrameworkElement.MaxHeightProperty, 72.0);
			ItemsPanel = new ItemsPanelTemplate(panel);

			var border = new FrameworkElementFactory(typeof(Border));
			border.SetValue(Border.BorderBrushProperty, SystemColors.ControlDarkBrush);
			border.SetValue(Border.BorderThicknessProperty, new Thickness(0, 0, 1, 0));
			border.SetValue(Border.PaddingProperty, new Thickness(3));
			var dock = new FrameworkElementFactory(typeof(DockPanel));
			var header = new FrameworkElementFactory(typeof(ContentPresenter));
			header.SetValue(ContentPresenter.ContentSourceProperty, "Header");
			header.SetValue(DockPanel.DockProperty, Dock.Bottom);
			header.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
			dock.AppendChild(header);
			dock.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
			border.AppendChild(dock);
			Template = new ControlTemplate(typeof(Group)) { VisualTree = border };
		}

		public object Label
		{
			get { return GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}
	}

	/// <summary>A ribbon button: a plain button that shows its Label when it has no other content.</summary>
	public class Button : System.Windows.Controls.Button
	{
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
			"Label", typeof(object), typeof(Button), new FrameworkPropertyMetadata(null, (d, e) => ((Button) d).OnLabelChanged(e)));

		public Button()
		{
			Margin = new Thickness(1);
			Padding = new Thickness(4, 1, 4, 1);
		}

		public object Label
		{
			get { return GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		private void OnLabelChanged(DependencyPropertyChangedEventArgs e)
		{
			if (Content == null || Equals(Content, e.OldValue))
			{
				Content = e.NewValue;
			}
		}
	}

	/// <summary>
	/// A ribbon toggle button. Its command gets an ICheckableCommandParameter: on CanExecute the
	/// handler sets the checked state to show; on Execute the parameter carries the new state.
	/// </summary>
	public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
	{
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
			"Label", typeof(object), typeof(ToggleButton), new FrameworkPropertyMetadata(null, (d, e) => ((ToggleButton) d).Content = e.NewValue));

		private readonly CheckableCommandParameter parameter = new CheckableCommandParameter();

		public ToggleButton()
		{
			Margin = new Thickness(1);
			Padding = new Thickness(4, 1, 4, 1);
			parameter.IsCheckedChanged += (s, e) => IsChecked = parameter.IsChecked;
			CommandParameter = parameter;
		}

		public object Label
		{
			get { return GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		/// <summary>The new state goes into the parameter before the command executes.</summary>
		protected override void OnToggle()
		{
			base.OnToggle();
			parameter.Handled = false;
			parameter.IsChecked = IsChecked == true;
		}
	}

	/// <summary>
	/// A ribbon button that drops down its Items: a click executes its command (which brings the
	/// state of the items up to date) and opens the popup; a click on an item closes it.
	/// </summary>
	[System.Windows.Markup.ContentProperty("Items")]
	public class PopupButton : Button
	{
		private readonly Popup popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };
		private readonly StackPanel panel = new StackPanel { Background = SystemColors.MenuBrush };

		public PopupButton()
		{
			popup.PlacementTarget = this;
			popup.Child = new Border { BorderBrush = SystemColors.ControlDarkBrush, BorderThickness = new Thickness(1), Child = panel };
			// The popup is outside the button's tree, so the items get the button's data context.
			popup.SetBinding(FrameworkElement.DataContextProperty, new System.Windows.Data.Binding("DataContext") { Source = this });
			popup.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => popup.IsOpen = false));
		}

		/// <summary>The controls in the drop-down.</summary>
		public UIElementCollection Items
		{
			get { return panel.Children; }
		}

		protected override void OnClick()
		{
			base.OnClick();
			popup.IsOpen = true;
		}
	}

	/// <summary>
	/// A ribbon text box that sets a value through its command: each edit executes the command with
	/// a value parameter holding the text; it is enabled while the command can execute.
	/// </summary>
	public class TextBox : System.Windows.Controls.TextBox
	{
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
			"Command", typeof(ICommand), typeof(TextBox), new FrameworkPropertyMetadata(null, (d, e) => ((TextBox) d).OnCommandChanged(e)));

		private readonly EventHandler canExecuteChanged;

		public TextBox()
		{
			canExecuteChanged = (s, e) => UpdateFromCommand();
		}

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		private ValueCommandParameter<string> CreateParameter(ValueCommandParameterAction action)
		{
			return new ValueCommandParameter<string> { Value = Text, PreviewValue = Text, UpdatedValue = Text, Action = action };
		}

		private void OnCommandChanged(DependencyPropertyChangedEventArgs e)
		{
			var oldCommand = e.OldValue as ICommand;
			if (oldCommand != null)
			{
				oldCommand.CanExecuteChanged -= canExecuteChanged;
			}
			var newCommand = e.NewValue as ICommand;
			if (newCommand != null)
			{
				newCommand.CanExecuteChanged += canExecuteChanged;
			}
			UpdateFromCommand();
		}

		private void UpdateFromCommand()
		{
			if (Command != null)
			{
				IsEnabled = Command.CanExecute(CreateParameter(ValueCommandParameterAction.Preview));
			}
		}

		protected override void OnTextChanged(TextChangedEventArgs e)
		{
			base.OnTextChanged(e);
			ValueCommandParameter<string> parameter = CreateParameter(ValueCommandParameterAction.Execute);
			if (Command != null && Command.CanExecute(parameter))
			{
				Command.Execute(parameter);
			}
		}
	}

	/// <summary>The menu of the ribbon's application button: its items stacked, shown in a drop-down.</summary>
	public class ApplicationMenu : ItemsControl
	{
		public ApplicationMenu()
		{
			Background = SystemColors.MenuBrush;
			BorderBrush = SystemColors.ControlDarkBrush;
			BorderThickness = new Thickness(1);
			Padding = new Thickness(2);
			MinWidth = 200;
		}
	}

	/// <summary>
	/// A combo box that sets a value through its command: picking an item executes the command with a
	/// value parameter (Action Execute); whenever commands are re-queried it asks the command which
	/// value to show (UpdatedValue) and whether it is enabled.
	/// </summary>
	public abstract class ValueComboBox : System.Windows.Controls.ComboBox
	{
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
			"Command", typeof(ICommand), typeof(ValueComboBox), new FrameworkPropertyMetadata(null, (d, e) => ((ValueComboBox) d).OnCommandChanged(e)));

		private readonly EventHandler canExecuteChanged;
		private bool isUpdating;

		protected ValueComboBox()
		{
			canExecuteChanged = (s, e) => UpdateFromCommand();
			MinWidth = 60;
		}

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		/// <summary>Makes the parameter for a value with the given action.</summary>
		protected abstract IValueCommandParameter CreateParameter(object value, ValueCommandParameterAction action);

		/// <summary>The value the control currently shows.</summary>
		protected abstract object CurrentValue { get; }

		/// <summary>Shows a value the command handler reported.</summary>
		protected abstract void ShowValue(object value);

		private void OnCommandChanged(DependencyPropertyChangedEventArgs e)
		{
			var oldCommand = e.OldValue as ICommand;
			if (oldCommand != null)
			{
				oldCommand.CanExecuteChanged -= canExecuteChanged;
			}
			var newCommand = e.NewValue as ICommand;
			if (newCommand != null)
			{
				newCommand.CanExecuteChanged += canExecuteChanged;
			}
			UpdateFromCommand();
		}

		private void UpdateFromCommand()
		{
			ICommand command = Command;
			if (command == null || isUpdating)
			{
				return;
			}
			IValueCommandParameter parameter = CreateParameter(CurrentValue, ValueCommandParameterAction.Preview);
			IsEnabled = command.CanExecute(parameter);
			if (parameter.Handled && parameter.UpdatedValue != null)
			{
				isUpdating = true;
				try
				{
					ShowValue(parameter.UpdatedValue);
				}
				finally
				{
					isUpdating = false;
				}
			}
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			ICommand command = Command;
			if (isUpdating || command == null || SelectedItem == null)
			{
				return;
			}
			IValueCommandParameter parameter = CreateParameter(CurrentValue, ValueCommandParameterAction.Execute);
			if (command.CanExecute(parameter))
			{
				command.Execute(parameter);
			}
		}
	}

	/// <summary>Picks a font family from the installed fonts.</summary>
	public class FontFamilyComboBox : ValueComboBox
	{
		public FontFamilyComboBox()
		{
			ItemsSource = Fonts.SystemFontFamilies.OrderBy(f => f.Source).ToList();
			DisplayMemberPath = "Source";
			MinWidth = 140;
		}

		protected override object CurrentValue
		{
			get { return SelectedItem as FontFamily ?? SystemFonts.MessageFontFamily; }
		}

		protected override IValueCommandParameter CreateParameter(object value, ValueCommandParameterAction action)
		{
			var family = (FontFamily) value;
			return new FontFamilyValueCommandParameter { Value = family, PreviewValue = family, UpdatedValue = family, Action = action };
		}

		protected override void ShowValue(object value)
		{
			var family = value as FontFamily;
			if (family != null)
			{
				SelectedItem = ItemsSource.Cast<FontFamily>().FirstOrDefault(f => f.Source == family.Source);
			}
		}
	}

	/// <summary>Picks a font size from the usual sizes.</summary>
	public class FontSizeComboBox : ValueComboBox
	{
		public FontSizeComboBox()
		{
			ItemsSource = new[] { 8d, 9d, 10d, 11d, 12d, 14d, 16d, 18d, 20d, 24d, 28d, 36d, 48d, 72d };
		}

		protected override object CurrentValue
		{
			get { return SelectedItem is double ? (double) SelectedItem : double.NaN; }
		}

		protected override IValueCommandParameter CreateParameter(object value, ValueCommandParameterAction action)
		{
			var size = (double) value;
			return new DoubleValueCommandParameter { Value = size, PreviewValue = size, UpdatedValue = size, Action = action };
		}

		protected override void ShowValue(object value)
		{
			if (value is double && !double.IsNaN((double) value))
			{
				SelectedItem = ItemsSource.Cast<double>().Where(s => s == (double) value).Cast<object>().FirstOrDefault();
			}
		}
	}

	/// <summary>Picks a brush from a small palette of solid colours.</summary>
	public class BrushComboBox : ValueComboBox
	{
		public BrushComboBox()
		{
			ItemsSource = new Brush[] { Brushes.Black, Brushes.White, Brushes.Gray, Brushes.Red, Brushes.Orange, Brushes.Yellow, Brushes.Green, Brushes.Blue, Brushes.Purple, Brushes.Transparent };
			var swatch = new FrameworkElementFactory(typeof(Border));
			swatch.SetValue(FrameworkElement.WidthProperty, 32.0);
			swatch.SetValue(FrameworkElement.HeightProperty, 14.0);
			swatch.SetValue(Border.BorderBrushProperty, Brushes.DimGray);
			swatch.SetValue(Border.BorderThicknessProperty, new Thickness(1));
			swatch.SetBinding(Border.BackgroundProperty, new System.Windows.Data.Binding());
			ItemTemplate = new DataTemplate { VisualTree = swatch };
		}

		protected override object CurrentValue
		{
			get { return SelectedItem as Brush; }
		}

		/// <summary>The chosen brush is value, preview and updated value at once: a committed pick.</summary>
		protected override IValueCommandParameter CreateParameter(object value, ValueCommandParameterAction action)
		{
			var brush = (Brush) value;
			return new BrushValueCommandParameter { Value = brush, PreviewValue = brush, UpdatedValue = brush, Action = action };
		}

		protected override void ShowValue(object value)
		{
			var solid = value as SolidColorBrush;
			if (solid != null)
			{
				SelectedItem = ItemsSource.OfType<SolidColorBrush>().FirstOrDefault(b => b.Color == solid.Color);
			}
		}
	}

	/// <summary>
	/// Picks one of its items; the value passed to the command is the item's SelectedValue (see
	/// SelectedValuePath), or the item itself.
	/// </summary>
	public class ComboBox : ValueComboBox
	{
		protected override object CurrentValue
		{
			get { return SelectedValue ?? SelectedItem; }
		}

		protected override IValueCommandParameter CreateParameter(object value, ValueCommandParameterAction action)
		{
			return new ValueCommandParameter<object> { Value = value, PreviewValue = value, UpdatedValue = value, Action = action };
		}

		protected override void ShowValue(object value)
		{
			SelectedValue = value;
		}
	}
}
