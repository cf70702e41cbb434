/*
 * Renders a brush or colour into a 16 by 16 pixel swatch image for display. A Color is first
 * wrapped in a SolidColorBrush. Two light grey 8-pixel squares are drawn in opposite corners, and
 * then the brush is painted over the whole square with a thin black outline, so any transparency
 * in the brush lets the grey pattern show through. Each call builds a new bitmap, and writing back
 * throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;

namespace App.Printing
{
    sealed class BrushSwatchConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = value as Brush;
            Pen pen = new Pen(new SolidColorBrush(Colors.Black), 1);

            if (brush == null)
            {
                if (value is Color)
                {
                    brush = new SolidColorBrush((Color)value);
                }
                else
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            var brush1 = new SolidColorBrush(Colors.LightGray);
            var visual = new DrawingVisual();
            using (var dc = visual.RenderOpen())
            {
                dc.DrawRectangle(brush1, null, new Rect(0, 0, 8, 8));
                dc.DrawRectangle(brush1, null, new Rect(8, 8, 8, 8));
                dc.DrawRectangle(brush, pen, new Rect(0, 0, 16, 16));

                dc.Close();
            }

            // At 96 dpi one drawing unit equals one pixel, so the 16-unit rectangles fill the
            // bitmap exactly; Pbgra32 keeps the alpha channel.
            var visualBrush1 = new RenderTargetBitmap(16, 16, 96, 96, PixelFormats.Pbgra32);
            visualBrush1.Render(visual);

            return visualBrush1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
