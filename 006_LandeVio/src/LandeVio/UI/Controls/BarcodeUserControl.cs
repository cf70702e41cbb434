using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Neodynamic.WPF;
using System.ComponentModel;
using System.Windows;
using LandeVio.Core.Helpers;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace LandeVio.UI.Controls
{
    public sealed partial class BarcodeUserControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Built-in margins in inches, added to the user's quiet zones for most symbologies.
        /// </summary>
        private const double LEFT_CORRECTION = 0.1;
        private const double TOP_CORRECTION = 0.02;
        private const double RIGHT_CORRECTION = 0.1;
        private const double BOTTOM_CORRECTION = 0.06;

        /// <summary>
        /// Applied to HumanReadableOffset. It is cancelled again for text above the bars.
        /// </summary>
        private const double HUMAN_READABLE_OFFSET_CORRECTION = -0.05;

        private const int PDF417_MAX_COLUMNS = 90;
        private const int PDF417_MAX_ROWS = 30;

        #region private fields

        /// <summary>
        /// Symbologies whose first digit is printed outside the bars and therefore need extra left
        /// margin.
        /// </summary>
        private static readonly List<Symbology> LeadingDigitSymbologies = new List<Symbology>
            {
                Symbology.EAN13,
                Symbology.UPCA
            };

        #endregion private fields

        #region Dependency Properties

        /// <summary>
        /// Symbology property.
        /// </summary>
        public static DependencyProperty SymbologyProperty =
            DependencyProperty.Register("Symbology",
            typeof(Symbology), typeof(BarcodeUserControl),
            new PropertyMetadata(Symbology.Code39, new PropertyChangedCallback(SymbologyChanged)));

        /// <summary>
        /// Font Size property.
        /// </summary>
        public static DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(2.0d, new PropertyChangedCallback(FontSizeChanged)));

        /// <summary>
        /// Conform to Standard property.
        /// </summary>
        public static DependencyProperty ConformToStandardProperty =
            DependencyProperty.Register("ConformToStandard",
            typeof(bool), typeof(BarcodeUserControl),
            new PropertyMetadata(false));

        /// <summary>
        /// Human readable visible property.
        /// </summary>
        public static DependencyProperty HumanReadableVisibleProperty =
            DependencyProperty.Register("HumanReadableVisible",
            typeof(bool), typeof(BarcodeUserControl),
            new PropertyMetadata(true, new PropertyChangedCallback(HumanReadableVisibilityChanged)));

        /// <summary>
        /// Alignment property.
        /// </summary>
        public static DependencyProperty AlignmentProperty =
            DependencyProperty.Register("Alignment",
            typeof(Alignment), typeof(BarcodeUserControl),
            new PropertyMetadata(Alignment.BelowJustify, new PropertyChangedCallback(AlignmentChanged)));

        /// <summary>
        /// Human Readable Offset property.
        /// </summary>
        public static DependencyProperty HumanReadableOffsetProperty =
            DependencyProperty.Register("HumanReadableOffset",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(0.0d, new PropertyChangedCallback(QuietZoneChanged)));

        /// <summary>
        /// Quiet Zone Left property.
        /// </summary>
        public static DependencyProperty QuietZoneLeftProperty =
            DependencyProperty.Register("QuietZoneLeft",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(0.0d, new PropertyChangedCallback(QuietZoneChanged)));

        /// <summary>
        /// Quiet Zone Top property.
        /// </summary>
        public static DependencyProperty QuietZoneTopProperty =
            DependencyProperty.Register("QuietZoneTop",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(0.0d, new PropertyChangedCallback(QuietZoneChanged)));

        /// <summary>
        /// Quiet Zone Right property.
        /// </summary>
        public static DependencyProperty QuietZoneRightProperty =
            DependencyProperty.Register("QuietZoneRight",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(0.0d, new PropertyChangedCallback(QuietZoneChanged)));

        /// <summary>
        /// Quiet Zone Bottom property.
        /// </summary>
        public static DependencyProperty QuietZoneBottomProperty =
            DependencyProperty.Register("QuietZoneBottom",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(0.0d, new PropertyChangedCallback(QuietZoneChanged)));

        /// <summary>
        /// Data matrix contains UID codes property.
        /// </summary>
        public static DependencyProperty DataMatrixIsUidProperty =
            DependencyProperty.Register("DataMatrixIsUid",
            typeof(bool), typeof(BarcodeUserControl),
            new PropertyMetadata(false, new PropertyChangedCallback(UidCodeChanged)));

        /// <summary>
        /// UID Codes Group 01 property.
        /// </summary>
        public static DependencyProperty DataMatrixUidCode01Property =
            DependencyProperty.Register("DataMatrixUidCode01",
            typeof(string), typeof(BarcodeUserControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback(UidCodeChanged)));

        /// <summary>
        /// UID Codes Group 02 property.
        /// </summary>
        public static DependencyProperty DataMatrixUidCode02Property =
            DependencyProperty.Register("DataMatrixUidCode02",
            typeof(string), typeof(BarcodeUserControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback(UidCodeChanged)));

        /// <summary>
        /// UID Codes Group 03 property.
        /// </summary>
        public static DependencyProperty DataMatrixUidCode03Property =
            DependencyProperty.Register("DataMatrixUidCode03",
            typeof(string), typeof(BarcodeUserControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback(UidCodeChanged)));

        /// <summary>
        /// UID Codes Group 04 property.
        /// </summary>
        public static DependencyProperty DataMatrixUidCode04Property =
            DependencyProperty.Register("DataMatrixUidCode04",
            typeof(string), typeof(BarcodeUserControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback(UidCodeChanged)));


        /// <summary>
        /// Space Correction property.
        /// </summary>
        public static DependencyProperty SpaceCorrectionProperty =
            DependencyProperty.Register("SpaceCorrection",
            typeof(int), typeof(BarcodeUserControl),
            new PropertyMetadata(0, new PropertyChangedCallback(SpaceCorrectionChanged)));

        /// <summary>
        /// PDF 417 Max Columns property.
        /// </summary>
        public static DependencyProperty Pdf417MaxColumnsProperty =
            DependencyProperty.Register("Pdf417MaxColumns",
            typeof(int), typeof(BarcodeUserControl),
            new PropertyMetadata(PDF417_MAX_COLUMNS));

        /// <summary>
        /// PDF 417 Max Rows property.
        /// </summary>
        public static DependencyProperty Pdf417MaxRowsProperty =
            DependencyProperty.Register("Pdf417MaxRows",
            typeof(int), typeof(BarcodeUserControl),
            new PropertyMetadata(PDF417_MAX_ROWS));

        /// <summary>
        /// Bar Height property.
        /// </summary>
        public static DependencyProperty BarHeightProperty =
            DependencyProperty.Register("BarHeight",
            typeof(double), typeof(BarcodeUserControl),
            new PropertyMetadata(0.5, new PropertyChangedCallback(BarHeightChanged)));

        #endregion Dependency Properties

        #region Public properties

        /// <summary>
        /// Gets or sets the symbology.
        /// </summary>
        public Symbology Symbology
        {
            get { return (Symbology)GetValue(SymbologyProperty); }
            set { SetValue(SymbologyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether conform to standard.
        /// </summary>
        public bool ConformToStandard
        {
            get { return (bool)GetValue(ConformToStandardProperty); }
            set { SetValue(ConformToStandardProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [human readable visible].
        /// </summary>
        public bool HumanReadableVisible
        {
            get { return (bool)GetValue(HumanReadableVisibleProperty); }
            set { SetValue(HumanReadableVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        public Alignment Alignment
        {
            get { return (Alignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the human readable offset.
        /// </summary>
        public double HumanReadableOffset
        {
            get { return (double)GetValue(HumanReadableOffsetProperty); }
            set { SetValue(HumanReadableOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the quiet zone left.
        /// </summary>
        public double QuietZoneLeft
        {
            get { return (double)GetValue(QuietZoneLeftProperty); }
            set { SetValue(QuietZoneLeftProperty, value); }
        }

        /// <summary>
        /// Gets or sets the quiet zone top.
        /// </summary>
        public double QuietZoneTop
        {
            get { return (double)GetValue(QuietZoneTopProperty); }
            set { SetValue(QuietZoneTopProperty, value); }
        }

        /// <summary>
        /// Gets or sets the quiet zone right.
        /// </summary>
        public double QuietZoneRight
        {
            get { return (double)GetValue(QuietZoneRightProperty); }
            set { SetValue(QuietZoneRightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the quiet zone bottom.
        /// </summary>
        public double QuietZoneBottom
        {
            get { return (double)GetValue(QuietZoneBottomProperty); }
            set { SetValue(QuietZoneBottomProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [data matrix is UID].
        /// </summary>
        public bool DataMatrixIsUid
        {
            get { return (bool)GetValue(DataMatrixIsUidProperty); }
            set { SetValue(DataMatrixIsUidProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data matrix UID code01.
        /// </summary>
        public string DataMatrixUidCode01
        {
            get { return (string)GetValue(DataMatrixUidCode01Property); }
            set { SetValue(DataMatrixUidCode01Property, value); }
        }

        /// <summary>
        /// Gets or sets the data matrix UID code02.
        /// </summary>
        public string DataMatrixUidCode02
        {
            get { return (string)GetValue(DataMatrixUidCode02Property); }
            set { SetValue(DataMatrixUidCode02Property, value); }
        }

        /// <summary>
        /// Gets or sets the data matrix UID code03.
        /// </summary>
        public string DataMatrixUidCode03
        {
            get { return (string)GetValue(DataMatrixUidCode03Property); }
            set { SetValue(DataMatrixUidCode03Property, value); }
        }

        /// <summary>
        /// Gets or sets the data matrix UID code04.
        /// </summary>
        public string DataMatrixUidCode04
        {
            get { return (string)GetValue(DataMatrixUidCode04Property); }
            set { SetValue(DataMatrixUidCode04Property, value); }
        }

        /// <summary>
        /// Gets or sets the space correction.
        /// </summary>
        public int SpaceCorrection
        {
            get { return (int)GetValue(SpaceCorrectionProperty); }
            set { SetValue(SpaceCorrectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the PDF 417 max columns.
        /// </summary>
        public int Pdf417MaxColumns
        {
            get { return (int)GetValue(Pdf417MaxColumnsProperty); }
            set { SetValue(Pdf417MaxColumnsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the PDF 417 max rows.
        /// </summary>
        public int Pdf417MaxRows
        {
            get { return (int)GetValue(Pdf417MaxRowsProperty); }
            set { SetValue(Pdf417MaxRowsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the bar.
        /// </summary>
        public double BarHeight
        {
            get { return (double)GetValue(BarHeightProperty); }
            set { SetValue(BarHeightProperty, value); }
        }

        private string humanReadableText;
        /// <summary>
        /// Gets or sets the human readable text.
        /// </summary>
        public string HumanReadableText
        {
            get { return humanReadableText; }
            set
            {
                humanReadableText = value;
                NotifyPropertyChanged("HumanReadableText");
            }
        }

        bool isClipped = false;
        /// <summary>
        /// Gets a value indicating whether this instance is clipped.
        /// </summary>
        public bool IsClipped
        {
            get { return isClipped; }
            protected set
            {
                isClipped = value;
                NotifyPropertyChanged("IsClipped");
            }
        }

        double scaledFontSize;
        /// <summary>
        /// Gets or sets the size of the scaled font.
        /// </summary>
        /// <value>The size of the scaled font.</value>
        public double ScaledFontSize
        {
            get { return scaledFontSize; }
            set
            {
                scaledFontSize = value;
                NotifyPropertyChanged("ScaledFontSize");
            }
        }

        #endregion Public properties

        #region Private Methods

        void BarcodeSizeChanged(object sender, SizeChangedEventArgs e)
        {
            //calling invalidate measure is a workaround to make the
            //layout refresh when windows is maximised
            Barcode.InvalidateMeasure();

            double actualFontSize = CalculateActualFontSize();

            Barcode.FontSize = actualFontSize;

            ScaledFontSize = actualFontSize;

            // Quiet zones depend on the first-character width, which depends on the font, so they
            // are recomputed after the new font size is applied and before the sizes are read.
            HandleQuietZoneChanged();
            bool clipped = false;
            double totalBarWidth = 0;
            // With left or right alignment the text sits in a separate TextBlock beside the bars,
            // so its width counts toward the total width.
            if (this.Alignment == Alignment.Left || this.Alignment == Alignment.Right)
            {
                totalBarWidth += MeasureHumanReadableText();
            }
            totalBarWidth += Barcode.ActualWidth;

            if (totalBarWidth > this.ActualWidth || Barcode.ActualHeight > this.ActualHeight)
            {
                clipped = true;
            }

            //If the adjusted font size is smaller than the desired font size
            //Then this control must be clipped
            if (actualFontSize < FontSize)
            {
                clipped = true;
            }
            // DoDataScaling makes the library scale the symbol to the available space, so clipping
            // is never reported in that mode, whatever the checks above found.
            if (Barcode.Stretch == Neodynamic.WPF.Stretch.DoDataScaling)
            {
                clipped = false;
            }

            IsClipped = clipped;
        }

        /// <summary>
        /// Calculates the actual font size.
        /// </summary>
        /// <returns></returns>
        private double CalculateActualFontSize()
        {
            double availableBarcodeHeight = ActualHeight;
            double availableBarcodeWidth = ActualWidth;

            // Barcode.BarHeight is in inches and is converted to DIPs here, the same unit as
            // ActualHeight.
            double humanReadableHeightInInch = LandeVio.Core.Helpers.UoMHelper.InchToDip(Barcode.BarHeight);
            double humanReadableOffsetSize = 0.0;
            switch (Alignment)
            {
                case Alignment.AboveCenter:
                case Alignment.AboveLeft:
                case Alignment.AboveRight:
                case Alignment.AboveJustify:
                case Alignment.BelowCenter:
                case Alignment.BelowLeft:
                case Alignment.BelowRight:
                case Alignment.BelowJustify:
                    humanReadableOffsetSize += Barcode.QuietZone.Bottom;
                    humanReadableOffsetSize += Barcode.QuietZone.Top;
                    break;
                case Alignment.Left:
                    humanReadableOffsetSize += Barcode.QuietZone.Left;
                    break;
                case Alignment.Right:
                    humanReadableOffsetSize += Barcode.QuietZone.Right;
                    break;
            }

            // Quiet zone values are in inches, while ActualHeight and ActualWidth are in DIPs, so
            // the sum is converted before it is compared with them.
            humanReadableOffsetSize = LandeVio.Core.Helpers.UoMHelper.InchToDip(humanReadableOffsetSize);


            double barcodeHeighInDips = 0;
            double barcodeWidthInDips = 0;

            if (this.Alignment == Alignment.Left || this.Alignment == Alignment.Right)
            {
                barcodeHeighInDips = availableBarcodeHeight;
                barcodeWidthInDips = availableBarcodeWidth - HorizontalCorrection();
            }
            else
            {
                barcodeWidthInDips = HorizontalCorrection();
                // Quiet zones are stored in inches and were converted to DIPs above. The text band
                // and the offset are subtracted from the control height to leave the space for the
                // text.
                barcodeHeighInDips = availableBarcodeHeight - (humanReadableHeightInInch + humanReadableOffsetSize);
            }


            double totalBarcodeWidthInDips = 0;
            double totalBarcodeHeightInDips = 0;

            totalBarcodeWidthInDips = MeasureHumanReadableText();
            totalBarcodeHeightInDips = MeasureMaxFontHeight();

            // The measured text sizes can be 0 when the text is empty, so these divisions may give
            // infinity or NaN. The clamping below absorbs both.
            double ratioWidth = (barcodeHeighInDips / totalBarcodeHeightInDips);
            double ratioHeight = (barcodeWidthInDips / totalBarcodeWidthInDips);

            double ratioMin = ratioWidth < ratioHeight ? ratioWidth : ratioHeight;


            // Scales the font by the smaller of the two space ratios and converts points to DIPs
            // with 72/96. Example: Barcode.FontSize 8 and ratioMin 1.5 give 8 × 1.5 × 72 / 96 = 9.
            double actualFontSize = ((Barcode.FontSize * ratioMin) * 72) / 96;
            double diff = Math.Abs(Barcode.FontSize - actualFontSize);
            double percentageError = diff / Barcode.FontSize;
            // A result within 1% of the current size keeps the current size, so repeated layout
            // passes do not keep nudging the font. Example: 10 against a computed 9.95 differs by
            // 0.5%, so 10 stays.
            if (percentageError < 0.01)
            {
                actualFontSize = Barcode.FontSize;
            }

            //The max font size is limited to the FontSize property
            double finalFontSize = Math.Max(0.011, actualFontSize);
            finalFontSize = Math.Min(FontSize, finalFontSize);
            // NaN arises when both the available size and the measured text size are 0, since 0/0
            // is NaN. Empty text measures 0, so a nonzero space gives an infinite ratio, which the
            // FontSize ceiling then caps.
            finalFontSize = Double.IsNaN(finalFontSize) ? 0.011 : finalFontSize;
            return finalFontSize;
        }

        private double HorizontalCorrection()
        {
            double totalDataMatrixCornerCorrection = 0;
            if (LeadingDigitSymbologies.Contains(Symbology))
            {
                // EAN-13 and UPC-A lose six bar widths, converted from inches to DIPs. Example:
                // BarWidth 0.01 gives 0.01 × 6 × 96 = 5.76, so 100 becomes 94.24.
                totalDataMatrixCornerCorrection = Barcode.BarWidth * 6 * 96;
            }
            // Widths above 25 DIPs lose 25 as a margin, and widths of 25 or less are used
            // unchanged. Example: 125 gives 100.
            double extraCodeWidthMargin = Barcode.ActualWidth > 25 ? Barcode.ActualWidth - 25 : Barcode.ActualWidth;
            double horizontalCorrection = extraCodeWidthMargin - totalDataMatrixCornerCorrection;

            return horizontalCorrection;
        }

        /// <summary>
        /// Measures the human readable text.
        /// </summary>
        /// <returns></returns>
        private double MeasureHumanReadableText()
        {
            // Every measurement rebuilds the text first and raises PropertyChanged for
            // HumanReadableText each time.
            BuildHumanReadableText();
            if (string.IsNullOrEmpty(HumanReadableText))
            {
                return 0;
            }
            Typeface face = new Typeface(Barcode.FontFamily
                , Barcode.FontStyle
                , Barcode.FontWeight
                , Barcode.FontStretch);

            FormattedText formattedText = new FormattedText(HumanReadableText
                , System.Globalization.CultureInfo.CurrentCulture
                , this.FlowDirection
                , face
                , Barcode.FontSize
                , this.Foreground);

            return formattedText.WidthIncludingTrailingWhitespace;
        }

        /// <summary>
        /// Measures the maximum font height.
        /// </summary>
        /// <returns></returns>
        private double MeasureMaxFontHeight()
        {
            BuildHumanReadableText();
            if (string.IsNullOrEmpty(HumanReadableText))
            {
                return 0;
            }

            Typeface face = new Typeface(Barcode.FontFamily
                , Barcode.FontStyle
                , Barcode.FontWeight
                , Barcode.FontStretch);

            FormattedText formattedText = new FormattedText(HumanReadableText
                , System.Globalization.CultureInfo.CurrentCulture
                , this.FlowDirection
                , face
                , Barcode.FontSize
                , this.Foreground);

            return formattedText.Height;
        }

        /// <summary>
        /// Measures the first character.
        /// </summary>
        /// <returns></returns>
        private double MeasureFirstCharacter()
        {
            BuildHumanReadableText();
            if (string.IsNullOrEmpty(HumanReadableText))
            {
                return 0;
            }

            Typeface face = new Typeface(Barcode.FontFamily
                , Barcode.FontStyle
                , Barcode.FontWeight
                , Barcode.FontStretch);

            // Measures only the first character, which is used to offset leading-digit
            // symbologies. It needs a non-empty string, which the check above guarantees.
            FormattedText formattedText = new FormattedText(HumanReadableText.Substring(0, 1)
                , System.Globalization.CultureInfo.CurrentCulture
                , this.FlowDirection
                , face
                , Barcode.FontSize
                , this.Foreground);

            return formattedText.WidthIncludingTrailingWhitespace;
        }

        /// <summary>
        /// Creates the UID code data.
        /// </summary>
        /// <returns></returns>
        private string CreateUidCodeData()
        {
            StringBuilder builder = new StringBuilder();

            // The fixed header is written exactly as given. The codes that follow depend on its
            // framing.
            builder.Append("[)>1E15720S534190481T430");

            // ASCII 30 (record separator) opens the group of codes.
            builder.Append((Char)30);

            builder.Append(DataMatrixUidCode01);

            // Groups 02 to 04 are appended only when they are not empty, each preceded by ASCII 29
            // (group separator). Group 01 is always written, even when empty.
            if (DataMatrixUidCode02 != string.Empty)
            {
                builder.Append((Char)29);
                builder.Append(DataMatrixUidCode02);
            }

            if (DataMatrixUidCode03 != string.Empty)
            {
                builder.Append((Char)29);
                builder.Append(DataMatrixUidCode03);
            }

            if (DataMatrixUidCode04 != string.Empty)
            {
                builder.Append((Char)29);
                builder.Append(DataMatrixUidCode04);
            }

            // ASCII 30 closes the group and ASCII 4 (end of transmission) ends the data.
            builder.Append((Char)30);

            builder.Append((Char)4);


            string codeData = builder.ToString();

            return codeData;
        }

        /// <summary>
        /// Rebuilds the human readable text when a watched barcode property changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BuildHumanReadableText(object sender, EventArgs eventArgs)
        {
            BuildHumanReadableText();
        }

        /// <summary>
        /// Builds the human readable text.
        /// </summary>
        private void BuildHumanReadableText()
        {
            if (Symbology == Symbology.Code39)
            {
                // Code 39 and Code 93 show '*' as start and stop. Codabar uses the start and stop
                // characters configured on the barcode.
                HumanReadableText = CreateHumanReadableText(Symbology, "*", "*");
                return;
            }

            if (Symbology == Symbology.Code93)
            {
                HumanReadableText = CreateHumanReadableText(Symbology, "*", "*");
                return;
            }

            if (Symbology == Symbology.Codabar)
            {
                HumanReadableText = CreateHumanReadableText(Symbology,
                    Barcode.CodabarStartChar.ToString(),
                    Barcode.CodabarStopChar.ToString());
                return;
            }

            if (Symbology == Symbology.GS1_128)
            {
                HumanReadableText = CreateGS1_128HumanReadableText();
                return;
            }
            HumanReadableText = CreateHumanReadableText(Symbology, string.Empty, string.Empty);
        }

        private string CreateGS1_128HumanReadableText()
        {
            // Codes shorter than two characters get a fixed placeholder, so the text still has a
            // realistic width to measure.
            if (string.IsNullOrEmpty(Barcode.Code) || Barcode.Code.Length < 2)
            {
                return "(00)00000000000000000";

            }
            StringBuilder sb = new StringBuilder();
            // The first two characters are wrapped in parentheses, for example "0112345" becomes
            // "(01)12345". No other identifiers within the code are split out.
            sb.Append('(');
            sb.Append(Barcode.Code.Substring(0, 2));
            sb.Append(')');
            sb.Append(Barcode.Code.Substring(2));
            return sb.ToString();
        }

        /// <summary>
        /// Builds the human readable text.
        /// </summary>
        /// <param name="symbology">The symbology.</param>
        /// <param name="startChar">The start char.</param>
        /// <param name="stopChar">The stop char.</param>
        /// <returns></returns>
        private string CreateHumanReadableText(Symbology symbology, string startChar, string stopChar)
        {
            StringBuilder humanReadableText = new StringBuilder();
            string checksumChar = string.Empty;

            // Empty or null code gives empty text, which makes the measuring methods return 0.
            if (string.IsNullOrEmpty(Barcode.Code))
            {
                return string.Empty;
            }
            try
            {
                if (symbology == Symbology.Code39)
                {
                    checksumChar = BarcodeUtils.GetCode39Checksum(Barcode.Code);
                }

                if (symbology == Symbology.Code93)
                {
                    checksumChar = BarcodeUtils.GetCode93Checksum(Barcode.Code);
                }

                if (symbology == Symbology.Code128)
                {
                    // Code 128 text shows a modulus 10 digit from BarcodeUtils as its check
                    // character.
                    int checksumNumber = BarcodeUtils.GetModulus10Checksum(Barcode.Code);
                    checksumChar = checksumNumber.ToString();
                }

                if (symbology == Symbology.Interleaved2of5)
                {
                    checksumChar = BarcodeUtils.GetModulus10Checksum(Barcode.Code).ToString();
                    int codeLength = Barcode.Code.Length;
                    if (Barcode.AddChecksum)
                    {
                        codeLength++;
                    }
                    // Interleaved 2 of 5 encodes digits in pairs, so an odd total length, counting
                    // the checksum digit when it is added, gets a leading 0. Example: "12345" with
                    // no checksum shows "012345", and "1234" with a checksum shows "01234" plus
                    // the check digit.
                    if (codeLength % 2 > 0)
                    {
                        humanReadableText.Append('0');
                    }
                }



                // Start and stop characters are shown only when the barcode displays them. The
                // checksum is shown only when it is both added and displayed.
                if (Barcode.DisplayStartStopChar)
                {
                    humanReadableText.Append(startChar);
                }

                humanReadableText.Append(Barcode.Code);
                if (Barcode.AddChecksum)
                {
                    if (Barcode.DisplayChecksum)
                    {
                        humanReadableText.Append(checksumChar);
                    }
                }

                if (Barcode.DisplayStartStopChar)
                {
                    humanReadableText.Append(stopChar);
                }
            }
            catch (System.ArgumentException)
            {
                humanReadableText.Clear();
            }
            return humanReadableText.ToString();
        }

        /// <summary>
        /// Handles the HumanReadableVisibleChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void HumanReadableVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleHumanReadableVisibilityChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Handles the HumanReadableVisibilityChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="humanReadableVisible">if set to <c>true</c> [human readable visible].</param>
        private void HandleHumanReadableVisibilityChanged(bool humanReadableVisible)
        {
            // ITF-14, DataMatrix and QRCode never show text, whatever the alignment. For the other
            // symbologies, left and right alignment use the side TextBlocks and turn off the
            // library's own text.
            if (!humanReadableVisible || SymbologyShowsNoText)
            {
                LeftTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                RightTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                Barcode.DisplayCode = false;
            }
            else
            {
                if (Alignment == Alignment.Left)
                {
                    LeftTextBlock.Visibility = System.Windows.Visibility.Visible;
                    RightTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    Barcode.DisplayCode = false;
                }
                else if (Alignment == Alignment.Right)
                {
                    RightTextBlock.Visibility = System.Windows.Visibility.Visible;
                    LeftTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    Barcode.DisplayCode = false;
                }
                else
                {
                    LeftTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    RightTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    Barcode.DisplayCode = true;
                }
            }
            // The offset only applies in the quiet zones that match the alignment, so the zones
            // are recomputed after the layout changes.
            QuietZoneChanged(this, new DependencyPropertyChangedEventArgs());
        }

        /// <summary>
        /// ITF-14, DataMatrix and QRCode never show text, whatever the alignment.
        /// </summary>
        private bool SymbologyShowsNoText
        {
            get { return Symbology == Symbology.ITF14 || Symbology == Symbology.DataMatrix || Symbology == Symbology.QRCode; }
        }

        /// <summary>
        /// Handles the AlignmentChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void AlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleAlignmentChanged((Alignment)e.NewValue);
        }

        /// <summary>
        /// Handles the AlignmentChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void HandleAlignmentChanged(Alignment newValue)
        {
            switch (newValue)
            {
                case Alignment.AboveCenter:
                case Alignment.AboveLeft:
                case Alignment.AboveRight:
                case Alignment.AboveJustify:
                case Alignment.BelowCenter:
                case Alignment.BelowLeft:
                case Alignment.BelowRight:
                case Alignment.BelowJustify:
                    Barcode.CodeAlignment = (Neodynamic.WPF.Alignment)newValue;
                    LeftTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    RightTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    Barcode.DisplayCode = true;
                    break;
                case Alignment.Left:
                    LeftTextBlock.Visibility = System.Windows.Visibility.Visible;
                    RightTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    Barcode.DisplayCode = false;
                    break;
                case Alignment.Right:
                    LeftTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    RightTextBlock.Visibility = System.Windows.Visibility.Visible;
                    Barcode.DisplayCode = false;
                    break;
            }

            // Quiet zones are recomputed for the new alignment before the hidden-text check runs.
            QuietZoneChanged(this, new DependencyPropertyChangedEventArgs());

            //Set the default visibility
            if (!HumanReadableVisible || SymbologyShowsNoText)
            {
                LeftTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                RightTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                Barcode.DisplayCode = false;
            }
        }

        /// <summary>
        /// Handles the QuietZoneChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void QuietZoneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleQuietZoneChanged();
        }

        /// <summary>
        /// Handles the quiet zone changed.
        /// </summary>
        private void HandleQuietZoneChanged()
        {

            Thickness quietZone = new Thickness(0);

            if (Symbology != Symbology.DataMatrix && Symbology != Symbology.PostNet)
            {
                // The built-in corrections, in inches, are added under the user margins for every
                // symbology except DataMatrix and PostNet. Those two start from zero.
                quietZone = new Thickness(LEFT_CORRECTION, TOP_CORRECTION, RIGHT_CORRECTION, BOTTOM_CORRECTION);
            }

            // The user's quiet zones are added on top of the corrections; they do not replace
            // them. Example: QuietZoneLeft 0.2 plus 0.1 gives 0.3.
            quietZone.Left = quietZone.Left + QuietZoneLeft;
            quietZone.Top = quietZone.Top + QuietZoneTop;
            quietZone.Right = quietZone.Right + QuietZoneRight;
            quietZone.Bottom = quietZone.Bottom + QuietZoneBottom;


            // HUMAN_READABLE_OFFSET_CORRECTION is -0.05 inch, so the text moves 0.05 closer than
            // HumanReadableOffset for below, left and right layouts.
            double distanceFromText = HumanReadableOffset + HUMAN_READABLE_OFFSET_CORRECTION;

            double halfFirstCharOffset = 0;
            if (LeadingDigitSymbologies.Contains(Symbology))
            {
                // For EAN-13 and UPC-A the first digit is printed to the left of the bars. Half of
                // its width, in DIPs divided by 96 to give inches, is added to the left margin.
                // This step calls BuildHumanReadableText, so the text must be current first.
                halfFirstCharOffset = (MeasureFirstCharacter() / 96 / 2);
            }

            switch (Alignment)
            {
                case Alignment.AboveCenter:
                case Alignment.AboveLeft:
                case Alignment.AboveRight:
                case Alignment.AboveJustify:
                    quietZone.Left = quietZone.Left + halfFirstCharOffset;
                    // Subtracting the correction again cancels it, so text above the bars gets
                    // exactly HumanReadableOffset. Example: offset 0.2 gives 0.2 on top, but 0.15
                    // at the bottom for below layouts.
                    quietZone.Top = quietZone.Top + (distanceFromText - HUMAN_READABLE_OFFSET_CORRECTION);
                    break;
                case Alignment.BelowCenter:
                case Alignment.BelowLeft:
                case Alignment.BelowRight:
                case Alignment.BelowJustify:
                    quietZone.Left = quietZone.Left + halfFirstCharOffset;
                    quietZone.Bottom = quietZone.Bottom + distanceFromText;
                    break;
                case Alignment.Left:
                    quietZone.Left = quietZone.Left + distanceFromText;
                    break;
                case Alignment.Right:
                    quietZone.Right = quietZone.Right + distanceFromText;
                    break;
            }

            Barcode.QuietZone = quietZone;
        }

        /// <summary>
        /// Handles the SymbologyChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void SymbologyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleSymbologyChanged((Symbology)e.NewValue);
        }

        /// <summary>
        /// Handles the symbology changed.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void HandleSymbologyChanged(Symbology newValue)
        {
            Barcode.Symbology = newValue;

            string propertyName = "Symbology";
            NotifyPropertyChanged(propertyName);

            // ITF-14 and DataMatrix force the text off. Switching back to another symbology does
            // not turn it on again.
            if (newValue == Symbology.ITF14 || newValue == Symbology.DataMatrix)
            {
                HumanReadableVisible = false;
            }
            // Every change of symbology resets the user margins. Each assignment that actually
            // changes a value triggers QuietZoneChanged again.
            QuietZoneLeft = 0;
            QuietZoneTop = 0;
            QuietZoneRight = 0;
            QuietZoneBottom = 0;
        }

        /// <summary>
        /// Handles the FontSizeChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void FontSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleFontSizeChanged((double)e.NewValue);
        }

        /// <summary>
        /// Handles the BarHeightChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void BarHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleBarHeightChanged((double)e.NewValue);
        }

        /// <summary>
        /// Handles the bar height changed.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void HandleBarHeightChanged(double newValue)
        {
            if (Symbology == Symbology.ITF14)
            {
                // A zero or negative bar width would make the ratio divide by zero, so the change
                // is skipped completely, including the bar height.
                if (Barcode.BarWidth <= 0)
                {
                    return;
                }
                // ITF-14 keeps the bar height as a ratio of the bar width. Example: 0.5 / 0.02 =
                // 25.
                Barcode.BarRatio = newValue / Barcode.BarWidth;
                Barcode.BarHeight = newValue;
            }
            else
            {
                Barcode.BarHeight = newValue;
            }
        }

        /// <summary>
        /// Handles the font size changed.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void HandleFontSizeChanged(double newValue)
        {
            Barcode.FontSize = newValue;
            // A new font size changes the measured text, so fit and clipping are evaluated again.
            BarcodeSizeChanged(this, null);
        }

        /// <summary>
        /// Attaches the properties.
        /// </summary>
        private void AttachProperties(DependencyProperty property, FrameworkElement element)
        {
            DependencyPropertyDescriptor prop = DependencyPropertyDescriptor.FromProperty(property, element.GetType());
            if (prop != null)
            {
                // The descriptor holds this handler until RemoveValueChanged is called, so each
                // attach needs the matching detach in Dispose.
                prop.AddValueChanged(element, BuildHumanReadableText);
            }
        }

        /// <summary>
        /// Detaches the properties.
        /// </summary>
        private void DetachProperties(DependencyProperty property, FrameworkElement element)
        {
            DependencyPropertyDescriptor prop = DependencyPropertyDescriptor.FromProperty(property, element.GetType());
            if (prop != null)
            {
                prop.RemoveValueChanged(element, BuildHumanReadableText);
            }
        }

        /// <summary>
        /// Attaches the font changed properties.
        /// </summary>
        private void AttachFontChangedProperties(DependencyProperty property, FrameworkElement element)
        {
            DependencyPropertyDescriptor prop = DependencyPropertyDescriptor.FromProperty(property, element.GetType());
            if (prop != null)
            {
                prop.AddValueChanged(element, SizeFontChanged);
            }
        }

        /// <summary>
        /// Detaches the font changed properties.
        /// </summary>
        private void DetachFontChangedProperties(DependencyProperty property, FrameworkElement element)
        {
            DependencyPropertyDescriptor prop = DependencyPropertyDescriptor.FromProperty(property, element.GetType());
            if (prop != null)
            {
                prop.RemoveValueChanged(element, SizeFontChanged);
            }
        }

        /// <summary>
        /// Sizes the font changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SizeFontChanged(object sender, EventArgs e)
        {
            // Changes to quiet zone, bar height, bar width or stretch affect the space left for
            // text, so the font fit is recomputed.
            BarcodeSizeChanged(this, null);
        }

        /// <summary>
        /// Handles the UidCodeChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void UidCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleUidCodeChanged();
        }

        private void HandleUidCodeChanged()
        {
            // The barcode code is replaced only while DataMatrixIsUid is true. Turning it off
            // leaves the last generated code in place.
            if (DataMatrixIsUid)
            {
                Barcode.Code = CreateUidCodeData();
            }
        }

        /// <summary>
        /// Handles the SpaceCorrectionChanged event of the BarcodeControl control.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void SpaceCorrectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarcodeUserControl control = d as BarcodeUserControl;

            if (control == null)
            {
                return;
            }

            control.HandleSpaceCorrectionChanged((int)e.NewValue);
        }

        /// <summary>
        /// Handles the space correction changed.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void HandleSpaceCorrectionChanged(int newValue)
        {
            // SpaceCorrection is a percentage of the bar width. Example: 10 with BarWidth 0.02
            // gives an adjustment of 0.002.
            double actualNewValue = ((double)newValue / 100) * Barcode.BarWidth;
            Barcode.BarWidthAdjustment = actualNewValue;
        }

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Private Methods

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
