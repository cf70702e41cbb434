/*
 * Presents the symbology-specific settings of one barcode as property-grid entries, grouped by
 * symbology. The category, display name and description of each entry come from resource keys in
 * PropertiesDictionary. No entry stores a value of its own. Its getter passes an identifier field
 * and a target object to GetProperty, and its setter passes the same pair plus the new value to
 * SetProperty. Most entries target barcode (BarcodeProfessional); the DataMatrix UID entries and
 * the two PDF417 limits target barcodeControl (BarcodeUserControl). Every entry names a different
 * identifier field, so no two entries in the grid read or write the same value.
 */
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows;
using Neodynamic.WPF;
using LandeVio.UI.Controls;
using LandeVio.UI.Designer.Properties.Attributes;

namespace LandeVio.UI.Designer.Properties
{
    public partial class BarcodeConstantProperties : RectangleProperties
    {
        /// <summary>
        /// Listed under the DataMatrix category, this int is stored under
        /// dataMatrixSymbolIndexProperty on barcode. The setter passes any int through, including
        /// zero or a negative number, because nothing here checks the range.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixSymbolIndex" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixSymbolIndex" )]
        public int DataMatrixSymbolIndex
        {
            get { return GetProperty<BarcodeProfessional, int>( dataMatrixSymbolIndexProperty, barcode ); }
            // The getter and setter must name the same field and target. If only one of them were
            // changed, the grid would show one value while edits were written to another.
            set { SetProperty<BarcodeProfessional, int>( dataMatrixSymbolIndexProperty, barcode, value ); }
        }
        /// <summary>
        /// This is the first of five DataMatrix entries that address barcodeControl rather than
        /// barcode. The flag is read and written through dataMatrixIsUidProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixIsUid" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixIsUid" )]
        public bool DataMatrixIsUid
        {
            // The first generic argument is the type of the target object, and the second is the
            // type of the value. Here these are BarcodeUserControl and bool, which match
            // barcodeControl and the property type.
            get { return GetProperty<BarcodeUserControl, bool>( dataMatrixIsUidProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, bool>( dataMatrixIsUidProperty, barcodeControl, value ); }
        }
        /// <summary>
        /// Each of the four UID code strings has its own field on barcodeControl. A write to one
        /// code names only that field. A null or empty string from the grid goes to SetProperty
        /// unchanged, because the setter has no check.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode01" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode01" )]
        public string DataMatrixUidCode01
        {
            get { return GetProperty<BarcodeUserControl, string>( dataMatrixUidCode01Property, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( dataMatrixUidCode01Property, barcodeControl, value ); }
        }
        /// <summary>
        /// The second UID code is stored under dataMatrixUidCode02Property.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode02" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode02" )]
        public string DataMatrixUidCode02
        {
            get { return GetProperty<BarcodeUserControl, string>( dataMatrixUidCode02Property, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( dataMatrixUidCode02Property, barcodeControl, value ); }
        }
        /// <summary>
        /// The third UID code is stored under dataMatrixUidCode03Property.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode03" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode03" )]
        public string DataMatrixUidCode03
        {
            get { return GetProperty<BarcodeUserControl, string>( dataMatrixUidCode03Property, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( dataMatrixUidCode03Property, barcodeControl, value ); }
        }
        /// <summary>
        /// The fourth UID code is stored under dataMatrixUidCode04Property.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode04" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode04" )]
        public string DataMatrixUidCode04
        {
            get { return GetProperty<BarcodeUserControl, string>( dataMatrixUidCode04Property, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( dataMatrixUidCode04Property, barcodeControl, value ); }
        }

        /// <summary>
        /// From here on, the DisplayName attribute comes before the Description attribute. C# gives
        /// attribute order no meaning, so the grid gets the same metadata either way.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeIsbt" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameIsbt128DataStructure" )]
        [LocalizedDescription( "PropertiesDictionary.DescIsbt128DataStructure" )]
        public Isbt128DataStructure Isbt128DataStructure
        {
            // The property has the same name as its enum type. C# still resolves
            // Isbt128DataStructure in the generic argument as the type, so the getter returns the
            // enum read from isbt128DataStructureProperty on barcode.
            get { return GetProperty<BarcodeProfessional, Isbt128DataStructure>( isbt128DataStructureProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, Isbt128DataStructure>( isbt128DataStructureProperty, barcode, value ); }
        }

        /// <summary>
        /// The MaxiCode group starts here. The mode is stored under maxiCodeModeProperty, typed by
        /// the library's MaxiCodeModes enum.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeMode" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeMode" )]
        public MaxiCodeModes MaxiCodeMode
        {
            get { return GetProperty<BarcodeProfessional, MaxiCodeModes>( maxiCodeModeProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, MaxiCodeModes>( maxiCodeModeProperty, barcode, value ); }
        }

        /// <summary>
        /// This bool entry is stored under maxiCodeProcessTildeProperty on barcode. Only this entry
        /// names that field.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeProcessTilde" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeProcessTilde" )]
        public bool MaxiCodeProcessTilde
        {
            get { return GetProperty<BarcodeProfessional, bool>( maxiCodeProcessTildeProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, bool>( maxiCodeProcessTildeProperty, barcode, value ); }
        }

        /// <summary>
        /// The symbol count is stored under maxiCodeSymbolCountProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeSymbolCount" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeSymbolCount" )]
        public int MaxiCodeSymbolCount
        {
            get { return GetProperty<BarcodeProfessional, int>( maxiCodeSymbolCountProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, int>( maxiCodeSymbolCountProperty, barcode, value ); }
        }

        /// <summary>
        /// The symbol index is stored under maxiCodeSymbolIndexProperty, separately from the count.
        /// Nothing here ties the two together, so an index of 5 with a count of 2 is written as
        /// given.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeSymbolIndex" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeSymbolIndex" )]
        public int MaxiCodeSymbolIndex
        {
            get { return GetProperty<BarcodeProfessional, int>( maxiCodeSymbolIndexProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, int>( maxiCodeSymbolIndexProperty, barcode, value ); }
        }

        /// <summary>
        /// The MICR group starts here. The character height is a double stored under
        /// micrCharHeightProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMicr" )]
        [LocalizedDescription( "PropertiesDictionary.DescMICRCharHeight" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMICRCharHeight" )]
        public double MICRCharHeight
        {
            get { return GetProperty<BarcodeProfessional, double>( micrCharHeightProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( micrCharHeightProperty, barcode, value ); }
        }

        /// <summary>
        /// The spacing stays a string end to end and is stored under micrCharSpacingProperty. No
        /// parsing or format check happens in this accessor.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMicr" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMICRCharSpacing" )]
        [LocalizedDescription( "PropertiesDictionary.DescMICRCharSpacing" )]
        public string MICRCharSpacing
        {
            get { return GetProperty<BarcodeProfessional, string>( micrCharSpacingProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, string>( micrCharSpacingProperty, barcode, value ); }
        }

        /// <summary>
        /// The character widths are also held as a string, stored under micrCharWidthsProperty on
        /// barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMicr" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMICRCharWidths" )]
        [LocalizedDescription( "PropertiesDictionary.DescMICRCharWidths" )]
        public string MICRCharWidths
        {
            get { return GetProperty<BarcodeProfessional, string>( micrCharWidthsProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, string>( micrCharWidthsProperty, barcode, value ); }
        }

        /// <summary>
        /// Micro QR uses the QR Code category key, so it appears in the QR Code group rather than a
        /// group of its own.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeQrCode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMicroQrCodeVersion" )]
        [LocalizedDescription( "PropertiesDictionary.DescMicroQrCodeVersion" )]
        public MicroQRCodeVersion MicroQrCodeVersion
        {
            get { return GetProperty<BarcodeProfessional, MicroQRCodeVersion>( microQrCodeVersionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, MicroQRCodeVersion>( microQrCodeVersionProperty, barcode, value ); }
        }

        /// <summary>
        /// The MSI checksum is the library's MsiChecksum enum, stored under msiChecksumProperty on
        /// barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMsi" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMsiChecksum" )]
        [LocalizedDescription( "PropertiesDictionary.DescMsiChecksum" )]
        public MsiChecksum MsiChecksum
        {
            get { return GetProperty<BarcodeProfessional, MsiChecksum>( msiChecksumProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, MsiChecksum>( msiChecksumProperty, barcode, value ); }
        }

        /// <summary>
        /// The six PDF417 entries share the key BarcodePdf417Category, which has a different word
        /// order from the other category keys. A new PDF417 entry must use exactly this key to join
        /// the same group.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMicroPdf417Version" )]
        [LocalizedDescription( "PropertiesDictionary.DescMicroPdf417Version" )]
        public MicroPdf417Version MicroPdf417Version
        {
            get { return GetProperty<BarcodeProfessional, MicroPdf417Version>( microPdf417VersionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, MicroPdf417Version>( microPdf417VersionProperty, barcode, value ); }
        }

        /// <summary>
        /// The aspect ratio is a double stored under pdf417AspectRatioProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417AspectRatio" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417AspectRatio" )]
        public double Pdf417AspectRatio
        {
            get { return GetProperty<BarcodeProfessional, double>( pdf417AspectRatioProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( pdf417AspectRatioProperty, barcode, value ); }
        }

        /// <summary>
        /// The byte encoding name is passed through as plain text under
        /// pdf417ByteEncodingNameProperty. Nothing here checks that it names a real encoding.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417ByteEncodingName" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417ByteEncodingName" )]
        public string Pdf417ByteEncodingName
        {
            get { return GetProperty<BarcodeProfessional, string>( pdf417ByteEncodingNameProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, string>( pdf417ByteEncodingNameProperty, barcode, value ); }
        }
        /// <summary>
        /// The blank line below does not detach these attributes; they still apply to
        /// Pdf417MaxColumns.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417MaxColumns" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417MaxColumns" )]

        public int Pdf417MaxColumns
        {
            // The column limit targets barcodeControl and is read and written through
            // pdf417MaxColumnsProperty.
            get { return GetProperty<BarcodeUserControl, int>( pdf417MaxColumnsProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, int>( pdf417MaxColumnsProperty, barcodeControl, value ); }
        }

        /// <summary>
        /// The row limit also targets barcodeControl, through pdf417MaxRowsProperty. Editing
        /// one of the two PDF417 limits leaves the other limit's field untouched.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417MaxRows" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417MaxRows" )]
        public int Pdf417MaxRows
        {
            get { return GetProperty<BarcodeUserControl, int>( pdf417MaxRowsProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, int>( pdf417MaxRowsProperty, barcodeControl, value ); }

        }

        /// <summary>
        /// The truncation flag is a bool stored under pdf417TruncatedProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417Truncated" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417Truncated" )]
        public bool Pdf417Truncated
        {
            get { return GetProperty<BarcodeProfessional, bool>( pdf417TruncatedProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, bool>( pdf417TruncatedProperty, barcode, value ); }
        }

        /// <summary>
        /// The error correction level uses the library's Pdf417ErrorCorrection enum and is stored
        /// under pdf417ErrorCorrectionProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417ErrorCorrection" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417ErrorCorrection" )]
        public Pdf417ErrorCorrection Pdf417ErrorCorrection
        {
            get { return GetProperty<BarcodeProfessional, Pdf417ErrorCorrection>( pdf417ErrorCorrectionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, Pdf417ErrorCorrection>( pdf417ErrorCorrectionProperty, barcode, value ); }
        }

        /// <summary>
        /// The grid calls this entry compression, while the value type is Pdf417CompactionType. It
        /// is stored under pdf417CompressionProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417Compression" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417Compression" )]
        public Pdf417CompactionType Pdf417Compression
        {
            get { return GetProperty<BarcodeProfessional, Pdf417CompactionType>( pdf417CompressionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, Pdf417CompactionType>( pdf417CompressionProperty, barcode, value ); }
        }

        /// <summary>
        /// The Pharmacode group starts here. The spacing between bars is a double stored under
        /// pharmacodeBarsSpacingProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePharmacode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePharmacodeBarsSpacing" )]
        [LocalizedDescription( "PropertiesDictionary.DescPharmacodeBarsSpacing" )]
        public double PharmacodeBarsSpacing
        {
            get { return GetProperty<BarcodeProfessional, double>( pharmacodeBarsSpacingProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( pharmacodeBarsSpacingProperty, barcode, value ); }
        }

        /// <summary>
        /// The thick bar width is stored under pharmacodeThickBarWidthProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePharmacode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePharmacodeThickBarWidth" )]
        [LocalizedDescription( "PropertiesDictionary.DescPharmacodeThickBarWidth" )]
        public double PharmacodeThickBarWidth
        {
            get { return GetProperty<BarcodeProfessional, double>( pharmacodeThickBarWidthProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( pharmacodeThickBarWidthProperty, barcode, value ); }
        }

        /// <summary>
        /// The thin bar width is stored under pharmacodeThinBarWidthProperty. Nothing here compares
        /// it with the thick bar width, so a thin width of 3 with a thick width of 1 is written as
        /// given.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePharmacode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePharmacodeThinBarWidth" )]
        [LocalizedDescription( "PropertiesDictionary.DescPharmacodeThinBarWidth" )]
        public double PharmacodeThinBarWidth
        {
            get { return GetProperty<BarcodeProfessional, double>( pharmacodeThinBarWidthProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( pharmacodeThinBarWidthProperty, barcode, value ); }
        }

        /// <summary>
        /// The Planet group starts here. The short bar height is stored under
        /// planetHeightShortBarProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePlanet" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePlanetHeightShortBar" )]
        [LocalizedDescription( "PropertiesDictionary.DescPlanetHeightShortBar" )]
        public double PlanetHeightShortBar
        {
            get { return GetProperty<BarcodeProfessional, double>( planetHeightShortBarProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( planetHeightShortBarProperty, barcode, value ); }
        }

        /// <summary>
        /// The tall bar height is stored under planetHeightTallBarProperty. Nothing here keeps it
        /// greater than the short bar height.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePlanet" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePlanetHeightTallBar" )]
        [LocalizedDescription( "PropertiesDictionary.DescPlanetHeightTallBar" )]
        public double PlanetHeightTallBar
        {
            get { return GetProperty<BarcodeProfessional, double>( planetHeightTallBarProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( planetHeightTallBarProperty, barcode, value ); }
        }

        /// <summary>
        /// The four-state postal group starts here. The start/stop flag is a bool stored under
        /// postal4StateAddStartStopCharProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateAddStartStopChar" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateAddStartStopChar" )]
        public bool Postal4StateAddStartStopChar
        {
            get { return GetProperty<BarcodeProfessional, bool>( postal4StateAddStartStopCharProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, bool>( postal4StateAddStartStopCharProperty, barcode, value ); }
        }

        /// <summary>
        /// The spacing between bars is stored under postal4StateBarsSpacingProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateBarsSpacing" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateBarsSpacing" )]
        public double Postal4StateBarsSpacing
        {
            get { return GetProperty<BarcodeProfessional, double>( postal4StateBarsSpacingProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( postal4StateBarsSpacingProperty, barcode, value ); }
        }

        /// <summary>
        /// The tracker bar height is stored under postal4StateTrackerBarHeightProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateTrackerBarHeight" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateTrackerBarHeight" )]
        public double Postal4StateTrackerBarHeight
        {
            get { return GetProperty<BarcodeProfessional, double>( postal4StateTrackerBarHeightProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( postal4StateTrackerBarHeightProperty, barcode, value ); }
        }

        /// <summary>
        /// The tracker bar width is the last entry, stored under
        /// postal4StateTrackerBarWidthProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateTrackerBarWidth" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateTrackerBarWidth" )]
        public double Postal4StateTrackerBarWidth
        {
            get { return GetProperty<BarcodeProfessional, double>( postal4StateTrackerBarWidthProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( postal4StateTrackerBarWidthProperty, barcode, value ); }
        }
    }
}
