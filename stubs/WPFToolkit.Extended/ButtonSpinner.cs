// Stand-in for the Extended WPF Toolkit spinner (Microsoft.Windows.Controls: ButtonSpinner,
// SpinEventArgs, SpinDirection), as the LandeVio sequence dialogs use it: content (a text box) with
// up/down buttons that raise Spin with a direction; the Up/Down keys do the same.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
	public enum SpinDirection
	{
		Increase,
		Decrease
	}

	public class SpinEventArgs : RoutedEventArgs
	{
		public SpinEventArgs(SpinDirection direction)
		{
			Direction = direction;
		}

		public SpinDirection Direction { get; private set; }
	}

	/// <summary>Shows its content beside two repeat buttons; each press raises Spin.</summary>
	public class ButtonSpinner : ContentControl
	{
		private static readonly ControlTemplate DefaultTemplate = CreateTemplate();

		private ButtonBase increaseButton;
		private ButtonBase decreaseButton;

		public ButtonSpinner()
		{
			Template = DefaultTemplate;
		}

		public event EventHandler<SpinEventArgs> Spin;

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (increaseButton != null)
				increaseButton.Click -= OnIncreaseClick;
			if (decreaseButton != null)
				decreaseButton.Click -= OnDecreaseClick;
			increaseButton = GetTemplateChild("PART_IncreaseButton") as ButtonBase;
			decreaseButton = GetTemplateChild("PART_DecreaseButton") as ButtonBase;
			if (increaseButton != null)
				increaseButton.Click += OnIncreaseClick;
			if (decreaseButton != null)
				decreaseButton.Click += OnDecreaseClick;
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Key == Key.Up || e.Key == Key.Down)
			{
				OnSpin(new SpinEventArgs(e.Key == Key.Up ? SpinDirection.Increase : SpinDirection.Decrease));
				e.Handled = true;
			}
		}

		private void OnSpin(SpinEventArgs e)
		{
			var handler = Spin;
			if (handler != null)
				handler(this, e);
		}

		private void OnIncreaseClick(object sender, RoutedEventArgs e)
		{
			OnSpin(new SpinEventArgs(SpinDirection.Increase));
		}

		private void OnDecreaseClick(object sender, RoutedEventArgs e)
		{
			OnSpin(new SpinEventArgs(SpinDirection.Decrease));
		}

		/// <summary>DockPanel: two stacked repeat buttons on the right, the content filling the rest.</summary>
		private static ControlTemplate CreateTemplate()
		{
			var buttons = new FrameworkElementFactory(typeof(UniformGrid));
			buttons.SetValue(UniformGrid.RowsProperty, 2);
			buttons.SetValue(UniformGrid.ColumnsProperty, 1);
			buttons.SetValue(DockPanel.DockProperty, Dock.Right);
			buttons.AppendChild(CreateButton("PART_IncreaseButton", "\u25B2"));
			buttons.AppendChild(CreateButton("PART_DecreaseButton", "\u25BC"));

			var root = new FrameworkElementFactory(typeof(DockPanel));
			root.AppendChild(buttons);
			root.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

			var template = new ControlTemplate(typeof(ButtonSpinner)) { VisualTree = root };
			template.Seal();
			return template;
		}

		private static FrameworkElementFactory CreateButton(string name, string glyph)
		{
			var button = new FrameworkElementFactory(typeof(RepeatButton), name);
			button.SetValue(ContentControl.ContentProperty, glyph);
			button.SetValue(Control.FontSizeProperty, 6.0);
			button.SetValue(Control.PaddingProperty, new Thickness(2, 0, 2, 0));
			button.SetValue(UIElement.FocusableProperty, false);
			return button;
		}
	}
}
