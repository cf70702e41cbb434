using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace LandeVio.UI.Modules.Core.Views
{
    /// <summary>
    /// Interaction logic for StatusBarView.xaml
    /// </summary>
    public sealed partial class StatusBarView : UserControl
    {
        public StatusBarView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// The status bar's zoom: a slider bound to the view model's Scale and a button showing the
    /// percentage that raises ZoomButtonClicked.
    /// </summary>
    public sealed class ZoomSliderControl : StackPanel
    {
        public ZoomSliderControl()
        {
            Orientation = Orientation.Horizontal;
            var button = new Button { MinWidth = 48 };
            button.SetBinding(ContentControl.ContentProperty, new Binding("Scale") { StringFormat = "{0:P0}" });
            button.Click += (s, e) => OnZoomButtonClicked();
            var slider = new Slider { Minimum = 0.1, Maximum = 8, Width = 120, VerticalAlignment = VerticalAlignment.Center };
            slider.SetBinding(RangeBase.ValueProperty, new Binding("Scale") { Mode = BindingMode.TwoWay });
            Children.Add(button);
            Children.Add(slider);
        }

        public event EventHandler ZoomButtonClicked;

        private void OnZoomButtonClicked()
        {
            var handler = ZoomButtonClicked;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The status bar's print status button; clicking it raises StatusButtonClicked.
    /// </summary>
    public sealed class PrintStatusControl : Button
    {
        public PrintStatusControl()
        {
            Content = "Print jobs";
            Click += (s, e) =>
            {
                var handler = StatusButtonClicked;
                if (handler != null) handler(this, EventArgs.Empty);
            };
        }

        public event EventHandler StatusButtonClicked;
    }
}
