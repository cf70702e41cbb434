/*
 * Applies formatting and z-order commands to one designer shape, and forwards select, unselect,
 * create and delete to it. Format casts the shape's Properties object once to each known property
 * type. A failed cast yields null, so each command only changes the property kinds the shape
 * actually has, and one shape can get the same change on several kinds at once. Toggles read the
 * current value and write the other one. Case changes rewrite the stored text. Font family, colour
 * and size values are first pulled out of the untyped format value by a helper.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Neodynamic.WPF;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Wraps exactly one shape for its whole lifetime; the reference is set in the constructor and
    /// never replaced.
    /// </summary>
    public sealed class ShapeBasicBehavior : IBasicBehavior
    {
        private readonly ISimpleShape mShape;

        public ShapeBasicBehavior(ISimpleShape shape)
        {
            // A null shape is rejected here, so every later member can use the shape without its
            // own null check.
            if (null == shape)
            {
                throw new ArgumentNullException(ResourceHelper.GetResourceString("Designer.Behavior.ShapeArgumentEmpty"));
            }

            this.mShape = shape;
        }

        /// <summary>
        /// Exposes the wrapped shape read-only so callers can reach it through the behavior.
        /// </summary>
        public ISimpleShape Shape
        {
            get { return this.mShape; }
        }

        /// <summary>
        /// formatValue is read only by the font family, font colour, line colour, fill colour, font
        /// size and size step cases; every other option ignores it, so callers may pass null for
        /// those.
        /// </summary>
        public void Format(FormatOptions formatOption, object formatValue)
        {
            // Each as-cast yields null when Properties is not of that type, and that null is how
            // every case below decides which targets to touch; the same object matches several
            // casts when its type fits more than one.
            LineProperties lineProp = this.mShape.Properties as LineProperties;
            RectanglePropertiesBase rectProp = this.mShape.Properties as RectanglePropertiesBase;

            TextConstantProperties textProp = this.mShape.Properties as TextConstantProperties;
            TextCommonProperties textCommonProp = this.mShape.Properties as TextCommonProperties;
            BarcodeConstantProperties barcodeProp = this.mShape.Properties as BarcodeConstantProperties;

            TextOnAPathConstantProperties textOnPathProp = this.mShape.Properties as TextOnAPathConstantProperties;

            // An option with no case here leaves the shape unchanged.
            switch (formatOption)
            {
                case FormatOptions.AlignLeft:
                    // Text and barcode alignment are set independently; a shape whose properties
                    // are neither stays as it is.
                    if (textCommonProp != null)
                    {
                        textCommonProp.HorizontalAlignment = TextAlignment.Left;
                    }

                    if (barcodeProp != null)
                    {
                        barcodeProp.BarcodeAlignment = BarcodeAlignment.Left;
                    }

                    break;

                case FormatOptions.AlignCenter:
                    if (textCommonProp != null)
                    {
                        textCommonProp.HorizontalAlignment = TextAlignment.Center;
                    }

                    if (barcodeProp != null)
                    {
                        barcodeProp.BarcodeAlignment = BarcodeAlignment.Center;
                    }

                    break;

                case FormatOptions.AlignRight:
                    if (textCommonProp != null)
                    {
                        textCommonProp.HorizontalAlignment = TextAlignment.Right;
                    }

                    if (barcodeProp != null)
                    {
                        barcodeProp.BarcodeAlignment = BarcodeAlignment.Right;
                    }

                    break;

                case FormatOptions.FontFamily:
                    // A null family from the helper leaves every target unchanged rather than
                    // clearing its font.
                    var fontFamily = FormatOptionsValueHelper.ExtractFontFamily(formatValue);

                    if (textCommonProp != null && fontFamily != null)
                    {
                        textCommonProp.FontFamily = fontFamily;
                    }

                    if (barcodeProp != null && fontFamily != null)
                    {
                        barcodeProp.FontFamily = fontFamily;
                    }

                    if (textOnPathProp != null && fontFamily != null)
                    {
                        textOnPathProp.FontFamily = fontFamily;
                    }

                    break;

                case FormatOptions.ToggleBold:
                    if (textCommonProp != null)
                    {
                        // Any weight heavier than Normal counts as bold. So SemiBold (600) toggles
                        // to Normal, while Normal (400) or something lighter, such as Light (300),
                        // toggles to Bold (700).
                        if (textCommonProp.FontWeight > FontWeights.Normal)
                        {
                            textCommonProp.FontWeight = FontWeights.Normal;
                        }
                        else
                        {
                            textCommonProp.FontWeight = FontWeights.Bold;
                        }
                    }

                    if (barcodeProp != null)
                    {
                        if (barcodeProp.FontWeight > FontWeights.Normal)
                        {
                            barcodeProp.FontWeight = FontWeights.Normal;
                        }
                        else
                        {
                            barcodeProp.FontWeight = FontWeights.Bold;
                        }
                    }

                    if (textOnPathProp != null)
                    {
                        if (textOnPathProp.FontWeight > FontWeights.Normal)
                        {
                            textOnPathProp.FontWeight = FontWeights.Normal;
                        }
                        else
                        {
                            textOnPathProp.FontWeight = FontWeights.Bold;
                        }
                    }

                    break;

                case FormatOptions.ToggleItalic:
                    if (textCommonProp != null)
                    {
                        // Only Italic counts as on; Oblique and Normal both switch to Italic.
                        if (textCommonProp.FontStyle == FontStyles.Italic)
                        {
                            textCommonProp.FontStyle = FontStyles.Normal;
                        }
                        else
                        {
                            textCommonProp.FontStyle = FontStyles.Italic;
                        }
                    }

                    if (barcodeProp != null)
                    {
                        if (barcodeProp.FontStyle == FontStyles.Italic)
                        {
                            barcodeProp.FontStyle = FontStyles.Normal;
                        }
                        else
                        {
                            barcodeProp.FontStyle = FontStyles.Italic;
                        }
                    }

                    if (textOnPathProp != null)
                    {
                        if (textOnPathProp.FontStyle == FontStyles.Italic)
                        {
                            textOnPathProp.FontStyle = FontStyles.Normal;
                        }
                        else
                        {
                            textOnPathProp.FontStyle = FontStyles.Italic;
                        }
                    }

                    break;

                case FormatOptions.ToggleUnderline:
                    // Underline and strikethrough exist only on the common text properties, so
                    // barcodes and text on a path ignore these two toggles.
                    if (textCommonProp != null)
                    {
                        if (textCommonProp.IsUnderline)
                        {
                            textCommonProp.IsUnderline = false;
                        }
                        else
                        {
                            textCommonProp.IsUnderline = true;
                        }
                    }

                    break;

                case FormatOptions.ToggleStrikethrough:
                    if (textCommonProp != null)
                    {
                        if (textCommonProp.IsStrikethrough)
                        {
                            textCommonProp.IsStrikethrough = false;
                        }
                        else
                        {
                            textCommonProp.IsStrikethrough = true;
                        }
                    }

                    break;

                case FormatOptions.ChangeCaseToSentence:
                    // Empty or null text is skipped, since First would throw on an empty string
                    // and there is nothing to convert anyway.
                    if (textProp != null)
                    {
                        var cvtSentence = textProp.Text;

                        if (!string.IsNullOrEmpty(cvtSentence))
                        {
                            // Sentence case upper-cases the first character and lower-cases
                            // everything after it, including later sentence starts and names:
                            // "hELLO World. BYE" becomes "Hello world. bye".
                            textProp.Text = cvtSentence.First().ToString().ToUpper() + cvtSentence.Substring(1).ToLower();
                        }
                    }

                    if (textOnPathProp != null)
                    {
                        var cvtSentence = textOnPathProp.Text;

                        if (!string.IsNullOrEmpty(cvtSentence))
                        {
                            textOnPathProp.Text = cvtSentence.First().ToString().ToUpper() + cvtSentence.Substring(1).ToLower();
                        }
                    }

                    break;

                case FormatOptions.ChangeCaseToAllLower:
                    // Lower and upper conversions use the current culture's casing rules, so
                    // results can differ between cultures, for example for the Turkish dotted and
                    // dotless i.
                    if (textProp != null)
                    {
                        var cvtLower = textProp.Text;

                        if (!string.IsNullOrEmpty(cvtLower))
                        {
                            textProp.Text = cvtLower.ToLower();
                        }
                    }

                    if (textOnPathProp != null)
                    {
                        var cvtLower = textOnPathProp.Text;

                        if (!string.IsNullOrEmpty(cvtLower))
                        {
                            textOnPathProp.Text = cvtLower.ToLower();
                        }
                    }

                    break;

                case FormatOptions.ChangeCaseToAllUpper:
                    if (textProp != null)
                    {
                        var cvtUpper = textProp.Text;

                        if (!string.IsNullOrEmpty(cvtUpper))
                        {
                            textProp.Text = cvtUpper.ToUpper();
                        }
                    }

                    if (textOnPathProp != null)
                    {
                        var cvtUpper = textOnPathProp.Text;

                        if (!string.IsNullOrEmpty(cvtUpper))
                        {
                            textOnPathProp.Text = cvtUpper.ToUpper();
                        }
                    }

                    break;

                case FormatOptions.ChangeCaseToUpperWord:
                    if (textProp != null)
                    {
                        var cvtUpperWord = textProp.Text;

                        if (!string.IsNullOrEmpty(cvtUpperWord))
                        {
                            // The text is lower-cased first because ToTitleCase leaves words that
                            // are entirely upper case as they are; with this step "HELLO world"
                            // becomes "Hello World" instead of "HELLO World".
                            textProp.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cvtUpperWord.ToLower());
                        }
                    }

                    if (textOnPathProp != null)
                    {
                        var cvtUpperWord = textOnPathProp.Text;

                        if (!string.IsNullOrEmpty(cvtUpperWord))
                        {
                            textOnPathProp.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cvtUpperWord.ToLower());
                        }
                    }

                    break;

                case FormatOptions.FontColor:
                    var fontColor = FormatOptionsValueHelper.ExtractBrush(formatValue);

                    if (textCommonProp != null && fontColor != null)
                    {
                        textCommonProp.FontColor = fontColor;
                    }

                    // For barcodes the font colour goes to the colour of the human-readable text,
                    // not to the bars.
                    if (barcodeProp != null && fontColor != null)
                    {
                        barcodeProp.HumanReadableColor = fontColor;
                    }

                    if (textOnPathProp != null && fontColor != null)
                    {
                        textOnPathProp.FontColor = fontColor;
                    }

                    break;

                case FormatOptions.FontSize:
                    // A NaN size is skipped for every target, so an unparsable value keeps the
                    // existing size.
                    var fontSize = FormatOptionsValueHelper.ExtractFontSize(formatValue);
                    if (double.IsNaN(fontSize))
                    {
                        break;
                    }

                    // The same absolute size goes to common text, text on a path and barcode
                    // properties alike.
                    if (textCommonProp != null)
                    {
                        textCommonProp.FontSize = fontSize;
                    }

                    if (textOnPathProp != null)
                    {
                        textOnPathProp.FontSize = fontSize;
                    }

                    if (barcodeProp != null)
                    {
                        barcodeProp.FontSize = fontSize;
                    }

                    break;

                case FormatOptions.StepFontSize:
                    // The step is added to each target's own current size, so targets with
                    // different sizes keep their difference unless the lower bound is reached.
                    var stepFontSize = FormatOptionsValueHelper.ExtractFontSizeStep(formatValue);

                    if (textCommonProp != null)
                    {
                        // The result is clamped to at least 1: a step of -4 on size 3 gives 1
                        // rather than -1. Positive steps have no upper bound.
                        textCommonProp.FontSize = Math.Max(1, textCommonProp.FontSize + stepFontSize);
                    }

                    if (textOnPathProp != null)
                    {
                        textOnPathProp.FontSize = Math.Max(1, textOnPathProp.FontSize + stepFontSize);
                    }

                    if (barcodeProp != null)
                    {
                        barcodeProp.FontSize = Math.Max(1, barcodeProp.FontSize + stepFontSize);
                    }

                    break;

                case FormatOptions.LineColor:
                    var lineColor = FormatOptionsValueHelper.ExtractBrush(formatValue);

                    // Only line properties take a line colour; a null brush from the helper keeps
                    // the current one.
                    if (lineProp != null && lineColor != null)
                    {
                        lineProp.LineColor = lineColor;
                    }

                    break;

                case FormatOptions.FillColor:
                    var fillColor = FormatOptionsValueHelper.ExtractBrush(formatValue);

                    // The fill brush goes to Fill on rectangle-based properties and to Background
                    // on barcode properties.
                    if (rectProp != null)
                    {
                        rectProp.Fill = fillColor;
                    }

                    if (barcodeProp != null)
                    {
                        barcodeProp.Background = fillColor;
                    }

                    break;

                // The four z-order commands are handed to the shape itself and ignore formatValue.
                case FormatOptions.BringForward:
                    this.mShape.BringForward();
                    break;

                case FormatOptions.SendBackward:
                    this.mShape.SendBackward();
                    break;

                case FormatOptions.BringToFront:
                    this.mShape.BringToFront();
                    break;

                case FormatOptions.SendToBack:
                    this.mShape.SendToBack();
                    break;

                case FormatOptions.ToggleDoubleUnderline:
                    break;
            }
        }

        /// <summary>
        /// Select, Unselect, Create and Delete pass straight through to the wrapped shape with no
        /// extra checks.
        /// </summary>
        public void Select()
        {
            this.mShape.Select();
        }

        public void Unselect()
        {
            this.mShape.Unselect();
        }

        public void Create()
        {
            this.mShape.Create();
        }

        public void Delete()
        {
            this.mShape.Delete();
        }
    }
}
