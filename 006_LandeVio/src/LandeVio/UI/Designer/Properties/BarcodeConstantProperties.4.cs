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
        /// Listed under the DataMatrix category, this int is stored under rowsProperty on barcode.
        /// The setter passes any int through, including zero or a negative number, because nothing
        /// here checks the range.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixSymbolIndex" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixSymbolIndex" )]
        public int DataMatrixSymbolIndex
        {
            get { return GetProperty<BarcodeProfessional, int>( rowsProperty, barcode ); }
            // The getter and setter must name the same field and target. If only one of them were
            // changed, the grid would show one value while edits were written to another.
            set { SetProperty<BarcodeProfessional, int>( rowsProperty, barcode, value ); }
        }
        /// <summary>
        /// This is the first of five DataMatrix entries that address barcodeControl rather than
        /// barcode. The flag is read and written through userControlVisibleProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixIsUid" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixIsUid" )]
        public bool DataMatrixIsUid
        {
            // The first generic argument is the type of the target object, and the second is the
            // type of the value. Here these are BarcodeUserControl and bool, which match
            // barcodeControl and the property type.
            get { return GetProperty<BarcodeUserControl, bool>( userControlVisibleProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, bool>( userControlVisibleProperty, barcodeControl, value ); }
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
            get { return GetProperty<BarcodeUserControl, string>( userControlTextProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( userControlTextProperty, barcodeControl, value ); }
        }
        /// <summary>
        /// The second UID code is stored under userControlSecondaryTextProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode02" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode02" )]
        public string DataMatrixUidCode02
        {
            get { return GetProperty<BarcodeUserControl, string>( userControlSecondaryTextProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( userControlSecondaryTextProperty, barcodeControl, value ); }
        }
        /// <summary>
        /// The third UID code is stored under userControlTertiaryTextProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode03" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode03" )]
        public string DataMatrixUidCode03
        {
            get { return GetProperty<BarcodeUserControl, string>( userControlTertiaryTextProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( userControlTertiaryTextProperty, barcodeControl, value ); }
        }
        /// <summary>
        /// The fourth UID code is stored under userControlLabelProperty. It is the only UID entry
        /// whose field name does not end in TextProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeDatamatrix" )]
        [LocalizedDescription( "PropertiesDictionary.DescDataMatrixUidCode04" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameDataMatrixUidCode04" )]
        public string DataMatrixUidCode04
        {
            get { return GetProperty<BarcodeUserControl, string>( userControlLabelProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, string>( userControlLabelProperty, barcodeControl, value ); }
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
            // enum read from isbtDataStructureProperty on barcode.
            get { return GetProperty<BarcodeProfessional, Isbt128DataStructure>( isbtDataStructureProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, Isbt128DataStructure>( isbtDataStructureProperty, barcode, value ); }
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
        /// This bool entry is stored under hideTextProperty on barcode. Only this entry names that
        /// field.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeProcessTilde" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeProcessTilde" )]
        public bool MaxiCodeProcessTilde
        {
            get { return GetProperty<BarcodeProfessional, bool>( hideTextProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, bool>( hideTextProperty, barcode, value ); }
        }

        /// <summary>
        /// The symbol count is stored under versionProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeSymbolCount" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeSymbolCount" )]
        public int MaxiCodeSymbolCount
        {
            get { return GetProperty<BarcodeProfessional, int>( versionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, int>( versionProperty, barcode, value ); }
        }

        /// <summary>
        /// The symbol index is stored under errorLevelProperty, separately from the count. Nothing
        /// here ties the two together, so an index of 5 with a count of 2 is written as given.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMaxicode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMaxiCodeSymbolIndex" )]
        [LocalizedDescription( "PropertiesDictionary.DescMaxiCodeSymbolIndex" )]
        public int MaxiCodeSymbolIndex
        {
            get { return GetProperty<BarcodeProfessional, int>( errorLevelProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, int>( errorLevelProperty, barcode, value ); }
        }

        /// <summary>
        /// The MICR group starts here. The character height is a double stored under heightProperty
        /// on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMicr" )]
        [LocalizedDescription( "PropertiesDictionary.DescMICRCharHeight" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMICRCharHeight" )]
        public double MICRCharHeight
        {
            get { return GetProperty<BarcodeProfessional, double>( heightProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( heightProperty, barcode, value ); }
        }

        /// <summary>
        /// The spacing stays a string end to end and is stored under valueProperty. No parsing or
        /// format check happens in this accessor.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMicr" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMICRCharSpacing" )]
        [LocalizedDescription( "PropertiesDictionary.DescMICRCharSpacing" )]
        public string MICRCharSpacing
        {
            get { return GetProperty<BarcodeProfessional, string>( valueProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, string>( valueProperty, barcode, value ); }
        }

        /// <summary>
        /// The character widths are also held as a string, stored under fontNameProperty on
        /// barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodeMicr" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameMICRCharWidths" )]
        [LocalizedDescription( "PropertiesDictionary.DescMICRCharWidths" )]
        public string MICRCharWidths
        {
            get { return GetProperty<BarcodeProfessional, string>( fontNameProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, string>( fontNameProperty, barcode, value ); }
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
            get { return GetProperty<BarcodeProfessional, MicroQRCodeVersion>( microQrVersionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, MicroQRCodeVersion>( microQrVersionProperty, barcode, value ); }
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
        /// The aspect ratio is a double stored under marginProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417AspectRatio" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417AspectRatio" )]
        public double Pdf417AspectRatio
        {
            get { return GetProperty<BarcodeProfessional, double>( marginProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( marginProperty, barcode, value ); }
        }

        /// <summary>
        /// The byte encoding name is passed through as plain text under labelTextProperty. Nothing
        /// here checks that it names a real encoding.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417ByteEncodingName" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417ByteEncodingName" )]
        public string Pdf417ByteEncodingName
        {
            get { return GetProperty<BarcodeProfessional, string>( labelTextProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, string>( labelTextProperty, barcode, value ); }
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
            // userControlRowsProperty.
            get { return GetProperty<BarcodeUserControl, int>( userControlRowsProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, int>( userControlRowsProperty, barcodeControl, value ); }
        }

        /// <summary>
        /// The row limit also targets barcodeControl, through userControlColumnsProperty. Editing
        /// one of the two PDF417 limits leaves the other limit's field untouched.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417MaxRows" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417MaxRows" )]
        public int Pdf417MaxRows
        {
            get { return GetProperty<BarcodeUserControl, int>( userControlColumnsProperty, barcodeControl ); }
            set { SetProperty<BarcodeUserControl, int>( userControlColumnsProperty, barcodeControl, value ); }

        }

        /// <summary>
        /// The truncation flag is a bool stored under gs1Property on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417Truncated" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417Truncated" )]
        public bool Pdf417Truncated
        {
            get { return GetProperty<BarcodeProfessional, bool>( gs1Property, barcode ); }
            set { SetProperty<BarcodeProfessional, bool>( gs1Property, barcode, value ); }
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
        /// is stored under pdf417CompactionProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.BarcodePdf417Category" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePdf417Compression" )]
        [LocalizedDescription( "PropertiesDictionary.DescPdf417Compression" )]
        public Pdf417CompactionType Pdf417Compression
        {
            get { return GetProperty<BarcodeProfessional, Pdf417CompactionType>( pdf417CompactionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, Pdf417CompactionType>( pdf417CompactionProperty, barcode, value ); }
        }

        /// <summary>
        /// The Pharmacode group starts here. The spacing between bars is a double stored under
        /// xDimensionProperty.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePharmacode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePharmacodeBarsSpacing" )]
        [LocalizedDescription( "PropertiesDictionary.DescPharmacodeBarsSpacing" )]
        public double PharmacodeBarsSpacing
        {
            get { return GetProperty<BarcodeProfessional, double>( xDimensionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( xDimensionProperty, barcode, value ); }
        }

        /// <summary>
        /// The thick bar width is stored under yDimensionProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePharmacode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePharmacodeThickBarWidth" )]
        [LocalizedDescription( "PropertiesDictionary.DescPharmacodeThickBarWidth" )]
        public double PharmacodeThickBarWidth
        {
            get { return GetProperty<BarcodeProfessional, double>( yDimensionProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( yDimensionProperty, barcode, value ); }
        }

        /// <summary>
        /// The thin bar width is stored under leftMarginProperty. Nothing here compares it with the
        /// thick bar width, so a thin width of 3 with a thick width of 1 is written as given.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePharmacode" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePharmacodeThinBarWidth" )]
        [LocalizedDescription( "PropertiesDictionary.DescPharmacodeThinBarWidth" )]
        public double PharmacodeThinBarWidth
        {
            get { return GetProperty<BarcodeProfessional, double>( leftMarginProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( leftMarginProperty, barcode, value ); }
        }

        /// <summary>
        /// The Planet group starts here. The short bar height is stored under rightMarginProperty
        /// on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePlanet" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePlanetHeightShortBar" )]
        [LocalizedDescription( "PropertiesDictionary.DescPlanetHeightShortBar" )]
        public double PlanetHeightShortBar
        {
            get { return GetProperty<BarcodeProfessional, double>( rightMarginProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( rightMarginProperty, barcode, value ); }
        }

        /// <summary>
        /// The tall bar height is stored under topMarginProperty. Nothing here keeps it greater
        /// than the short bar height.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePlanet" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePlanetHeightTallBar" )]
        [LocalizedDescription( "PropertiesDictionary.DescPlanetHeightTallBar" )]
        public double PlanetHeightTallBar
        {
            get { return GetProperty<BarcodeProfessional, double>( topMarginProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( topMarginProperty, barcode, value ); }
        }

        /// <summary>
        /// The four-state postal group starts here. The start/stop flag is a bool stored under
        /// checkSumVisibleProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateAddStartStopChar" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateAddStartStopChar" )]
        public bool Postal4StateAddStartStopChar
        {
            get { return GetProperty<BarcodeProfessional, bool>( checkSumVisibleProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, bool>( checkSumVisibleProperty, barcode, value ); }
        }

        /// <summary>
        /// The spacing between bars is stored under bottomMarginProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateBarsSpacing" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateBarsSpacing" )]
        public double Postal4StateBarsSpacing
        {
            get { return GetProperty<BarcodeProfessional, double>( bottomMarginProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( bottomMarginProperty, barcode, value ); }
        }

        /// <summary>
        /// The tracker bar height is stored under thicknessProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateTrackerBarHeight" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateTrackerBarHeight" )]
        public double Postal4StateTrackerBarHeight
        {
            get { return GetProperty<BarcodeProfessional, double>( thicknessProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( thicknessProperty, barcode, value ); }
        }

        /// <summary>
        /// The tracker bar width is the last entry, stored under ratioProperty on barcode.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryBarcodePostalState" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePostal4StateTrackerBarWidth" )]
        [LocalizedDescription( "PropertiesDictionary.DescPostal4StateTrackerBarWidth" )]
        public double Postal4StateTrackerBarWidth
        {
            get { return GetProperty<BarcodeProfessional, double>( ratioProperty, barcode ); }
            set { SetProperty<BarcodeProfessional, double>( ratioProperty, barcode, value ); }
        }
    }
}
