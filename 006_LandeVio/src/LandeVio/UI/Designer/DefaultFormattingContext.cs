using System.Windows;
using System.Windows.Media;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Formatting a new text or barcode element starts with.
    /// </summary>
    public sealed class DefaultFormattingContext : IDefaultFormattingContext
    {
        /// <summary>
        /// The ribbon keeps the formatting chosen while nothing is selected; new elements take it.
        /// </summary>
        public DefaultFormattingContext(RibbonViewModel ribbon)
        {
            FontFamily = ribbon.FontFamily;
            FontSize = ribbon.FontSize;
            FontColor = ribbon.FontColor;
            LineColor = ribbon.LineColor;
            FillColor = ribbon.FillColor;
            FontWeight = ribbon.Bold ? FontWeights.Bold : FontWeights.Normal;
            FontStyle = ribbon.Italic ? FontStyles.Italic : FontStyles.Normal;
            Underline = ribbon.Underline;
            Strikethrough = ribbon.Strikethrough;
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
