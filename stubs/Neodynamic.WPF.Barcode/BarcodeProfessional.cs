// Stand-in for the Neodynamic WPF barcode control (Neodynamic.WPF.BarcodeProfessional): a WPF
// Control that encodes Code for the chosen Symbology through ZXing.Net and draws the bars, with the
// human-readable text above or below. Symbologies ZXing.Net cannot encode are not drawn: the
// control shows a text saying so instead of bars.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZXing;
using ZXing.Common;

namespace Neodynamic.WPF
{
	public partial class BarcodeProfessional : Control
	{
		private const double Dpi = 96.0;
		private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
		private const char Fnc1 = '\u00f1';

		private Symbol symbol;

		public BarcodeProfessional()
		{
			RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.Property == FontFamilyProperty || e.Property == FontSizeProperty || e.Property == FontStyleProperty
				|| e.Property == FontWeightProperty || e.Property == FontStretchProperty || e.Property == ForegroundProperty
				|| e.Property == BackgroundProperty || e.Property == FlowDirectionProperty)
			{
				Changed();
			}
		}

		protected override Size MeasureOverride(Size constraint)
		{
			symbol = Encode();
			Size natural = NaturalSize(symbol);
			if (Stretch == Stretch.None || symbol.Matrix == null)
				return natural;
			return new Size(double.IsInfinity(constraint.Width) ? natural.Width : constraint.Width,
				double.IsInfinity(constraint.Height) ? natural.Height : constraint.Height);
		}

		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			return arrangeBounds;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			if (symbol == null)
				symbol = Encode();
			var bounds = new Rect(RenderSize);
			if (Background != null)
				drawingContext.DrawRectangle(Background, null, bounds);

			FormattedText text = CreateText(symbol);
			if (symbol.Matrix == null)
			{
				if (text != null)
					drawingContext.DrawText(text, new Point(0, 0));
				return;
			}

			Thickness quietZone = QuietZoneInDips();
			double textHeight = text != null ? text.Height : 0;
			double availableWidth = Math.Max(0, RenderSize.Width - quietZone.Left - quietZone.Right);
			double availableHeight = Math.Max(0, RenderSize.Height - quietZone.Top - quietZone.Bottom - textHeight);

			double scaleX = 1, scaleY = 1;
			if (Stretch == Stretch.Fill || (Stretch == Stretch.DoDataScaling && symbol.IsLinear))
			{
				scaleX = availableWidth / symbol.Width;
				scaleY = availableHeight / symbol.Height;
			}
			else if (Stretch == Stretch.DoDataScaling)
			{
				scaleX = scaleY = Math.Min(availableWidth / symbol.Width, availableHeight / symbol.Height);
			}
			double drawnWidth = symbol.Width * scaleX;
			double drawnHeight = symbol.Height * scaleY;

			double left = quietZone.Left;
			if (BarcodeAlignment == BarcodeAlignment.Center)
				left += (availableWidth - drawnWidth) / 2;
			else if (BarcodeAlignment == BarcodeAlignment.Right)
				left += availableWidth - drawnWidth;
			bool textAbove = CodeAlignment <= Alignment.AboveJustify;
			double top = quietZone.Top + (textAbove ? textHeight : 0);

			var bars = new SolidColorBrush(BarColor);
			drawingContext.PushTransform(new MatrixTransform(scaleX, 0, 0, scaleY, left, top));
			drawingContext.DrawGeometry(bars, null, BuildGeometry(symbol));
			drawingContext.Pop();
			DrawBearerBars(drawingContext, bars, new Rect(left, top, drawnWidth, drawnHeight));

			if (text != null)
			{
				double textTop = textAbove ? 0 : top + drawnHeight + quietZone.Bottom;
				DrawHumanReadableText(drawingContext, text, left, drawnWidth, textTop);
			}
		}

		/// <summary>Size without stretching: quiet zones around the symbol, the text above or below it.</summary>
		private Size NaturalSize(Symbol encoded)
		{
			FormattedText text = CreateText(encoded);
			if (encoded.Matrix == null)
				return text == null ? new Size(0, 0) : new Size(text.WidthIncludingTrailingWhitespace, text.Height);
			Thickness quietZone = QuietZoneInDips();
			double width = Math.Max(encoded.Width, text != null ? text.WidthIncludingTrailingWhitespace : 0);
			return new Size(quietZone.Left + width + quietZone.Right,
				(text != null ? text.Height : 0) + quietZone.Top + encoded.Height + quietZone.Bottom);
		}

		private Thickness QuietZoneInDips()
		{
			Thickness q = QuietZone;
			return new Thickness(Math.Max(0, q.Left * Dpi), Math.Max(0, q.Top * Dpi), Math.Max(0, q.Right * Dpi), Math.Max(0, q.Bottom * Dpi));
		}

		/// <summary>The encoding failure or unsupported-symbology notice, else the human-readable text if shown.</summary>
		private FormattedText CreateText(Symbol encoded)
		{
			string content = encoded.Message;
			if (content == null && DisplayCode)
				content = HumanReadableText ?? encoded.Text;
			if (string.IsNullOrEmpty(content) || FontSize <= 0)
				return null;
			var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
			var text = new FormattedText(content, CultureInfo.CurrentCulture, FlowDirection, typeface, FontSize,
				Foreground ?? Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
			if (encoded.Message != null && RenderSize.Width > 0)
				text.MaxTextWidth = RenderSize.Width;
			return text;
		}

		private void DrawHumanReadableText(DrawingContext drawingContext, FormattedText text, double left, double width, double top)
		{
			Alignment alignment = CodeAlignment;
			if (alignment == Alignment.AboveJustify || alignment == Alignment.BelowJustify)
			{
				string content = text.Text;
				if (content.Length > 1)
				{
					var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
					double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
					var glyphs = content.Select(c => new FormattedText(c.ToString(), CultureInfo.CurrentCulture, FlowDirection,
						typeface, FontSize, Foreground ?? Brushes.Black, pixelsPerDip)).ToList();
					double gap = (width - glyphs.Sum(g => g.WidthIncludingTrailingWhitespace)) / (glyphs.Count - 1);
					double x = left;
					foreach (FormattedText glyph in glyphs)
					{
						drawingContext.DrawText(glyph, new Point(x, top));
						x += glyph.WidthIncludingTrailingWhitespace + gap;
					}
					return;
				}
			}
			double textLeft = left + (width - text.WidthIncludingTrailingWhitespace) / 2;
			if (alignment == Alignment.AboveLeft || alignment == Alignment.BelowLeft)
				textLeft = left;
			else if (alignment == Alignment.AboveRight || alignment == Alignment.BelowRight)
				textLeft = left + width - text.WidthIncludingTrailingWhitespace;
			drawingContext.DrawText(text, new Point(textLeft, top));
		}

		private void DrawBearerBars(DrawingContext drawingContext, Brush brush, Rect symbolBounds)
		{
			if (BearerBarStyle == BearerBarStyle.None || BearerBarWidth <= 0)
				return;
			double w = BearerBarWidth * Dpi;
			drawingContext.DrawRectangle(brush, null, new Rect(symbolBounds.Left - w, symbolBounds.Top - w, symbolBounds.Width + 2 * w, w));
			drawingContext.DrawRectangle(brush, null, new Rect(symbolBounds.Left - w, symbolBounds.Bottom, symbolBounds.Width + 2 * w, w));
			if (BearerBarStyle == BearerBarStyle.Frame)
			{
				drawingContext.DrawRectangle(brush, null, new Rect(symbolBounds.Left - w, symbolBounds.Top, w, symbolBounds.Height));
				drawingContext.DrawRectangle(brush, null, new Rect(symbolBounds.Right, symbolBounds.Top, w, symbolBounds.Height));
			}
		}

		/// <summary>One rectangle per run of dark modules; linear symbols use row 0 at full bar height.</summary>
		private Geometry BuildGeometry(Symbol encoded)
		{
			var geometry = new StreamGeometry();
			using (StreamGeometryContext context = geometry.Open())
			{
				BitMatrix matrix = encoded.Matrix;
				int rows = encoded.IsLinear ? 1 : matrix.Height;
				double adjust = encoded.IsLinear ? BarWidthAdjustment * Dpi : 0;
				for (int y = 0; y < rows; y++)
				{
					int x = 0;
					while (x < matrix.Width)
					{
						if (!matrix[x, y])
						{
							x++;
							continue;
						}
						int start = x;
						while (x < matrix.Width && matrix[x, y])
							x++;
						double barLeft = start * encoded.ModuleWidth - adjust / 2;
						double barWidth = Math.Max(0, (x - start) * encoded.ModuleWidth + adjust);
						double barTop = encoded.IsLinear ? 0 : y * encoded.ModuleHeight;
						double barHeight = encoded.IsLinear ? encoded.Height : encoded.ModuleHeight;
						context.BeginFigure(new Point(barLeft, barTop), true, true);
						context.PolyLineTo(new[]
						{
							new Point(barLeft + barWidth, barTop),
							new Point(barLeft + barWidth, barTop + barHeight),
							new Point(barLeft, barTop + barHeight)
						}, false, false);
					}
				}
			}
			geometry.Freeze();
			return geometry;
		}

		/// <summary>True when Code encodes in the current Symbology.</summary>
		public bool IsCodeValid
		{
			get { return Encode().Matrix != null; }
		}

		/// <summary>Encodes Code for the current Symbology; the result holds the matrix or a message.</summary>
		private Symbol Encode()
		{
			var result = new Symbol();
			string code = Code ?? string.Empty;
			if (code.Length == 0)
				return result;

			var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } };
			BarcodeFormat format;
			string contents = code;
			string text = code;
			bool linear = true;
			double moduleWidth = BarWidth * Dpi;
			double moduleHeight = moduleWidth;
			Symbology symbology = Symbology;
			switch (symbology)
			{
				case Symbology.Codabar:
					format = BarcodeFormat.CODABAR;
					contents = CodabarStartChar + code + CodabarStopChar;
					if (DisplayStartStopChar)
						text = contents;
					break;
				case Symbology.Code128:
				case Symbology.Code128A:
					format = BarcodeFormat.CODE_128;
					Code128 charSet = symbology == Symbology.Code128A ? Code128.A : Code128CharSet;
					if (charSet != Code128.Auto)
						hints[EncodeHintType.FORCE_CODE_SET] = charSet.ToString();
					break;
				case Symbology.GS1_128:
					format = BarcodeFormat.CODE_128;
					hints[EncodeHintType.GS1_FORMAT] = true;
					contents = Gs1Contents(code);
					break;
				case Symbology.Code39:
				case Symbology.Code39Extended:
					format = BarcodeFormat.CODE_39;
					if (AddChecksum && code.All(c => Code39Chars.IndexOf(c) >= 0))
					{
						contents = code + Code39Chars[code.Sum(c => Code39Chars.IndexOf(c)) % 43];
						if (DisplayChecksum)
							text = contents;
					}
					if (DisplayStartStopChar)
						text = "*" + text + "*";
					break;
				case Symbology.Code93:
				case Symbology.Code93Extended:
					format = BarcodeFormat.CODE_93;
					if (DisplayStartStopChar)
						text = "*" + text + "*";
					break;
				case Symbology.EAN13:
					format = BarcodeFormat.EAN_13;
					text = WithCheckDigit(code, 12);
					break;
				case Symbology.EAN8:
				case Symbology.JAN8:
					format = BarcodeFormat.EAN_8;
					text = WithCheckDigit(code, 7);
					break;
				case Symbology.UPCA:
					format = BarcodeFormat.UPC_A;
					text = WithCheckDigit(code, 11);
					break;
				case Symbology.UPCE:
					format = BarcodeFormat.UPC_E;
					break;
				case Symbology.ITF14:
					format = BarcodeFormat.ITF;
					contents = text = WithCheckDigit(code, 13);
					break;
				case Symbology.Interleaved2of5:
					format = BarcodeFormat.ITF;
					contents = AddChecksum && IsDigits(code) ? code + Modulo10(code) : code;
					if (contents.Length % 2 == 1)
						contents = "0" + contents;
					text = AddChecksum && !DisplayChecksum ? contents.Substring(0, contents.Length - 1) : contents;
					break;
				case Symbology.PDF417:
				case Symbology.PDF417Truncated:
					format = BarcodeFormat.PDF_417;
					linear = false;
					hints[EncodeHintType.PDF417_COMPACT] = symbology == Symbology.PDF417Truncated || Pdf417Truncated;
					hints[EncodeHintType.ERROR_CORRECTION] = (int)Pdf417ErrorCorrectionLevel;
					hints[EncodeHintType.PDF417_COMPACTION] = (ZXing.PDF417.Internal.Compaction)(int)Pdf417CompactionType;
					if (Pdf417Columns > 0 || Pdf417Rows > 0)
					{
						hints[EncodeHintType.PDF417_DIMENSIONS] = new ZXing.PDF417.Internal.Dimensions(
							Pdf417Columns > 0 ? Pdf417Columns : 1, Pdf417Columns > 0 ? Pdf417Columns : 30,
							Pdf417Rows > 0 ? Pdf417Rows : 3, Pdf417Rows > 0 ? Pdf417Rows : 90);
					}
					AddCharacterSet(hints, Pdf417ByteEncodingName);
					break;
				case Symbology.QRCode:
					format = BarcodeFormat.QR_CODE;
					linear = false;
					moduleWidth = moduleHeight = QRCodeModuleSize * Dpi;
					hints[EncodeHintType.ERROR_CORRECTION] = QrErrorCorrection(QRCodeErrorCorrectionLevel);
					if (QRCodeVersion != QRCodeVersion.Auto)
						hints[EncodeHintType.QR_VERSION] = (int)QRCodeVersion;
					AddCharacterSet(hints, QRCodeByteEncodingName);
					break;
				case Symbology.DataMatrix:
					format = BarcodeFormat.DATA_MATRIX;
					linear = false;
					moduleWidth = moduleHeight = DataMatrixModuleSize * Dpi;
					if (DataMatrixEncoding != DataMatrixEncoding.Auto)
						hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = (int)DataMatrixEncoding - 1;
					hints[EncodeHintType.DATA_MATRIX_SHAPE] = (ZXing.Datamatrix.Encoder.SymbolShapeHint)(int)DataMatrixFormat;
					AddCharacterSet(hints, DataMatrixByteEncodingName);
					break;
				default:
					result.Message = "Symbology " + symbology + " is not drawn: this barcode stand-in draws only the symbologies ZXing.Net encodes.";
					return result;
			}

			try
			{
				result.Matrix = new MultiFormatWriter().encode(contents, format, 0, 0, hints);
			}
			catch (Exception ex)
			{
				result.Message = "Cannot encode '" + code + "' as " + symbology + ": " + ex.Message;
				return result;
			}
			result.IsLinear = linear;
			result.ModuleWidth = moduleWidth;
			result.ModuleHeight = moduleHeight;
			result.Width = result.Matrix.Width * moduleWidth;
			result.Height = linear ? BarHeight * Dpi : result.Matrix.Height * moduleHeight;
			result.Text = text;
			return result;
		}

		/// <summary>"(01)123(10)AB" becomes "01123" FNC1 "10AB"; data without parentheses is used as it is.</summary>
		private static string Gs1Contents(string code)
		{
			if (!code.StartsWith("("))
				return code;
			var contents = new StringBuilder();
			foreach (string part in code.Split(new[] { '(' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (contents.Length > 0)
					contents.Append(Fnc1);
				contents.Append(part.Replace(")", string.Empty));
			}
			return contents.ToString();
		}

		private static void AddCharacterSet(Dictionary<EncodeHintType, object> hints, string encodingName)
		{
			if (!string.IsNullOrEmpty(encodingName))
				hints[EncodeHintType.CHARACTER_SET] = encodingName;
		}

		private static ZXing.QrCode.Internal.ErrorCorrectionLevel QrErrorCorrection(QRCodeErrorCorrectionLevel level)
		{
			switch (level)
			{
				case QRCodeErrorCorrectionLevel.L: return ZXing.QrCode.Internal.ErrorCorrectionLevel.L;
				case QRCodeErrorCorrectionLevel.Q: return ZXing.QrCode.Internal.ErrorCorrectionLevel.Q;
				case QRCodeErrorCorrectionLevel.H: return ZXing.QrCode.Internal.ErrorCorrectionLevel.H;
				default: return ZXing.QrCode.Internal.ErrorCorrectionLevel.M;
			}
		}

		private static bool IsDigits(string code)
		{
			return code.Length > 0 && code.All(c => c >= '0' && c <= '9');
		}

		/// <summary>Appends the GS1 modulo-10 check digit when the code has exactly dataLength digits.</summary>
		private static string WithCheckDigit(string code, int dataLength)
		{
			return code.Length == dataLength && IsDigits(code) ? code + Modulo10(code) : code;
		}

		/// <summary>GS1 modulo 10: digits weighted 3,1,3,... from the right.</summary>
		private static char Modulo10(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
				sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
			return (char)('0' + (10 - sum % 10) % 10);
		}

		/// <summary>An encoded symbol (Matrix, sizes in DIPs, text to show) or a message why there is none.</summary>
		private sealed class Symbol
		{
			public BitMatrix Matrix;
			public bool IsLinear;
			public double ModuleWidth;
			public double ModuleHeight;
			public double Width;
			public double Height;
			public string Text;
			public string Message;
		}
	}
}
