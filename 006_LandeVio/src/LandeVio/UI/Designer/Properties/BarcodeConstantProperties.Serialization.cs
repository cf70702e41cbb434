/*
 * Saves the settings of a fixed-value barcode element to a binary stream, restores them, and
 * builds them from a legacy barcode object. Encode writes the base rectangle data and then every
 * barcode field in one fixed order. Decode reads them back in that same order into the instance it
 * is given, so the two lists must always change together. SetPropertiesFromLegacy picks a
 * symbology from the legacy type codes, using SymbologyFromLegacyType for the legacy symbology
 * number. It then copies text placement, bar sizes, PDF417 options, font, colour and the fixed
 * text.
 */
#region Using directives

using System.IO;
using System.Windows;
using System.Windows.Media;
using Neodynamic.WPF;
using LandeVio.Core.Helpers;
using LandeVio.UI.Controls.Object;
using LandeVio.Import.LegacyObjects;

using ColorExtensions = LandeVio.UI.Extensions.ColorExtensions;
using Stretch = Neodynamic.WPF.Stretch;

#endregion

namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// Constant Barcode properties view model
    /// </summary>
    public partial class BarcodeConstantProperties : RectangleProperties
    {
        #region Methods

        /// <summary>
        /// Writes this instance's settings after the base class data. Booleans, ints and doubles
        /// use BinaryWriter's fixed-size forms and strings are length-prefixed, so each field must
        /// keep its type and position to match Decode. Adding, removing or moving a line makes
        /// Decode read every later value from the wrong bytes. String properties must be non-null,
        /// because BinaryWriter.Write(string) throws on null.
        /// </summary>
        public override void Encode(BinaryWriter writer)
        {
            // The base data comes first because Decode calls base.Decode before it reads any
            // barcode field.
            base.Encode(writer);
            writer.Write(AddChecksum);
            writer.Write(AntiAlias);
            writer.Write(AztecCodeByteEncodingName);
            writer.Write(AztecCodeErrorCorrection);
            // Enums are stored as their int values, so changing the numbers behind these enums
            // would change what stored data means when it is read back.
            writer.Write((int)AztecCodeFormat);
            writer.Write(AztecCodeModuleSize);
            writer.Write(AztecCodeProcessTilde);
            writer.Write(AztecCodeRune);
            // A nullable brush is written as a presence flag, followed by its colour string only
            // when the flag is true, and Decode reads the string only in that case. A non-null
            // Background must be a SolidColorBrush or the cast throws InvalidCastException.
            if (Background != null)
            {
                writer.Write(true);
                // Color.ToString gives the #AARRGGBB form, which Decode turns back into a Color
                // with ColorExtensions.HexToColor.
                writer.Write(((SolidColorBrush)Background).Color.ToString());
            }
            else
            {
                writer.Write(false);
            }
            writer.Write((int)BarcodeAlignment);
            // BarColor has no presence flag: Decode assigns it straight from HexToColor, so a
            // colour string is always expected at this position.
            writer.Write(BarColor.ToString());
            writer.Write(BarHeight);
            writer.Write(BarRatio);
            writer.Write(BarWidth);
            writer.Write((int)BearerBarStyle);
            writer.Write(BearerBarWidth);
            writer.Write((int)CodabarStartChar);
            writer.Write((int)CodabarStopChar);
            // Code is the fixed value the barcode encodes; it is written as a length-prefixed
            // string like the other text fields.
            writer.Write(Code);
            writer.Write((int)Code128CharSet);
            writer.Write((int)Code16kMode);
            writer.Write(DataMatrixByteEncoding);
            writer.Write((int)DataMatrixEncoding);
            writer.Write((int)DataMatrixFormat);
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
            // The font family is stored by its name and FontStyle by its text, and Decode rebuilds
            // both from those strings.
            writer.Write(FontFamily.ToString());
            writer.Write(FontSize);
            writer.Write(FontStyle.ToString());
            // The weight is stored as its OpenType number, for example 700 for Bold, and
            // FontWeight.FromOpenTypeWeight restores it.
            writer.Write(FontWeight.ToOpenTypeWeight());
            writer.Write(GuardBarHeight);
            writer.Write((int)HumanReadableAlignment);
            // Uses the same flag-then-colour layout as Background, so a non-null
            // HumanReadableColor must also be a SolidColorBrush.
            if (HumanReadableColor != null)
            {
                writer.Write(true);
                writer.Write(((SolidColorBrush)HumanReadableColor).Color.ToString());
            }
            else { writer.Write(false); }
            writer.Write(HumanReadableOffset);
            writer.Write((int)Isbt128DataStructure);
            writer.Write((int)MaxiCodeMode);
            writer.Write(MaxiCodeProcessTilde);
            writer.Write(MaxiCodeSymbolCount);
            writer.Write(MaxiCodeSymbolIndex);
            writer.Write(MICRCharHeight);
            writer.Write(MICRCharSpacing);
            writer.Write(MICRCharWidths);
            writer.Write((int)MicroPdf417Version);
            writer.Write((int)MicroQrCodeVersion);
            writer.Write((int)MsiChecksum);
            writer.Write(Pdf417AspectRatio);
            writer.Write(Pdf417ByteEncodingName);
            writer.Write((int)Pdf417Compression);
            writer.Write((int)Pdf417ErrorCorrection);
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
            writer.Write((int)QRCodeEncoding);
            writer.Write((int)QRCodeErrorCorrectionLevel);
            writer.Write(QRCodeModuleSize);
            writer.Write(QRCodeProcessTilde);
            writer.Write((int)QRCodeVersion);
            writer.Write(QuietZoneBottom);
            writer.Write(QuietZoneLeft);
            writer.Write(QuietZoneRight);
            writer.Write(QuietZoneTop);
            writer.Write(SegmentsPerRow);
            writer.Write(SpaceCorrection);
            writer.Write((int)Stretch);
            // The settings of every symbology are stored whichever Symbology is chosen, so
            // switching symbology after a reload keeps the other settings.
            writer.Write((int)Symbology);
            writer.Write((int)TelepenEncoding);
            writer.Write(UseGuardBars);
            writer.Write((int)UspsFimPattern);
            writer.Write(UspsHorizontalBarsCount);
        }



        /// <summary>
        /// Reads the fields in exactly the order Encode writes them, but stores them on the
        /// properties argument rather than on this instance. The base class reads its part of the
        /// stream first. If properties is not a BarcodeConstantProperties, the method returns right
        /// after that and leaves the barcode bytes unread in the stream.
        /// </summary>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            var bp = properties as BarcodeConstantProperties;
            if (bp == null) { return; }

            bp.AddChecksum = reader.ReadBoolean();
            bp.AntiAlias = reader.ReadBoolean();
            bp.AztecCodeByteEncodingName = reader.ReadString();
            bp.AztecCodeErrorCorrection = reader.ReadInt32();
            bp.AztecCodeFormat = (AztecCodeFormat)reader.ReadInt32();
            bp.AztecCodeModuleSize = reader.ReadDouble();
            bp.AztecCodeProcessTilde = reader.ReadBoolean();
            bp.AztecCodeRune = reader.ReadInt32();
            // When the flag is false, nothing more is read and bp.Background keeps the value it
            // already had; it is not set to null here.
            if (reader.ReadBoolean())
            {
                bp.Background = new SolidColorBrush(ColorExtensions.HexToColor(reader.ReadString()));
            }
            bp.BarcodeAlignment = (BarcodeAlignment)reader.ReadInt32();
            bp.BarColor = ColorExtensions.HexToColor(reader.ReadString());
            bp.BarHeight = reader.ReadDouble();
            bp.BarRatio = reader.ReadDouble();
            bp.BarWidth = reader.ReadDouble();
            bp.BearerBarStyle = (BearerBarStyle)reader.ReadInt32();
            bp.BearerBarWidth = reader.ReadDouble();
            bp.CodabarStartChar = (CodabarStartStopChar)reader.ReadInt32();
            bp.CodabarStopChar = (CodabarStartStopChar)reader.ReadInt32();
            bp.Code = reader.ReadString();
            bp.Code128CharSet = (Code128)reader.ReadInt32();
            bp.Code16kMode = (Code16k)reader.ReadInt32();
            bp.DataMatrixByteEncoding = reader.ReadString();
            bp.DataMatrixEncoding = (DataMatrixEncoding)reader.ReadInt32();
            bp.DataMatrixFormat = (DataMatrixFormat)reader.ReadInt32();
            bp.DataMatrixIsUid = reader.ReadBoolean();
            bp.DataMatrixModuleSize = reader.ReadDouble();
            bp.DataMatrixProcessTilde = reader.ReadBoolean();
            bp.DataMatrixSymbolCount = reader.ReadInt32();
            bp.DataMatrixSymbolIndex = reader.ReadInt32();
            bp.DataMatrixUidCode01 = reader.ReadString();
            bp.DataMatrixUidCode02 = reader.ReadString();
            bp.DataMatrixUidCode03 = reader.ReadString();
            bp.DataMatrixUidCode04 = reader.ReadString();
            bp.DisplayChecksum = reader.ReadBoolean();
            bp.DisplayHumanReadable = reader.ReadBoolean();
            bp.DisplayLightMarginIndicator = reader.ReadBoolean();
            bp.DisplayStartStopChar = reader.ReadBoolean();
            bp.Extended = reader.ReadBoolean();
            bp.FontFamily = new FontFamily(reader.ReadString());
            bp.FontSize = reader.ReadDouble();
            // A stored string equal to FontStyles.Italic's or FontStyles.Oblique's text gives
            // that style, and any other text gives Normal.
            FontStyle fontStyle = FontStyles.Normal;
            string fontStyleStr = reader.ReadString();
            if (fontStyleStr == FontStyles.Italic.ToString())
            {
                fontStyle = FontStyles.Italic;
            }
            else if (fontStyleStr == FontStyles.Oblique.ToString())
            {
                fontStyle = FontStyles.Oblique;
            }
            bp.FontStyle = fontStyle;
            bp.FontWeight = FontWeight.FromOpenTypeWeight(reader.ReadInt32());
            bp.GuardBarHeight = reader.ReadDouble();
            bp.HumanReadableAlignment = (LandeVio.UI.Controls.Alignment)reader.ReadInt32();
            // As with Background, a false flag leaves the existing HumanReadableColor unchanged.
            if (reader.ReadBoolean())
            {
                bp.HumanReadableColor = new SolidColorBrush(ColorExtensions.HexToColor(reader.ReadString()));
            }
            bp.HumanReadableOffset = reader.ReadDouble();
            bp.Isbt128DataStructure = (Isbt128DataStructure)reader.ReadInt32();
            bp.MaxiCodeMode = (MaxiCodeModes)reader.ReadInt32();
            bp.MaxiCodeProcessTilde = reader.ReadBoolean();
            bp.MaxiCodeSymbolCount = reader.ReadInt32();
            bp.MaxiCodeSymbolIndex = reader.ReadInt32();
            bp.MICRCharHeight = reader.ReadDouble();
            bp.MICRCharSpacing = reader.ReadString();
            bp.MICRCharWidths = reader.ReadString();
            bp.MicroPdf417Version = (MicroPdf417Version)reader.ReadInt32();
            bp.MicroQrCodeVersion = (MicroQRCodeVersion)reader.ReadInt32();
            bp.MsiChecksum = (MsiChecksum)reader.ReadInt32();
            bp.Pdf417AspectRatio = reader.ReadDouble();
            bp.Pdf417ByteEncodingName = reader.ReadString();
            bp.Pdf417Compression = (Pdf417CompactionType)reader.ReadInt32();
            bp.Pdf417ErrorCorrection = (Pdf417ErrorCorrection)reader.ReadInt32();
            bp.Pdf417MaxColumns = reader.ReadInt32();
            bp.Pdf417MaxRows = reader.ReadInt32();
            bp.Pdf417Truncated = reader.ReadBoolean();
            bp.PharmacodeBarsSpacing = reader.ReadDouble();
            bp.PharmacodeThickBarWidth = reader.ReadDouble();
            bp.PharmacodeThinBarWidth = reader.ReadDouble();
            bp.PlanetHeightShortBar = reader.ReadDouble();
            bp.PlanetHeightTallBar = reader.ReadDouble();
            bp.Postal4StateAddStartStopChar = reader.ReadBoolean();
            bp.Postal4StateBarsSpacing = reader.ReadDouble();
            bp.Postal4StateTrackerBarHeight = reader.ReadDouble();
            bp.Postal4StateTrackerBarWidth = reader.ReadDouble();
            bp.PostnetHeightShortBar = reader.ReadDouble();
            bp.PostnetHeightTallBar = reader.ReadDouble();
            bp.QRCodeByteEncodingName = reader.ReadString();
            bp.QRCodeEncoding = (QRCodeEncoding)reader.ReadInt32();
            bp.QRCodeErrorCorrectionLevel = (QRCodeErrorCorrectionLevel)reader.ReadInt32();
            bp.QRCodeModuleSize = reader.ReadDouble();
            bp.QRCodeProcessTilde = reader.ReadBoolean();
            bp.QRCodeVersion = (QRCodeVersion)reader.ReadInt32();
            bp.QuietZoneBottom = reader.ReadDouble();
            bp.QuietZoneLeft = reader.ReadDouble();
            bp.QuietZoneRight = reader.ReadDouble();
            bp.QuietZoneTop = reader.ReadDouble();
            bp.SegmentsPerRow = reader.ReadInt32();
            bp.SpaceCorrection = reader.ReadInt32();
            bp.Stretch = (Stretch)reader.ReadInt32();
            bp.Symbology = (Symbology)reader.ReadInt32();
            bp.TelepenEncoding = (TelepenEncoding)reader.ReadInt32();
            bp.UseGuardBars = reader.ReadBoolean();
            bp.UspsFimPattern = (FIM)reader.ReadInt32();
            // This last read matches the last write in Encode; a field added to only one side
            // would leave the stream out of step with the other.
            bp.UspsHorizontalBarsCount = reader.ReadInt32();
        }

        /// <summary>
        /// Initializes this instance from a legacy control.
        /// </summary>
        /// <param name="obj">The legacy control.</param>
        /// <param name="properties">The properties to initialize.</param>
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            // The base class copies the shared rectangle settings first. The barcode-specific
            // steps run only when obj is a BarcodeBase and properties is a
            // BarcodeConstantProperties; otherwise the method returns with only the base settings
            // copied.
            base.SetPropertiesFromLegacy(obj, properties);
            var objectDef = obj as BarcodeBase;

            if (objectDef == null)
            {
                return;
            }

            var constantObjectDef = properties as BarcodeConstantProperties;
            if (constantObjectDef == null)
            {
                return;
            }

            // Only the BarcodeConstant type consults the TalSymbology number through
            // SymbologyFromLegacyType. The other types map directly: Code128 and Code128ExAuto
            // give Code128A, BarcodeEan13 and BarcodeUpcE give Code128, and Code128Ex gives
            // Code128AExtended. These checks are independent ifs, and a SymbologyType that matches
            // none of them leaves Symbology as it was.
            // The legacy attribute is text: a symbology name or its number.
            GrClasses.Symbology parsed;
            var symbologyType = System.Enum.TryParse(objectDef.SymbologyType, out parsed) ? parsed : (GrClasses.Symbology?)null;
            if (symbologyType == GrClasses.Symbology.BarcodeConstant)
            {
                constantObjectDef.Symbology = SymbologyFromLegacyType(objectDef.TalSymbology);
            }

            if (symbologyType == GrClasses.Symbology.Code128)
            {
                constantObjectDef.Symbology = Symbology.Code128A;
            }

            if (symbologyType == GrClasses.Symbology.BarcodeEan13)
            {
                constantObjectDef.Symbology = Symbology.Code128;
            }
            if (symbologyType == GrClasses.Symbology.Code128Ex)
            {
                constantObjectDef.Symbology = Symbology.Code128AExtended;
            }
            if (symbologyType == GrClasses.Symbology.BarcodeUpcE)
            {
                constantObjectDef.Symbology = Symbology.Code128;
            }
            if (symbologyType == GrClasses.Symbology.Code128ExAuto)
            {
                constantObjectDef.Symbology = Symbology.Code128A;
            }

            // TextOnTop picks the Above or Below group of alignments, and TextAlignment picks the
            // position within it. A value of 0 gives Left, 2 gives Right and 6 gives Center. Every
            // other value, including 1 or a negative number, falls through to Justify.
            if (objectDef.TextOnTop)
            {
                switch (objectDef.TextAlignment)
                {
                    case 0: // Left
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.AboveLeft;
                        break;
                    case 2: // Right
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.AboveRight;
                        break;
                    case 6: // Center
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.AboveCenter;
                        break;
                    default: // Justify
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.AboveJustify;
                        break;
                }
            }
            else
            {
                switch (objectDef.TextAlignment)
                {
                    case 0: // Left
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.BelowLeft;
                        break;
                    case 2: // Right
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.BelowRight;
                        break;
                    case 6: // Center
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.BelowCenter;
                        break;
                    default: // Justify
                        constantObjectDef.HumanReadableAlignment = UI.Controls.Alignment.BelowJustify;
                        break;
                }
            }

            // Compensation is copied without conversion, while the module height and module width
            // go through UoMHelper.UoMToInch before they become BarHeight and BarWidth.
            constantObjectDef.SpaceCorrection = objectDef.Compensation;
            constantObjectDef.BarHeight = UoMHelper.UoMToInch(objectDef.ModuleHeight);
            constantObjectDef.BarWidth = UoMHelper.UoMToInch(objectDef.Module);

            // The legacy ratio is divided by ten, so a Ratio of 25 gives a BarRatio of 2.5. A
            // ratio of zero or less leaves BarRatio at its current value.
            if (objectDef.Ratio > 0)
            {
                constantObjectDef.BarRatio = ((float)objectDef.Ratio) / 10.0f;
            }

            // This tests the Symbology chosen above, so only legacy objects that came out as
            // PDF417 get the PDF417 options.
            if (constantObjectDef.Symbology == Symbology.PDF417)
            {
                // A PdfTruncated value of exactly 1 switches to the truncated symbology, and any
                // other value keeps plain PDF417. The options below are copied in both cases
                // because they sit outside this inner check.
                if (objectDef.PdfTruncated == 1)
                {
                    constantObjectDef.Symbology = Symbology.PDF417Truncated;
                }

                constantObjectDef.Pdf417AspectRatio = objectDef.PdfAspect;
                // The compression mode number is cast directly to Pdf417CompactionType, so the
                // legacy numbers are taken as that enum's values.
                constantObjectDef.Pdf417Compression = (Pdf417CompactionType)objectDef.PdfCompressionMode;
                constantObjectDef.Pdf417MaxColumns = objectDef.PdfMaxColumns;
                constantObjectDef.Pdf417MaxRows = objectDef.PdfMaxRows;

                // For PDF417 the ratio taken from the legacy Ratio field is replaced by bar height
                // over bar width; for example, a height of 0.06 and a width of 0.02 give 3. When
                // the width is zero the division is skipped and the earlier BarRatio stays.
                if(constantObjectDef.BarWidth != 0)
                {
                    constantObjectDef.BarRatio = constantObjectDef.BarHeight / constantObjectDef.BarWidth;
                }
            }

            constantObjectDef.FontFamily = new FontFamily(objectDef.FontName);
            // A legacy font size of zero or less falls back to 10.
            constantObjectDef.FontSize = objectDef.FontSize > 0 ? objectDef.FontSize : 10;
            // The legacy text colour is converted with ColorExtensions.ToColor and always wrapped
            // in a new SolidColorBrush. After import HumanReadableColor is therefore never null,
            // so Encode writes it with the flag set.
            constantObjectDef.HumanReadableColor = new SolidColorBrush(ColorExtensions.ToColor(objectDef.TextColor));
            // Stretch is always set to None on import, whatever value it held before.
            constantObjectDef.Stretch = Stretch.None;

            // Code39Extended and UPCA get guard bars 1.2 times the bar height, so a BarHeight of
            // 0.5 gives a GuardBarHeight of 0.6. This runs after the PDF417 block, so the
            // symbology tested here is the final one.
            if (constantObjectDef.Symbology == Symbology.Code39Extended || constantObjectDef.Symbology == Symbology.UPCA)
            {
                constantObjectDef.GuardBarHeight = constantObjectDef.BarHeight * 1.2;
            }

            // Only a ConstantBarcode supplies the fixed text; any other BarcodeBase leaves Code
            // unchanged.
            var constantBarcode = obj as ConstantBarcode;

            if (constantBarcode != null)
            {
                constantObjectDef.Code = constantBarcode.Text;
            }
        }

        /// <summary>
        /// Gives the Symbology for a legacy barcode type number.
        /// </summary>
        /// <param name="typeLegacyBarcode">Type of the legacy barcode.</param>
        private Symbology SymbologyFromLegacyType(int typeLegacyBarcode)
        {
            // Returns a Symbology for a legacy symbology number and changes no state. Code128 is
            // the starting value, so 0, 1 and 6, and any number outside 0 to 14, all give Code128.
            Symbology tmpType = Symbology.Code128;

            switch (typeLegacyBarcode)
            {
                case 0:
                case 1: //Code128B
                    tmpType = Symbology.Code128;
                    break;
                case 2: //UPC_A
                    tmpType = Symbology.UPCA;
                    break;
                case 3: //EAN13
                    tmpType = Symbology.EAN13;
                    break;
                case 4: //Code39
                    tmpType = Symbology.Code39;
                    break;
                case 5: //Code39Ext
                    tmpType = Symbology.Code39Extended;
                    break;
                case 6: //Code128 C
                    break;
                // Numbers 7 and 8 both give Interleaved2of5.
                case 7: //Interleaved 2 of 5
                    tmpType = Symbology.Interleaved2of5;
                    break;
                case 8: // ITF14
                    tmpType = Symbology.Interleaved2of5;
                    break;
                case 9: // Rationalized2of5
                    tmpType = Symbology.Industrial2of5;
                    break;
                case 10: // EAN128
                    tmpType = Symbology.GS1_128;
                    break;
                case 11:
                    tmpType = Symbology.Code128A;
                    break;
                case 12: // 93ext
                    tmpType = Symbology.Code93Extended;
                    break;
                // Number 13 gives PDF417, which is what makes SetPropertiesFromLegacy copy the
                // PDF417 settings for a BarcodeConstant object.
                case 13:
                    tmpType = Symbology.PDF417;
                    break;
                case 14:
                    tmpType = Symbology.Code128AExtended;
                    break;
                default: // BarcodeConstant
                    tmpType = Symbology.Code128;
                    break;
            }

            return tmpType;
        }
        #endregion
    }
}
