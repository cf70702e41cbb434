// Stand-in for the enums of the Neodynamic WPF barcode control (namespace Neodynamic.WPF), written
// from the LandeVio designer files. Designs store these values as Int32, so the numbers given
// here are fixed: never renumber, only append.
namespace Neodynamic.WPF
{
	/// <summary>The barcode symbologies the designer offers (parsed by name, stored by number).</summary>
	public enum Symbology
	{
		AztecRune = 0,
		Codabar = 1,
		CodabarText = 2,
		Code11 = 3,
		Code128 = 4,
		Code128A = 5,
		Code128AExtended = 6,
		Code2of5 = 7,
		Code32 = 8,
		Code39 = 9,
		Code39Extended = 10,
		Code93 = 11,
		Code93Extended = 12,
		DataMatrix = 13,
		EAN13 = 14,
		EAN8 = 15,
		EAN8Supp = 16,
		GS1DataBarOmni = 17,
		GS1DataBarTruncated = 18,
		GS1_128 = 19,
		HIBC = 20,
		ITF14 = 21,
		Industrial2of5 = 22,
		Interleaved2of5 = 23,
		JAN8 = 24,
		KIX = 25,
		MicroPDF417 = 26,
		MicroQRCode = 27,
		PDF417 = 28,
		PDF417Truncated = 29,
		PZN = 30,
		PostNet = 31,
		QRCode = 32,
		RM4SCC = 33,
		SwissPostParcel = 34,
		UPCA = 35,
		UPCA2 = 36,
		UPCA5 = 37,
		UPCA5Alt = 38,
		UPCA5Compact = 39,
		UPCE = 40,
		UPCESupp = 41
	}

	/// <summary>How the symbol uses the space the control gets.</summary>
	public enum Stretch
	{
		None = 0,
		Fill = 1,
		DoDataScaling = 2
	}

	/// <summary>Horizontal position of the symbol inside the control.</summary>
	public enum BarcodeAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
	}

	/// <summary>Position of the human-readable text (same order as LandeVio.UI.Controls.Alignment).</summary>
	public enum Alignment
	{
		AboveCenter = 0,
		AboveLeft = 1,
		AboveRight = 2,
		AboveJustify = 3,
		BelowCenter = 4,
		BelowLeft = 5,
		BelowRight = 6,
		BelowJustify = 7
	}

	/// <summary>Aztec symbol size: automatic or a compact symbol with 1 to 4 layers.</summary>
	public enum AztecCodeFormat
	{
		Auto = 0,
		Compact1 = 1,
		Compact2 = 2,
		Compact3 = 3,
		Compact4 = 4
	}

	public enum BearerBarStyle
	{
		None = 0,
		Frame = 1,
		HorizontalRules = 2
	}

	public enum CodabarStartStopChar
	{
		A = 0,
		B = 1,
		C = 2,
		D = 3
	}

	/// <summary>Code 128 character set: automatic or forced A, B or C.</summary>
	public enum Code128
	{
		Auto = 0,
		A = 1,
		B = 2,
		C = 3
	}

	public enum Code16k
	{
		Mode0 = 0,
		Mode1 = 1,
		Mode2 = 2
	}

	public enum DataMatrixEncoding
	{
		Auto = 0,
		ASCII = 1,
		C40 = 2,
		Text = 3,
		X12 = 4,
		EDIFACT = 5,
		Base256 = 6
	}

	public enum DataMatrixFormat
	{
		Auto = 0,
		Square = 1,
		Rectangle = 2
	}

	/// <summary>USPS facing identification mark patterns.</summary>
	public enum FIM
	{
		FimA = 0,
		FimB = 1,
		FimC = 2,
		FimD = 3
	}

	public enum Isbt128DataStructure
	{
		None = 0
	}

	public enum MaxiCodeModes
	{
		Mode2 = 2,
		Mode3 = 3,
		Mode4 = 4,
		Mode5 = 5,
		Mode6 = 6
	}

	public enum MicroPdf417Version
	{
		Auto = 0
	}

	public enum MicroQRCodeVersion
	{
		Auto = 0,
		M1 = 1,
		M2 = 2,
		M3 = 3,
		M4 = 4
	}

	public enum MsiChecksum
	{
		None = 0,
		OneMod10 = 1,
		TwoMod10 = 2,
		OneMod11AndMod10 = 3
	}

	public enum Pdf417CompactionType
	{
		Auto = 0,
		Text = 1,
		Binary = 2,
		Numeric = 3
	}

	/// <summary>PDF417 error correction level 0 to 8.</summary>
	public enum Pdf417ErrorCorrection
	{
		Level0 = 0,
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
		Level4 = 4,
		Level5 = 5,
		Level6 = 6,
		Level7 = 7,
		Level8 = 8
	}

	public enum QRCodeEncoding
	{
		Auto = 0,
		Numeric = 1,
		Alphanumeric = 2,
		Byte = 3,
		Kanji = 4
	}

	public enum QRCodeErrorCorrectionLevel
	{
		L = 0,
		M = 1,
		Q = 2,
		H = 3
	}

	/// <summary>QR Code version (size): automatic or 1 to 40.</summary>
	public enum QRCodeVersion
	{
		Auto = 0,
		V1 = 1,
		V2 = 2,
		V3 = 3,
		V4 = 4,
		V5 = 5,
		V6 = 6,
		V7 = 7,
		V8 = 8,
		V9 = 9,
		V10 = 10,
		V11 = 11,
		V12 = 12,
		V13 = 13,
		V14 = 14,
		V15 = 15,
		V16 = 16,
		V17 = 17,
		V18 = 18,
		V19 = 19,
		V20 = 20,
		V21 = 21,
		V22 = 22,
		V23 = 23,
		V24 = 24,
		V25 = 25,
		V26 = 26,
		V27 = 27,
		V28 = 28,
		V29 = 29,
		V30 = 30,
		V31 = 31,
		V32 = 32,
		V33 = 33,
		V34 = 34,
		V35 = 35,
		V36 = 36,
		V37 = 37,
		V38 = 38,
		V39 = 39,
		V40 = 40
	}

	public enum TelepenEncoding
	{
		Ascii = 0,
		Numeric = 1
	}
}
