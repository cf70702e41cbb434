using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LandeVio.UI.Modules.Core.Views
{
    /// <summary>
    /// Picks a colour: hue, saturation and brightness sliders over the spectrum, an opacity
    /// slider and a preview of the chosen colour.
    /// </summary>
    public sealed class SpectrumColorPickerDialog : Window
    {
        private readonly Slider hue = new Slider { Minimum = 0, Maximum = 360, Value = 0 };
        private readonly Slider saturation = new Slider { Minimum = 0, Maximum = 1, Value = 1 };
        private readonly Slider brightness = new Slider { Minimum = 0, Maximum = 1, Value = 1 };
        private readonly Slider alpha = new Slider { Minimum = 0, Maximum = 255, Value = 255 };
        private readonly Rectangle preview = new Rectangle { Height = 40, Margin = new Thickness(0, 8, 0, 8), Stroke = Brushes.Gray };

        public SpectrumColorPickerDialog()
        {
            Title = LandeVio.UI.Core.Resources.Strings.General.ApplicationName;
            Width = 320;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Owner = Application.Current != null ? Application.Current.MainWindow : null;

            var spectrum = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
            for (int h = 0; h <= 360; h += 60)
                spectrum.GradientStops.Add(new GradientStop(FromHsv(h, 1, 1, 255), h / 360.0));
            hue.Background = spectrum;

            var panel = new StackPanel { Margin = new Thickness(8) };
            foreach (var pair in new[] { new { Text = "Hue", Slider = hue }, new { Text = "Saturation", Slider = saturation }, new { Text = "Brightness", Slider = brightness }, new { Text = "Opacity", Slider = alpha } })
            {
                panel.Children.Add(new TextBlock { Text = pair.Text });
                panel.Children.Add(pair.Slider);
                pair.Slider.ValueChanged += (s, e) => UpdatePreview();
            }
            panel.Children.Add(preview);
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75 };
            ok.Click += (s, e) => DialogResult = true;
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) });
            panel.Children.Add(buttons);
            Content = panel;
            UpdatePreview();
        }

        /// <summary>
        /// The chosen colour.
        /// </summary>
        public Color Color
        {
            get { return FromHsv(hue.Value, saturation.Value, brightness.Value, (byte)alpha.Value); }
        }

        private void UpdatePreview()
        {
            preview.Fill = new SolidColorBrush(Color);
        }

        private static Color FromHsv(double h, double s, double v, byte a)
        {
            h = (h % 360 + 360) % 360 / 60;
            int sector = (int)h;
            double f = h - sector, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            double r, g, b;
            switch (sector)
            {
                case 0: r = v; g = t; b = p; break;
                case 1: r = q; g = v; b = p; break;
                case 2: r = p; g = v; b = t; break;
                case 3: r = p; g = q; b = v; break;
                case 4: r = t; g = p; b = v; break;
                default: r = v; g = p; b = q; break;
            }
            return Color.FromArgb(a, (byte)(r * 255), (byte)(g * 255), (byte)(b * 255));
        }
    }
}
