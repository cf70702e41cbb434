using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using LandeVio.UI.Core.Extensions;
namespace LandeVio.UI.Elements.Designer.Properties
{
    /// <summary>
    ///     The barcode element original properties 
    /// </summary>
    public class BarcodeConstantProperties : RectangleProperties
    {
        /// <summary>
        ///     Gets or sets the stretch.
        /// </summary>
        public int Stretch { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [conform to standard].
        /// </summary>
        public bool ConformToStandard { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [anti alias].
        /// </summary>
        public bool AntiAlias { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [extended].
        /// </summary>
        public bool Extended { get; set; }

        /// <summary>
        ///     Gets or sets the name of the aztec code byte encoding.
        /// </summary>
        public string AztecCodeByteEncodingName { get; set; }

        /// <summary>
        ///     Gets or sets the aztec code error correction.
        /// </summary>
        public int AztecCodeErrorCorrection { get; set; }

        /// <summary>
        ///     Gets or sets the aztec code format.
        /// </summary>
        public int AztecCodeFormat { get; set; }

        /// <summary>
        ///     Gets or sets the size of the aztec code module.
        /// </summary>
        public double AztecCodeModuleSize { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [aztec code process tilde].
        /// </summary>
        public bool AztecCodeProcessTilde { get; set; }

        /// <summary>
        ///     Gets or sets the aztec code rune.
        /// </summary>
        public int AztecCodeRune { get; set; }

        /// <summary>
        ///     Gets or sets the barcode alignment.
        /// </summary>
        public int BarcodeAlignment { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to add checksum.
        /// </summary>
        public bool AddChecksum { get; set; }

        /// <summary>
        ///     Gets or sets the background.
        /// </summary>
        public Brush Background { get; set; }
        
        /// <summary>
        ///     Gets or sets the color of the bar.
        /// </summary>
        public Color BarColor { get; set; }

        /// <summary>
        ///     Gets or sets the height of the bar.
        /// </summary>
        public double BarHeight { get; set; }

        /// <summary>
        ///     Gets or sets width of the bar.
        /// </summary>
        public double BarWidth { get; set; }

        /// <summary>
        ///     Gets or sets the bar ratio.
        /// </summary>
        public double BarRatio { get; set; }

        /// <summary>
        ///     Gets or sets the space correction.
        /// </summary>
        public int SpaceCorrection { get; set; }

        /// <summary>
        ///     Gets or sets the code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [display light margin indicator].
        /// </summary>
        public bool DisplayLightMarginIndicator { get; set; }

        /// <summary>
        ///     Gets or sets the bearer bar style.
        /// </summary>
        public int BearerBarStyle { get; set; }

        /// <summary>
        ///     Gets or sets the width of the bearer bar.
        /// </summary>
        public double BearerBarWidth { get; set; }

        /// <summary>
        ///     Gets or sets the codabar start char.
        /// </summary>
        public int CodabarStartChar { get; set; }

        /// <summary>
        ///     Gets or sets the codabar stop char.
        /// </summary>
        public int CodabarStopChar { get; set; }

        /// <summary>
        ///     Gets or sets the code128 char set.
        /// </summary>
        public int Code128CharSet { get; set; }

        /// <summary>
        ///     Gets or sets the code16k mode.
        /// </summary>
        public int Code16kMode { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [use guard bars].
        /// </summary>
        public bool UseGuardBars { get; set; }

        /// <summary>
        ///     Gets or sets the height of the guard bar.
        /// </summary>
        public double GuardBarHeight { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix encoding.
        /// </summary>
        public int DataMatrixEncoding { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix format.
        /// </summary>
        public int DataMatrixFormat { get; set; }

        /// <summary>
        ///     Gets or sets the name of the data matrix byte encoding.
        /// </summary>
        public string DataMatrixByteEncoding { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [data matrix process tilde].
        /// </summary>
        public bool DataMatrixProcessTilde { get; set; }

        /// <summary>
        ///     Gets or sets the size of the data matrix module.
        /// </summary>
        public double DataMatrixModuleSize { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix symbol count.
        /// </summary>
        public int DataMatrixSymbolCount { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix symbol index.
        /// </summary>
        public int DataMatrixSymbolIndex { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [data matrix is uid].
        /// </summary>
        public bool DataMatrixIsUid { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix UID code01.
        /// </summary>
        public string DataMatrixUidCode01 { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix UID code02.
        /// </summary>
        public string DataMatrixUidCode02 { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix UID code03.
        /// </summary>
        public string DataMatrixUidCode03 { get; set; }

        /// <summary>
        ///     Gets or sets the data matrix UID code04.
        /// </summary>
        public string DataMatrixUidCode04 { get; set; }

        /// <summary>
        ///     Gets or sets the ISBT128 data structure.
        /// </summary>
        public int Isbt128DataStructure { get; set; }

        /// <summary>
        ///     Gets or sets the maxi code mode.
        /// </summary>
        public int MaxiCodeMode { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [maxi code process tilde].
        /// </summary>
        public bool MaxiCodeProcessTilde { get; set; }

        /// <summary>
        ///     Gets or sets the maxi code symbol count.
        /// </summary>
        public int MaxiCodeSymbolCount { get; set; }

        /// <summary>
        ///     Gets or sets the index of the maxi code symbol.
        /// </summary>
        public int MaxiCodeSymbolIndex { get; set; }

        /// <summary>
        ///     Gets or sets the height of the MICR char.
        /// </summary>
        public double MICRCharHeight { get; set; }

        /// <summary>
        ///     Gets or sets the MICR char spacing.
        /// </summary>
        public string MICRCharSpacing { get; set; }

        /// <summary>
        ///     Gets or sets the MICR char widths.
        /// </summary>
        public string MICRCharWidths { get; set; }

        /// <summary>
        ///     Gets or sets the micro qr code version.
        /// </summary>
        public int MicroQrCodeVersion { get; set; }

        /// <summary>
        ///     Gets or sets the MSI checksum.
        /// </summary>
        public int MsiChecksum { get; set; }

        /// <summary>
        ///     Gets or sets the micro PDF417 version.
        /// </summary>
        public int MicroPdf417Version { get; set; }

        /// <summary>
        ///     Gets or sets the PDF417 aspect ratio.
        /// </summary>
        public double Pdf417AspectRatio { get; set; }

        /// <summary>
        ///     Gets or sets the name of the PDF417 byte encoding.
        /// </summary>
        public string Pdf417ByteEncodingName { get; set; }

        /// <summary>
        ///     Gets or sets the PDF417 max columns.
        /// </summary>
        public int Pdf417MaxColumns { get; set; }

        /// <summary>
        ///     Gets or sets the PDF417 max rows.
        /// </summary>
        public int Pdf417MaxRows { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [PDF417 truncated].
        /// </summary>
        public bool Pdf417Truncated { get; set; }

        /// <summary>
        ///     Gets or sets the PDF417 error correction.
        /// </summary>
        public int Pdf417ErrorCorrection { get; set; }

        /// <summary>
        ///     Gets or sets the PDF417 compression.
        /// </summary>
        public int Pdf417Compression { get; set; }

        /// <summary>
        ///     Gets or sets the pharmacode bars spacing.
        /// </summary>
        public double PharmacodeBarsSpacing { get; set; }

        /// <summary>
        ///     Gets or sets the pharmacode width of the thick bar.
        /// </summary>
        public double PharmacodeThickBarWidth { get; set; }

        /// <summary>
        ///     Gets or sets the width of the pharmacode thin bar.
        /// </summary>
        public double PharmacodeThinBarWidth { get; set; }

        /// <summary>
        ///     Gets or sets the height of the planet short bar.
        /// </summary>
        public double PlanetHeightShortBar { get; set; }

        /// <summary>
        ///     Gets or sets the height of the planet tall bar.
        /// </summary>
        public double PlanetHeightTallBar { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [postal4 state add start stop char].
        /// </summary>
        public bool Postal4StateAddStartStopChar { get; set; }

        /// <summary>
        ///     Gets or sets the POSTAL4_state bars spacing.
        /// </summary>
        public double Postal4StateBarsSpacing { get; set; }

        /// <summary>
        ///     Gets or sets the height of the POSTAL4_state tracker bar.
        /// </summary>
        public double Postal4StateTrackerBarHeight { get; set; }

        /// <summary>
        ///     Gets or sets the width of the POSTAL4_state tracker bar.
        /// </summary>
        public double Postal4StateTrackerBarWidth { get; set; }

        /// <summary>
        ///     Gets or sets the height of the POSTNET short bar.
        /// </summary>
        public double PostnetHeightShortBar { get; set; }

        /// <summary>
        ///     Gets or sets the height of the POSTNET tall bar.
        /// </summary>
        public double PostnetHeightTallBar { get; set; }

        /// <summary>
        ///     Gets or sets the name of the QR code byte encoding.
        /// </summary>
        public string QRCodeByteEncodingName { get; set; }

        /// <summary>
        ///     Gets or sets the QR code encoding.
        /// </summary>
        public int QRCodeEncoding { get; set; }

        /// <summary>
        ///     Gets or sets the QR code error correction level.
        /// </summary>
        public int QRCodeErrorCorrectionLevel { get; set; }

        /// <summary>
        ///     Gets or sets the size of the QR code module.
        /// </summary>
        public double QRCodeModuleSize { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [QR code process tilde].
        /// </summary>
        public bool QRCodeProcessTilde { get; set; }

        /// <summary>
        ///     Gets or sets the QR code version.
        /// </summary>
        public int QRCodeVersion { get; set; }

        /// <summary>
        ///     Gets or sets the segments per row.
        /// </summary>
        public int SegmentsPerRow { get; set; }

        /// <summary>
        ///     Gets or sets the telepen encoding.
        /// </summary>
        public int TelepenEncoding { get; set; }

        /// <summary>
        ///     Gets or sets the usps FIM pattern.
        /// </summary>
        public int UspsFimPattern { get; set; }

        /// <summary>
        ///     Gets or sets the usps horizontal bars count.
        /// </summary>
        public int UspsHorizontalBarsCount { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [display checksum].
        /// </summary>
        public bool DisplayChecksum { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [display human readable].
        /// </summary>
        public bool DisplayHumanReadable { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [display start stop char].
        /// </summary>
        public bool DisplayStartStopChar { get; set; }

        /// <summary>
        ///     Gets or sets the font family.
        /// </summary>
        public FontFamily FontFamily { get; set; }

        /// <summary>
        ///     Gets or sets the size of the font.
        /// </summary>
        public double FontSize { get; set; }

        /// <summary>
        /// 		Gets or sets the scaled size of the font.
        /// 	</summary>
        public double ScaledFontSize { get; set; }

        /// <summary>
        ///     Gets or sets the font style.
        /// </summary>
        public FontStyle FontStyle { get; set; }

        /// <summary>
        ///     Gets or sets the font weight.
        /// </summary>
        public FontWeight FontWeight { get; set; }

        /// <summary>
        ///     Gets or sets the human readable alignment.
        /// </summary>
        public int HumanReadableAlignment { get; set; }

        /// <summary>
        ///     Gets or sets the color of the human readable.
        /// </summary>
        public Brush HumanReadableColor { get; set; }

        /// <summary>
        ///     Gets or sets the human readable offset.
        /// </summary>
        public double HumanReadableOffset { get; set; }

        /// <summary>
        ///     Gets or sets the symbology.
        /// </summary>
        public Symbology Symbology { get; set; }

        /// <summary>
        ///     Gets or sets the quiet zone's left component.
        /// </summary>
        public double QuietZoneLeft { get; set; }

        /// <summary>
        ///     Gets or sets the quiet zone's top component.
        /// </summary>
        public double QuietZoneTop { get; set; }

        /// <summary>
        ///     Gets or sets the quiet zone's right component.
        /// </summary>
        public double QuietZoneRight { get; set; }

        /// <summary>
        ///     Gets or sets the quiet zone's bottom component.
        /// </summary>
        public double QuietZoneBottom { get; set; }

        /// <summary>
        ///     Encodes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            writer.Write(AddChecksum);
            writer.Write(AntiAlias);
            // A string property that is null makes BinaryWriter.Write throw, so every string
            // written below must be non-null before encoding.
            writer.Write(AztecCodeByteEncodingName);
            writer.Write(AztecCodeErrorCorrection);
            writer.Write(AztecCodeFormat);
            writer.Write(AztecCodeModuleSize);
            writer.Write(AztecCodeProcessTilde);
            writer.Write(AztecCodeRune);
            // A flag is written before the optional colour so a null background round-trips;
            // Decode mirrors this.
            if (Background != null)
            {
                writer.Write(true);
                writer.Write(((SolidColorBrush) Background).Color.ToString());
            }
            else
            {
                writer.Write(false);
            }
            writer.Write(BarcodeAlignment);
            // Color.ToString gives a hex form that HexToColor parses back in Decode.
            writer.Write(BarColor.ToString());
            writer.Write(BarHeight);
            writer.Write(BarRatio);
            writer.Write(BarWidth);
            writer.Write(BearerBarStyle);
            writer.Write(BearerBarWidth);
            writer.Write(CodabarStartChar);
            writer.Write(CodabarStopChar);
            writer.Write(Code);
            writer.Write(Code128CharSet);
            writer.Write(Code16kMode);
            writer.Write(DataMatrixByteEncoding);
            writer.Write(DataMatrixEncoding);
            writer.Write(DataMatrixFormat);
            writer.Write(DataMatrixIsUid);
            writer.Write(DataMatrixModuleSize);
            writer.Write(DataMatrixProcessTilde);
            writer.Write(DataMatrixSymbolCount);
            writer.Write(DataMatrixSymbolIndex);
            writer.Write(DataMatrixUidCode01);
            writer.Write(DataMatrixUidCode02);
            writer.Write(DataMatrixUidCode03);
            writer.Write(DataMatrixUidCode04);
            writer.Write(DisplayChecksum);
            writer.Write(DisplayHumanReadable);
            writer.Write(DisplayLightMarginIndicator);
            writer.Write(DisplayStartStopChar);
            writer.Write(Extended);
            // FontFamily must be non-null; its string form is what the FontFamily constructor
            // receives in Decode.
            writer.Write(FontFamily.ToString());
            writer.Write(FontSize);
            // Only Italic is told apart on Decode; any other style name comes back as Normal.
            writer.Write(FontStyle.ToString());
            // Stored as the OpenType weight number, for example 400 for Normal and 700 for Bold,
            // and restored with FromOpenTypeWeight.
            writer.Write(FontWeight.ToOpenTypeWeight());
            writer.Write(GuardBarHeight);
            writer.Write(HumanReadableAlignment);
            if (HumanReadableColor != null)
            {
                writer.Write(true);
                writer.Write(((SolidColorBrush) HumanReadableColor).Color.ToString());
            }
            else
            {
                writer.Write(false);
            }
            writer.Write(HumanReadableOffset);
            writer.Write(Isbt128DataStructure);
            writer.Write(MaxiCodeMode);
            writer.Write(MaxiCodeProcessTilde);
            writer.Write(MaxiCodeSymbolCount);
            writer.Write(MaxiCodeSymbolIndex);
            writer.Write(MICRCharHeight);
            writer.Write(MICRCharSpacing);
            writer.Write(MICRCharWidths);
            writer.Write(MicroPdf417Version);
            writer.Write(MicroQrCodeVersion);
            writer.Write(MsiChecksum);
            writer.Write(Pdf417AspectRatio);
            writer.Write(Pdf417ByteEncodingName);
            writer.Write(Pdf417Compression);
            writer.Write(Pdf417ErrorCorrection);
            writer.Write(Pdf417MaxColumns);
            writer.Write(Pdf417MaxRows);
            writer.Write(Pdf417Truncated);
            writer.Write(PharmacodeBarsSpacing);
            writer.Write(PharmacodeThickBarWidth);
            writer.Write(PharmacodeThinBarWidth);
            writer.Write(PlanetHeightShortBar);
            writer.Write(PlanetHeightTallBar);
            writer.Write(Postal4StateAddStartStopChar);
            writer.Write(Postal4StateBarsSpacing);
            writer.Write(Postal4StateTrackerBarHeight);
            writer.Write(Postal4StateTrackerBarWidth);
            writer.Write(PostnetHeightShortBar);
            writer.Write(PostnetHeightTallBar);
            writer.Write(QRCodeByteEncodingName);
            writer.Write(QRCodeEncoding);
            writer.Write(QRCodeErrorCorrectionLevel);
            writer.Write(QRCodeModuleSize);
            writer.Write(QRCodeProcessTilde);
            writer.Write(QRCodeVersion);
            writer.Write(QuietZoneBottom);
            writer.Write(QuietZoneLeft);
            writer.Write(QuietZoneRight);
            writer.Write(QuietZoneTop);
            writer.Write(SegmentsPerRow);
            writer.Write(SpaceCorrection);
            writer.Write(Stretch);
            // Stored as its integer value, so reordering or renumbering the Symbology members
            // changes what existing files decode to.
            writer.Write((int) Symbology);
            writer.Write(TelepenEncoding);
            writer.Write(UseGuardBars);
            writer.Write(UspsFimPattern);
            writer.Write(UspsHorizontalBarsCount);
        }

        /// <summary>
        ///     Decodes the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="properties">The properties.</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            BarcodeConstantProperties prop = properties as BarcodeConstantProperties;
            // Returns only after the base fields have been read, so the stream is positioned at
            // the barcode fields; without a target of this type they are not read at all.
            if(prop == null) return;
            prop.AddChecksum = reader.ReadBoolean();
            prop.AntiAlias = reader.ReadBoolean();
            prop.AztecCodeByteEncodingName = reader.ReadString();
            prop.AztecCodeErrorCorrection = reader.ReadInt32();
            prop.AztecCodeFormat = reader.ReadInt32();
            prop.AztecCodeModuleSize = reader.ReadDouble();
            prop.AztecCodeProcessTilde = reader.ReadBoolean();
            prop.AztecCodeRune = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                // When the flag is false Background keeps its existing value instead of becoming
                // null.
                prop.Background = new SolidColorBrush(reader.ReadString().HexToColor());
            }
            prop.BarcodeAlignment = reader.ReadInt32();
            prop.BarColor = reader.ReadString().HexToColor();
            prop.BarHeight = reader.ReadDouble();
            prop.BarRatio = reader.ReadDouble();
            prop.BarWidth = reader.ReadDouble();
            prop.BearerBarStyle = reader.ReadInt32();
            prop.BearerBarWidth = reader.ReadDouble();
            prop.CodabarStartChar = reader.ReadInt32();
            prop.CodabarStopChar = reader.ReadInt32();
            prop.Code = reader.ReadString();
            prop.Code128CharSet = reader.ReadInt32();
            prop.Code16kMode = reader.ReadInt32();
            prop.DataMatrixByteEncoding = reader.ReadString();
            prop.DataMatrixEncoding = reader.ReadInt32();
            prop.DataMatrixFormat = reader.ReadInt32();
            prop.DataMatrixIsUid = reader.ReadBoolean();
            prop.DataMatrixModuleSize = reader.ReadDouble();
            prop.DataMatrixProcessTilde = reader.ReadBoolean();
            prop.DataMatrixSymbolCount = reader.ReadInt32();
            prop.DataMatrixSymbolIndex = reader.ReadInt32();
            prop.DataMatrixUidCode01 = reader.ReadString();
            prop.DataMatrixUidCode02 = reader.ReadString();
            prop.DataMatrixUidCode03 = reader.ReadString();
            prop.DataMatrixUidCode04 = reader.ReadString();
            prop.DisplayChecksum = reader.ReadBoolean();
            prop.DisplayHumanReadable = reader.ReadBoolean();
            prop.DisplayLightMarginIndicator = reader.ReadBoolean();
            prop.DisplayStartStopChar = reader.ReadBoolean();
            prop.Extended = reader.ReadBoolean();
            prop.FontFamily = new FontFamily(reader.ReadString());
            prop.FontSize = reader.ReadDouble();
            // Defaults to Normal so that any unrecognised style string still yields a valid style.
            FontStyle fontStyle = FontStyles.Normal;
            string fontStyleStr = reader.ReadString();
            if (fontStyleStr == FontStyles.Italic.ToString()) fontStyle = FontStyles.Italic;
            else if (fontStyleStr == FontStyles.Oblique.ToString()) fontStyle = FontStyles.Oblique;
            prop.FontStyle = fontStyle;
            prop.FontWeight = FontWeight.FromOpenTypeWeight(reader.ReadInt32());
            prop.GuardBarHeight = reader.ReadDouble();
            prop.HumanReadableAlignment = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                // When the flag is false HumanReadableColor keeps its existing value.
                prop.HumanReadableColor = new SolidColorBrush(reader.ReadString().HexToColor());
            }
            prop.HumanReadableOffset = reader.ReadDouble();
            prop.Isbt128DataStructure = reader.ReadInt32();
            prop.MaxiCodeMode = reader.ReadInt32();
            prop.MaxiCodeProcessTilde = reader.ReadBoolean();
            prop.MaxiCodeSymbolCount = reader.ReadInt32();
            prop.MaxiCodeSymbolIndex = reader.ReadInt32();
            prop.MICRCharHeight = reader.ReadDouble();
            prop.MICRCharSpacing = reader.ReadString();
            prop.MICRCharWidths = reader.ReadString();
            prop.MicroPdf417Version = reader.ReadInt32();
            prop.MicroQrCodeVersion = reader.ReadInt32();
            prop.MsiChecksum = reader.ReadInt32();
            prop.Pdf417AspectRatio = reader.ReadDouble();
            prop.Pdf417ByteEncodingName = reader.ReadString();
            prop.Pdf417Compression = reader.ReadInt32();
            prop.Pdf417ErrorCorrection = reader.ReadInt32();
            prop.Pdf417MaxColumns = reader.ReadInt32();
            prop.Pdf417MaxRows = reader.ReadInt32();
            prop.Pdf417Truncated = reader.ReadBoolean();
            prop.PharmacodeBarsSpacing = reader.ReadDouble();
            prop.PharmacodeThickBarWidth = reader.ReadDouble();
            prop.PharmacodeThinBarWidth = reader.ReadDouble();
            prop.PlanetHeightShortBar = reader.ReadDouble();
            prop.PlanetHeightTallBar = reader.ReadDouble();
            prop.Postal4StateAddStartStopChar = reader.ReadBoolean();
            prop.Postal4StateBarsSpacing = reader.ReadDouble();
            prop.Postal4StateTrackerBarHeight = reader.ReadDouble();
            prop.Postal4StateTrackerBarWidth = reader.ReadDouble();
            prop.PostnetHeightShortBar = reader.ReadDouble();
            prop.PostnetHeightTallBar = reader.ReadDouble();
            prop.QRCodeByteEncodingName = reader.ReadString();
            prop.QRCodeEncoding = reader.ReadInt32();
            prop.QRCodeErrorCorrectionLevel = reader.ReadInt32();
            prop.QRCodeModuleSize = reader.ReadDouble();
            prop.QRCodeProcessTilde = reader.ReadBoolean();
            prop.QRCodeVersion = reader.ReadInt32();
            prop.QuietZoneBottom = reader.ReadDouble();
            prop.QuietZoneLeft = reader.ReadDouble();
            prop.QuietZoneRight = reader.ReadDouble();
            prop.QuietZoneTop = reader.ReadDouble();
            prop.SegmentsPerRow = reader.ReadInt32();
            prop.SpaceCorrection = reader.ReadInt32();
            prop.Stretch = reader.ReadInt32();
            // No range check is made, so an integer outside the enum is stored as is.
            prop.Symbology = (Symbology) reader.ReadInt32();
            prop.TelepenEncoding = reader.ReadInt32();
            prop.UseGuardBars = reader.ReadBoolean();
            prop.UspsFimPattern = reader.ReadInt32();
            prop.UspsHorizontalBarsCount = reader.ReadInt32();
        }
    }

    /// <summary>
    ///     The data newly added to the barcodes that can contain dates/incremental and table
    /// </summary>
    public class BarcodeDateProperties : BarcodeConstantProperties
    {
        /// <summary>
        ///		Gets or sets the user defined date format.
        /// 	</summary>
        public string UserDateFormat { get; set; }

        /// <summary>
        ///     Gets or sets the day offset.
        /// </summary>
        public int DayOffset { get; set; }

        /// <summary>
        ///     Gets or sets the month offset.
        /// </summary>
        public int MonthOffset { get; set; }

        /// <summary>
        ///     Gets or sets the year offset.
        /// </summary>
        public int YearOffset { get; set; }

        /// <summary>
        /// Appends the date fields after all constant barcode fields; UserDateFormat must be
        /// non-null or Write throws.
        /// </summary>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            writer.Write(UserDateFormat);
            writer.Write(DayOffset);
            writer.Write(MonthOffset);
            writer.Write(YearOffset);
        }

        /// <summary>
        /// Reads the fields in the same order Encode wrote them: format first, then the day, month
        /// and year offsets.
        /// </summary>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            BarcodeDateProperties prop = properties as BarcodeDateProperties;
            if(prop == null) return;
            prop.UserDateFormat = reader.ReadString();
            prop.DayOffset = reader.ReadInt32();
            prop.MonthOffset = reader.ReadInt32();
            prop.YearOffset = reader.ReadInt32();
        }
    }

    /// <summary>
    /// Barcode settings plus a counter; its fields are appended after the constant barcode fields.
    /// </summary>
    public class BarcodeIncrementalProperties : BarcodeConstantProperties
    {
        public int Value { get; set; }
        public bool UseLeadingZeros { get; set; }
        public int NumDigits { get; set; }

        /// <summary>
        /// Writes Value, the leading-zero flag and NumDigits in the order Decode reads them.
        /// </summary>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            writer.Write(Value);
            writer.Write(UseLeadingZeros);
            writer.Write(NumDigits);
        }

        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            BarcodeIncrementalProperties prop = properties as BarcodeIncrementalProperties;
            if(prop == null) return;
            prop.Value = reader.ReadInt32();
            prop.UseLeadingZeros = reader.ReadBoolean();
            prop.NumDigits = reader.ReadInt32();
        }
    }
    /// <summary>
    /// Barcode settings plus table columns and delimiter options, appended after the constant
    /// barcode fields.
    /// </summary>
    internal class BarcodeTableProperties : BarcodeConstantProperties
    {
        public String TableColumn1 { get; set; }
        public String TableColumn2 { get; set; }
        public String TableColumn3 { get; set; }
        public String TableColumn4 { get; set; }
        public String TableColumn5 { get; set; }
        public int Delimiter { get; set; }
        public string UserDelimiter { get; set; }
        public bool ForceDelimiter { get; set; }
        public bool UpperCase { get; set; }

        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            // Columns go through WriteCustomString rather than BinaryWriter.Write, so Decode must
            // use ReadCustomString for the same fields in the same order.
            LandeVio.UI.Core.Extensions.BinaryStreamExtension.WriteCustomString(writer, TableColumn1);
            LandeVio.UI.Core.Extensions.BinaryStreamExtension.WriteCustomString(writer, TableColumn2);
            LandeVio.UI.Core.Extensions.BinaryStreamExtension.WriteCustomString(writer, TableColumn3);
            LandeVio.UI.Core.Extensions.BinaryStreamExtension.WriteCustomString(writer, TableColumn4);
            LandeVio.UI.Core.Extensions.BinaryStreamExtension.WriteCustomString(writer, TableColumn5);
            writer.Write(Delimiter);
            LandeVio.UI.Core.Extensions.BinaryStreamExtension.WriteCustomString(writer, UserDelimiter);
            writer.Write(ForceDelimiter);
            writer.Write(UpperCase);
        }

        /// <summary>
        /// Reads the five columns, the delimiter and its options back in the order Encode wrote
        /// them.
        /// </summary>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            BarcodeTableProperties prop = properties as BarcodeTableProperties;
            if(prop == null) return;
            prop.TableColumn1 = LandeVio.UI.Core.Extensions.BinaryStreamExtension.ReadCustomString(reader);
            prop.TableColumn2 = LandeVio.UI.Core.Extensions.BinaryStreamExtension.ReadCustomString(reader);
            prop.TableColumn3 = LandeVio.UI.Core.Extensions.BinaryStreamExtension.ReadCustomString(reader);
            prop.TableColumn4 = LandeVio.UI.Core.Extensions.BinaryStreamExtension.ReadCustomString(reader);
            prop.TableColumn5 = LandeVio.UI.Core.Extensions.BinaryStreamExtension.ReadCustomString(reader);
            // Delimiter is a plain Int32 between the custom strings, matching the write order in
            // Encode.
            prop.Delimiter = reader.ReadInt32();
            prop.UserDelimiter = LandeVio.UI.Core.Extensions.BinaryStreamExtension.ReadCustomString(reader);
            prop.ForceDelimiter = reader.ReadBoolean();
            prop.UpperCase = reader.ReadBoolean();
        }
    }
}
