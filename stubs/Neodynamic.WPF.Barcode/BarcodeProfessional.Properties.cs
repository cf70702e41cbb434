// Stand-in for the Neodynamic WPF barcode control (Neodynamic.WPF.BarcodeProfessional): the
// properties the LandeVio designer, printing and BarcodeUserControl files set. Sizes are in inches
// (BarWidth, BarHeight, QuietZone, module sizes), as BarcodeUserControl converts them. The settings
// that only symbologies this stand-in cannot draw would use are kept and read back unchanged.
using System.Windows;
using System.Windows.Media;

namespace Neodynamic.WPF
{
	public partial class BarcodeProfessional
	{
		private const FrameworkPropertyMetadataOptions Affects = FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender;

		public static readonly DependencyProperty CodeProperty = DependencyProperty.Register(
			"Code", typeof(string), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(string.Empty, Affects));

		public string Code
		{
			get { return (string)GetValue(CodeProperty); }
			set { SetValue(CodeProperty, value); }
		}

		public static readonly DependencyProperty AddChecksumProperty = DependencyProperty.Register(
			"AddChecksum", typeof(bool), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(false, Affects));

		public bool AddChecksum
		{
			get { return (bool)GetValue(AddChecksumProperty); }
			set { SetValue(AddChecksumProperty, value); }
		}

		public static readonly DependencyProperty DisplayChecksumProperty = DependencyProperty.Register(
			"DisplayChecksum", typeof(bool), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(true, Affects));

		public bool DisplayChecksum
		{
			get { return (bool)GetValue(DisplayChecksumProperty); }
			set { SetValue(DisplayChecksumProperty, value); }
		}

		public static readonly DependencyProperty DisplayStartStopCharProperty = DependencyProperty.Register(
			"DisplayStartStopChar", typeof(bool), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(false, Affects));

		public bool DisplayStartStopChar
		{
			get { return (bool)GetValue(DisplayStartStopCharProperty); }
			set { SetValue(DisplayStartStopCharProperty, value); }
		}

		public static readonly DependencyProperty SymbologyProperty = DependencyProperty.Register(
			"Symbology", typeof(Symbology), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(Symbology.Code39, Affects));

		public Symbology Symbology
		{
			get { return (Symbology)GetValue(SymbologyProperty); }
			set { SetValue(SymbologyProperty, value); }
		}

		public static readonly DependencyProperty QuietZoneProperty = DependencyProperty.Register(
			"QuietZone", typeof(Thickness), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(new Thickness(0.1, 0, 0.1, 0), Affects));

		public Thickness QuietZone
		{
			get { return (Thickness)GetValue(QuietZoneProperty); }
			set { SetValue(QuietZoneProperty, value); }
		}

		public static readonly DependencyProperty BarHeightProperty = DependencyProperty.Register(
			"BarHeight", typeof(double), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(0.5, Affects));

		public double BarHeight
		{
			get { return (double)GetValue(BarHeightProperty); }
			set { SetValue(BarHeightProperty, value); }
		}

		public static readonly DependencyProperty BarWidthProperty = DependencyProperty.Register(
			"BarWidth", typeof(double), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(0.01, Affects));

		public double BarWidth
		{
			get { return (double)GetValue(BarWidthProperty); }
			set { SetValue(BarWidthProperty, value); }
		}

		public static readonly DependencyProperty StretchProperty = DependencyProperty.Register(
			"Stretch", typeof(Stretch), typeof(BarcodeProfessional), new FrameworkPropertyMetadata(Stretch.None, Affects));

		public Stretch Stretch
		{
			get { return (Stretch)GetValue(StretchProperty); }
			set { SetValue(StretchProperty, value); }
		}

		/// <summary>Vendor licence owner; a placeholder that nothing reads.</summary>
		public static string LicenseOwner { get; set; }

		/// <summary>Vendor licence key; a placeholder that nothing checks.</summary>
		public static string LicenseKey { get; set; }

		private bool antiAlias = false;
		public bool AntiAlias
		{
			get { return antiAlias; }
			set { antiAlias = value; RenderOptions.SetEdgeMode(this, value ? EdgeMode.Unspecified : EdgeMode.Aliased); Changed(); }
		}

		private Color barColor = Colors.Black;
		public Color BarColor
		{
			get { return barColor; }
			set { barColor = value; Changed(); }
		}

		private double barWidthAdjustment = 0;
		public double BarWidthAdjustment
		{
			get { return barWidthAdjustment; }
			set { barWidthAdjustment = value; Changed(); }
		}

		private BarcodeAlignment barcodeAlignment = BarcodeAlignment.Center;
		public BarcodeAlignment BarcodeAlignment
		{
			get { return barcodeAlignment; }
			set { barcodeAlignment = value; Changed(); }
		}

		private BearerBarStyle bearerBarStyle = BearerBarStyle.None;
		public BearerBarStyle BearerBarStyle
		{
			get { return bearerBarStyle; }
			set { bearerBarStyle = value; Changed(); }
		}

		private double bearerBarWidth = 0.03;
		public double BearerBarWidth
		{
			get { return bearerBarWidth; }
			set { bearerBarWidth = value; Changed(); }
		}

		private CodabarStartStopChar codabarStartChar = CodabarStartStopChar.A;
		public CodabarStartStopChar CodabarStartChar
		{
			get { return codabarStartChar; }
			set { codabarStartChar = value; Changed(); }
		}

		private CodabarStartStopChar codabarStopChar = CodabarStartStopChar.B;
		public CodabarStartStopChar CodabarStopChar
		{
			get { return codabarStopChar; }
			set { codabarStopChar = value; Changed(); }
		}

		private Code128 code128CharSet = Code128.Auto;
		public Code128 Code128CharSet
		{
			get { return code128CharSet; }
			set { code128CharSet = value; Changed(); }
		}

		private Alignment codeAlignment = Alignment.BelowCenter;
		public Alignment CodeAlignment
		{
			get { return codeAlignment; }
			set { codeAlignment = value; Changed(); }
		}

		private string dataMatrixByteEncodingName = null;
		public string DataMatrixByteEncodingName
		{
			get { return dataMatrixByteEncodingName; }
			set { dataMatrixByteEncodingName = value; Changed(); }
		}

		private DataMatrixEncoding dataMatrixEncoding = DataMatrixEncoding.Auto;
		public DataMatrixEncoding DataMatrixEncoding
		{
			get { return dataMatrixEncoding; }
			set { dataMatrixEncoding = value; Changed(); }
		}

		private DataMatrixFormat dataMatrixFormat = DataMatrixFormat.Auto;
		public DataMatrixFormat DataMatrixFormat
		{
			get { return dataMatrixFormat; }
			set { dataMatrixFormat = value; Changed(); }
		}

		private double dataMatrixModuleSize = 0.02;
		public double DataMatrixModuleSize
		{
			get { return dataMatrixModuleSize; }
			set { dataMatrixModuleSize = value; Changed(); }
		}

		private bool displayCode = true;
		public bool DisplayCode
		{
			get { return displayCode; }
			set { displayCode = value; Changed(); }
		}

		private string humanReadableText = null;
		public string HumanReadableText
		{
			get { return humanReadableText; }
			set { humanReadableText = value; Changed(); }
		}

		private string pdf417ByteEncodingName = null;
		public string Pdf417ByteEncodingName
		{
			get { return pdf417ByteEncodingName; }
			set { pdf417ByteEncodingName = value; Changed(); }
		}

		private int pdf417Columns = 0;
		public int Pdf417Columns
		{
			get { return pdf417Columns; }
			set { pdf417Columns = value; Changed(); }
		}

		private int pdf417Rows = 0;
		public int Pdf417Rows
		{
			get { return pdf417Rows; }
			set { pdf417Rows = value; Changed(); }
		}

		private Pdf417CompactionType pdf417CompactionType = Pdf417CompactionType.Auto;
		public Pdf417CompactionType Pdf417CompactionType
		{
			get { return pdf417CompactionType; }
			set { pdf417CompactionType = value; Changed(); }
		}

		private Pdf417ErrorCorrection pdf417ErrorCorrectionLevel = Pdf417ErrorCorrection.Level2;
		public Pdf417ErrorCorrection Pdf417ErrorCorrectionLevel
		{
			get { return pdf417ErrorCorrectionLevel; }
			set { pdf417ErrorCorrectionLevel = value; Changed(); }
		}

		private bool pdf417Truncated = false;
		public bool Pdf417Truncated
		{
			get { return pdf417Truncated; }
			set { pdf417Truncated = value; Changed(); }
		}

		private string qRCodeByteEncodingName = null;
		public string QRCodeByteEncodingName
		{
			get { return qRCodeByteEncodingName; }
			set { qRCodeByteEncodingName = value; Changed(); }
		}

		private QRCodeErrorCorrectionLevel qRCodeErrorCorrectionLevel = QRCodeErrorCorrectionLevel.M;
		public QRCodeErrorCorrectionLevel QRCodeErrorCorrectionLevel
		{
			get { return qRCodeErrorCorrectionLevel; }
			set { qRCodeErrorCorrectionLevel = value; Changed(); }
		}

		private double qRCodeModuleSize = 0.02;
		public double QRCodeModuleSize
		{
			get { return qRCodeModuleSize; }
			set { qRCodeModuleSize = value; Changed(); }
		}

		private QRCodeVersion qRCodeVersion = QRCodeVersion.Auto;
		public QRCodeVersion QRCodeVersion
		{
			get { return qRCodeVersion; }
			set { qRCodeVersion = value; Changed(); }
		}

		// Settings kept for symbologies this stand-in does not draw (or options it does not apply).
		public string AztecCodeByteEncodingName { get; set; } = null;
		public int AztecCodeErrorCorrection { get; set; } = 23;
		public AztecCodeFormat AztecCodeFormat { get; set; } = AztecCodeFormat.Auto;
		public double AztecCodeModuleSize { get; set; } = 0.02;
		public bool AztecCodeProcessTilde { get; set; } = false;
		public int AztecCodeRune { get; set; } = 0;
		public double BarRatio { get; set; } = 2;
		public Code16k Code16kMode { get; set; } = Code16k.Mode0;
		public bool DataMatrixProcessTilde { get; set; } = false;
		public int DataMatrixSymbolCount { get; set; } = 1;
		public int DataMatrixSymbolIndex { get; set; } = 1;
		public bool DisplayLightMarginIndicator { get; set; } = false;
		public bool Extended { get; set; } = false;
		public bool GuardBar { get; set; } = true;
		public double GuardBarHeight { get; set; } = 0;
		public Isbt128DataStructure Isbt128DataStructure { get; set; } = Isbt128DataStructure.None;
		public double MICRCharHeight { get; set; } = 0.117;
		public string MICRCharSpacing { get; set; } = null;
		public string MICRCharWidths { get; set; } = null;
		public MaxiCodeModes MaxiCodeMode { get; set; } = MaxiCodeModes.Mode4;
		public bool MaxiCodeProcessTilde { get; set; } = false;
		public int MaxiCodeSymbolCount { get; set; } = 1;
		public int MaxiCodeSymbolIndex { get; set; } = 1;
		public MicroPdf417Version MicroPdf417Version { get; set; } = MicroPdf417Version.Auto;
		public MicroQRCodeVersion MicroQRCodeVersion { get; set; } = MicroQRCodeVersion.Auto;
		public MsiChecksum MsiChecksum { get; set; } = MsiChecksum.None;
		public double Pdf417AspectRatio { get; set; } = 0;
		public double PharmacodeBarsSpacing { get; set; } = 0.04;
		public double PharmacodeThickBarWidth { get; set; } = 0.06;
		public double PharmacodeThinBarWidth { get; set; } = 0.02;
		public double PlanetHeightShortBar { get; set; } = 0.08;
		public double PlanetHeightTallBar { get; set; } = 0.125;
		public bool Postal4StateAddStartStopChar { get; set; } = true;
		public double Postal4StateBarsSpacing { get; set; } = 0.03;
		public double Postal4StateTrackerBarHeight { get; set; } = 0.08;
		public double Postal4StateTrackerBarWidth { get; set; } = 0.02;
		public double PostnetHeightShortBar { get; set; } = 0.08;
		public double PostnetHeightTallBar { get; set; } = 0.125;
		public QRCodeEncoding QRCodeEncoding { get; set; } = QRCodeEncoding.Auto;
		public bool QRCodeProcessTilde { get; set; } = false;
		public int SegmentsPerRow { get; set; } = 4;
		public TelepenEncoding TelepenEncoding { get; set; } = TelepenEncoding.Ascii;
		public FIM UspsFimPattern { get; set; } = FIM.FimA;
		public int UspsHorizontalBarsCount { get; set; } = 0;

		private void Changed()
		{
			InvalidateMeasure();
			InvalidateVisual();
		}
	}
}
