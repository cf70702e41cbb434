using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LandeVio.Controls
{
    /// <summary>
    /// Draws its text letter by letter along a path. The path is stretched to the control's size;
    /// a path without extent (e.g. an ellipse whose radii are not set) stands for an ellipse that
    /// fills the control. Text longer than the path is shrunk to fit. With DrawPath set, the path
    /// itself is drawn too, in PathColor.
    /// </summary>
    public sealed class TextOnAPath : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(TextOnAPath),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TextPathProperty = DependencyProperty.Register(
            "TextPath", typeof(Geometry), typeof(TextOnAPath),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty DrawPathProperty = DependencyProperty.Register(
            "DrawPath", typeof(bool), typeof(TextOnAPath),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty PathColorProperty = DependencyProperty.Register(
            "PathColor", typeof(Brush), typeof(TextOnAPath),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        static TextOnAPath()
        {
            ForegroundProperty.OverrideMetadata(typeof(TextOnAPath),
                new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            FontSizeProperty.OverrideMetadata(typeof(TextOnAPath),
                new FrameworkPropertyMetadata(12.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            FontFamilyProperty.OverrideMetadata(typeof(TextOnAPath),
                new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            FontStyleProperty.OverrideMetadata(typeof(TextOnAPath),
                new FrameworkPropertyMetadata(FontStyles.Normal, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            FontWeightProperty.OverrideMetadata(typeof(TextOnAPath),
                new FrameworkPropertyMetadata(FontWeights.Normal, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Geometry TextPath
        {
            get { return (Geometry)GetValue(TextPathProperty); }
            set { SetValue(TextPathProperty, value); }
        }

        public bool DrawPath
        {
            get { return (bool)GetValue(DrawPathProperty); }
            set { SetValue(DrawPathProperty, value); }
        }

        public Brush PathColor
        {
            get { return (Brush)GetValue(PathColorProperty); }
            set { SetValue(PathColorProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            PathGeometry path = GetFittedPath();
            if (path == null)
            {
                return;
            }
            if (DrawPath)
            {
                drawingContext.DrawGeometry(null, new Pen(PathColor, 1), path);
            }

            string text = Text ?? string.Empty;
            double length = GetLength(path);
            if (text.Length == 0 || length <= 0)
            {
                return;
            }

            var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            double fontSize = FontSize;
            double textWidth = MeasureWidth(text, typeface, fontSize);
            if (textWidth > length)
            {
                fontSize *= length / textWidth;
                textWidth = length;
            }

            double progress = 0;
            foreach (char c in text)
            {
                FormattedText glyph = Format(c.ToString(), typeface, fontSize);
                double width = glyph.WidthIncludingTrailingWhitespace;
                Point point;
                Point tangent;
                path.GetPointAtFractionLength(Math.Min((progress + width / 2) / length, 1.0), out point, out tangent);
                double angle = Math.Atan2(tangent.Y, tangent.X) * 180 / Math.PI;
                drawingContext.PushTransform(new RotateTransform(angle, point.X, point.Y));
                drawingContext.DrawText(glyph, new Point(point.X - width / 2, point.Y - glyph.Baseline));
                drawingContext.Pop();
                progress += width;
            }
        }

        private PathGeometry GetFittedPath()
        {
            double width = ActualWidth;
            double height = ActualHeight;
            if (width <= 0 || height <= 0)
            {
                return null;
            }
            // Room is left for the letters standing on the outer side of the path.
            double margin = Math.Min(FontSize, Math.Min(width, height) / 4);
            var target = new Rect(margin, margin, Math.Max(width - 2 * margin, 1), Math.Max(height - 2 * margin, 1));

            Geometry geometry = TextPath;
            Rect bounds = geometry == null ? Rect.Empty : geometry.Bounds;
            if (geometry == null || bounds.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
            {
                geometry = new EllipseGeometry(target);
                return geometry.GetFlattenedPathGeometry();
            }
            var transform = new TransformGroup();
            transform.Children.Add(new TranslateTransform(-bounds.X, -bounds.Y));
            transform.Children.Add(new ScaleTransform(target.Width / bounds.Width, target.Height / bounds.Height));
            transform.Children.Add(new TranslateTransform(target.X, target.Y));
            Geometry fitted = geometry.Clone();
            fitted.Transform = transform;
            return fitted.GetFlattenedPathGeometry();
        }

        private static double GetLength(PathGeometry path)
        {
            double length = 0;
            foreach (PathFigure figure in path.Figures)
            {
                Point start = figure.StartPoint;
                Point last = start;
                foreach (PathSegment segment in figure.Segments)
                {
                    var poly = segment as PolyLineSegment;
                    if (poly != null)
                    {
                        foreach (Point p in poly.Points)
                        {
                            length += (p - last).Length;
                            last = p;
                        }
                    }
                    var line = segment as LineSegment;
                    if (line != null)
                    {
                        length += (line.Point - last).Length;
                        last = line.Point;
                    }
                }
                if (figure.IsClosed)
                {
                    length += (start - last).Length;
                }
            }
            return length;
        }

        private double MeasureWidth(string text, Typeface typeface, double fontSize)
        {
            double width = 0;
            foreach (char c in text)
            {
                width += Format(c.ToString(), typeface, fontSize).WidthIncludingTrailingWhitespace;
            }
            return width;
        }

        private FormattedText Format(string text, Typeface typeface, double fontSize)
        {
            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Foreground);
        }
    }
}
