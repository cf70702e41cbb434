using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LandeVio.UI.Designer.Controls
{
    /// <summary>
    /// The text box of text elements. FontSize is the nominal size; the box shows ScaledFontSize,
    /// which auto scaling shrinks until the text fits. Text that does not fit is reported by
    /// IsClipped. The stretch values (percent) are applied by the shape's scale transform; the
    /// fit test measures against the unstretched size.
    /// </summary>
    public sealed class ScalingTextBox : TextBox, INotifyPropertyChanged
    {
        private const double MinimumFontSize = 1d;

        private double _fontSize;
        private double _scaledFontSize;
        private bool _allowAutoScaling;
        private bool _isClipped;
        private bool _isUnderline;
        private bool _isStrikethrough;
        private int _lineSpacing;
        private int _textTracking;
        private double _horizontalStretch = 100d;
        private double _verticalStretch = 100d;

        public event PropertyChangedEventHandler PropertyChanged;

        public ScalingTextBox()
        {
            _fontSize = base.FontSize;
            _scaledFontSize = _fontSize;
            TextChanged += (s, e) => Rescale();
            SizeChanged += (s, e) => Rescale();
        }

        public new double FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                Rescale();
            }
        }

        public double ScaledFontSize
        {
            get { return _scaledFontSize; }
            set
            {
                if (value <= 0 || double.IsNaN(value) || _scaledFontSize == value) return;
                _scaledFontSize = value;
                base.FontSize = value;
                Notify("ScaledFontSize");
            }
        }

        public bool AllowAutoScaling
        {
            get { return _allowAutoScaling; }
            set
            {
                _allowAutoScaling = value;
                Rescale();
            }
        }

        public bool AllowWordWrap
        {
            get { return TextWrapping != TextWrapping.NoWrap; }
            set
            {
                TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap;
                Rescale();
            }
        }

        public bool IsUnderline
        {
            get { return _isUnderline; }
            set
            {
                _isUnderline = value;
                UpdateDecorations();
            }
        }

        public bool IsStrikethrough
        {
            get { return _isStrikethrough; }
            set
            {
                _isStrikethrough = value;
                UpdateDecorations();
            }
        }

        /// <summary>
        /// Extra space between lines in pixels (0 = the font's own line height).
        /// </summary>
        public int LineSpacing
        {
            get { return _lineSpacing; }
            set
            {
                _lineSpacing = value;
                TextBlock.SetLineHeight(this, value > 0 ? ScaledFontSize * FontFamily.LineSpacing + value : double.NaN);
                Rescale();
            }
        }

        /// <summary>
        /// Letter spacing, kept with the element for printing.
        /// </summary>
        public int TextTracking
        {
            get { return _textTracking; }
            set { _textTracking = value; }
        }

        public double HorizontalStretch
        {
            get { return _horizontalStretch; }
            set
            {
                _horizontalStretch = value;
                Rescale();
            }
        }

        public double VerticalStretch
        {
            get { return _verticalStretch; }
            set
            {
                _verticalStretch = value;
                Rescale();
            }
        }

        public bool IsClipped
        {
            get { return _isClipped; }
            private set
            {
                if (_isClipped == value) return;
                _isClipped = value;
                Notify("IsClipped");
            }
        }

        private void UpdateDecorations()
        {
            var decorations = new TextDecorationCollection();
            if (_isUnderline) decorations.Add(System.Windows.TextDecorations.Underline);
            if (_isStrikethrough) decorations.Add(System.Windows.TextDecorations.Strikethrough);
            TextDecorations = decorations;
        }

        /// <summary>
        /// Finds the font size to show: the nominal size, or with auto scaling the largest size
        /// up to it at which the text fits the box; then updates IsClipped.
        /// </summary>
        private void Rescale()
        {
            var width = ActualWidth * 100d / Math.Max(_horizontalStretch, 1d) - Padding.Left - Padding.Right - 4;
            var height = ActualHeight * 100d / Math.Max(_verticalStretch, 1d) - Padding.Top - Padding.Bottom - 4;
            if (width <= 0 || height <= 0)
            {
                ScaledFontSize = _fontSize;
                return;
            }

            var size = _fontSize;
            if (_allowAutoScaling)
            {
                while (size > MinimumFontSize && !Fits(size, width, height))
                {
                    size = Math.Max(MinimumFontSize, size * 0.95);
                }
            }

            ScaledFontSize = size;
            IsClipped = !Fits(size, width, height);
        }

        private bool Fits(double size, double width, double height)
        {
            var text = new FormattedText(Text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), size, Brushes.Black);
            if (TextWrapping != TextWrapping.NoWrap)
            {
                text.MaxTextWidth = width;
            }
            return text.WidthIncludingTrailingWhitespace <= width && text.Height <= height;
        }

        private void Notify(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
