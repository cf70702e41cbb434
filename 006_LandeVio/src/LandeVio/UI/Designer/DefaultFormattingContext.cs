using System.Windows;
using System.Windows.Media;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Formatting a new text or barcode element starts with.
    /// </summary>
    public sealed class DefaultFormattingContext : IDefaultFormattingContext
    {
        public DefaultFormattingContext()
        {
            FontFamily = new FontFamily("Arial");
            FontSize = 12d * 96d / 72d;
            FontColor = Brushes.Black;
            LineColor = Brushes.Black;
            FillColor = null;
            FontWeight = FontWeights.Normal;
            FontStyle = FontStyles.Normal;
        }

        public FontFamily FontFamily { get; private set; }

        public double FontSize { get; private set; }

        public Brush FontColor { get; private set; }

        public Brush LineColor { get; private set; }

        public Brush FillColor { get; private set; }

        public FontWeight FontWeight { get; private set; }

        public FontStyle FontStyle { get; private set; }

        public bool Underline { get; private set; }

        public bool Strikethrough { get; private set; }

        public void Dispose()
        {
        }
    }
}
