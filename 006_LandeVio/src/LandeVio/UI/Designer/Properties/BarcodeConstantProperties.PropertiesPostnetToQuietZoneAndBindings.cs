/*
 * Presents a barcode element's settings to a property grid as a flat set of localized properties,
 * each a thin getter and setter pair over GetProperty and SetProperty. Each property writes to one
 * of two targets: the BarcodeUserControl placed on the label, or the Barcode object that control
 * holds. SetupShapeBindings captures both targets and must run before the properties are used. It
 * also subscribes to the control's change notifications. Through that subscription, a
 * ScaledFontSize change raised by the control is copied back into this sheet's read-only
 * ScaledFontSize property.
 */
namespace LandeVio.UI.Designer.Properties
{
    using System.Windows.Media;
    using LandeVio.UI.Controls;
    using Neodynamic.WPF;    
    using System.Windows;
    using Attributes;
    using System.ComponentModel;

	public partial class BarcodeConstantProperties : RectangleProperties
	{				        
		/// <summary>
		/// Every property in this class follows one pattern. Three attributes give the grid a
		/// category, display name and description by resource key. The accessors pass a property
		/// identifier and the owning target to GetProperty or SetProperty. Adding a setting
		/// therefore means adding an identifier and choosing whether the control or the inner
		/// barcode owns it.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodePostnet")]
		[LocalizedDisplayName("PropertiesDictionary.NamePostnetHeightShortBar")]
		[LocalizedDescription("PropertiesDictionary.DescPostnetHeightShortBar")]
		public double PostnetHeightShortBar
		{
            get { return GetProperty(postnetHeightShortBarProperty, barcode); }
			set { SetProperty(postnetHeightShortBarProperty, barcode, value); }
		}

		/// <summary>
		/// The accessors apply these values whatever Symbology is currently chosen; nothing here
		/// checks that a setting belongs to the active symbology.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodePostnet")]
		[LocalizedDisplayName("PropertiesDictionary.NamePostnetHeightTallBar")]
		[LocalizedDescription("PropertiesDictionary.DescPostnetHeightTallBar")]
		public double PostnetHeightTallBar
		{
            get { return GetProperty(postnetHeightTallBarProperty, barcode); }
			set { SetProperty(postnetHeightTallBarProperty, barcode, value); }
		}

		/// <summary>
		/// The encoding name is passed through exactly as entered; nothing here checks that it
		/// names a known encoding.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQrCode")]
		[LocalizedDisplayName("PropertiesDictionary.NameQRCodeByteEncodingName")]
		[LocalizedDescription("PropertiesDictionary.DescQRCodeByteEncodingName")]
		public string QRCodeByteEncodingName
		{
            get { return GetProperty(qrCodeByteEncodingNameProperty, barcode); }
			set { SetProperty(qrCodeByteEncodingNameProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQrCode")]
		[LocalizedDisplayName("PropertiesDictionary.NameQRCodeEncoding")]
		[LocalizedDescription("PropertiesDictionary.DescQRCodeEncoding")]
		public QRCodeEncoding QRCodeEncoding
		{
            get { return GetProperty(qrCodeEncodingProperty, barcode); }
			set { SetProperty(qrCodeEncodingProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQrCode")]
		[LocalizedDisplayName("PropertiesDictionary.NameQRCodeErrorCorrectionLevel")]
		[LocalizedDescription("PropertiesDictionary.DescQRCodeErrorCorrectionLevel")]
		public QRCodeErrorCorrectionLevel QRCodeErrorCorrectionLevel
		{
			get { return GetProperty(qrCodeErrorCorrectionLevelProperty, barcode); }
			set { SetProperty(qrCodeErrorCorrectionLevelProperty, barcode, value); }
		}

		/// <summary>
		/// No range is enforced in this class, so zero or negative sizes reach SetProperty
		/// unchanged.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQrCode")]
		[LocalizedDisplayName("PropertiesDictionary.NameQRCodeModuleSize")]
		[LocalizedDescription("PropertiesDictionary.DescQRCodeModuleSize")]
		public double QRCodeModuleSize
		{
			get { return GetProperty(qrCodeModuleSizeProperty, barcode); }
			set { SetProperty(qrCodeModuleSizeProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQrCode")]
		[LocalizedDisplayName("PropertiesDictionary.NameQRCodeProcessTilde")]
		[LocalizedDescription("PropertiesDictionary.DescQRCodeProcessTilde")]
		public bool QRCodeProcessTilde
		{
			get { return GetProperty(qrCodeProcessTildeProperty, barcode); }
			set { SetProperty(qrCodeProcessTildeProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQrCode")]
		[LocalizedDisplayName("PropertiesDictionary.NameQRCodeVersion")]
		[LocalizedDescription("PropertiesDictionary.DescQRCodeVersion")]
		public QRCodeVersion QRCodeVersion
		{
			get { return GetProperty(qrCodeVersionProperty, barcode); }
			set { SetProperty(qrCodeVersionProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.BarcodeGs1DatabarExpandedStackedCategory")]
		[LocalizedDisplayName("PropertiesDictionary.NameSegmentsPerRow")]
		[LocalizedDescription("PropertiesDictionary.DescSegmentsPerRow")]
		public int SegmentsPerRow
		{
			get { return GetProperty(segmentsPerRowProperty, barcode); }
			set { SetProperty(segmentsPerRowProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeTelepen")]
		[LocalizedDisplayName("PropertiesDictionary.NameTelepenEncoding")]
		[LocalizedDescription("PropertiesDictionary.DescTelepenEncoding")]
		public TelepenEncoding TelepenEncoding
		{
			get { return GetProperty(telepenEncodingProperty, barcode); }
			set { SetProperty(telepenEncodingProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeUspsFim")]
		[LocalizedDisplayName("PropertiesDictionary.NameUspsFimPattern")]
		[LocalizedDescription("PropertiesDictionary.DescUspsFimPattern")]
		public FIM UspsFimPattern
		{
			get { return GetProperty(uspsFimPatternProperty, barcode); }
			set { SetProperty(uspsFimPatternProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeUspsHorizontalBars")]
		[LocalizedDisplayName("PropertiesDictionary.NameUspsHorizontalBarsCount")]
		[LocalizedDescription("PropertiesDictionary.DescUspsHorizontalBarsCount")]
		public int UspsHorizontalBarsCount
		{
			get { return GetProperty(uspsHorizontalBarsCountProperty, barcode); }
			set { SetProperty(uspsHorizontalBarsCountProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameDisplayChecksum")]
		[LocalizedDescription("PropertiesDictionary.DescDisplayChecksum")]
		public bool DisplayChecksum
		{
			get { return GetProperty(displayChecksumProperty, barcode); }
			set { SetProperty(displayChecksumProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameDisplayHumanReadable")]
		[LocalizedDescription("PropertiesDictionary.DescDisplayHumanReadable")]
		public bool DisplayHumanReadable
		{
			get { return GetProperty(displayHumanReadableProperty, barcode); }
			set { SetProperty(displayHumanReadableProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameDisplayStartStopChar")]
		[LocalizedDescription("PropertiesDictionary.DescDisplayStartStopChar")]
		public bool DisplayStartStopChar
		{
			get { return GetProperty(displayStartStopCharProperty, barcode); }
			set { SetProperty(displayStartStopCharProperty, barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameFontFamily")]
		[LocalizedDescription("PropertiesDictionary.DescFontFamily")]
		public FontFamily FontFamily
		{
			get { return GetProperty(fontFamilyProperty, barcode); }
			set { SetProperty(fontFamilyProperty, barcode, value); }
		}

		/// <summary>
		/// Family, style and weight are applied to the inner barcode, but size is read and written
		/// on the control.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameFontSize")]		
		[LocalizedDescription("PropertiesDictionary.DescFontSize")]
		public double FontSize
		{
            get { return GetProperty(fontSizeProperty, barcodeControl); }
			set { SetProperty(fontSizeProperty, barcodeControl, value); }
		}

		/// <summary>
		/// ReadOnly(true) only stops the grid from editing this value. The setter stays so that
		/// OnBarcodeControlPropertyChanged can assign the control's current value.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameScaledFontSize")]
		[LocalizedDescription("PropertiesDictionary.DescScaledFontSize")]
        [ReadOnly(true)]
		public double ScaledFontSize
		{
			get { return GetProperty(scaledFontSizeProperty, barcodeControl); }
			set { SetProperty(scaledFontSizeProperty, barcodeControl, value); }
		}                

		/// <summary>
		/// FontStyle and FontWeight are WPF structs, so each change reaches SetProperty as one
		/// whole value.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameFontStyle")]
		[LocalizedDescription("PropertiesDictionary.DescFontStyle")]
		public FontStyle FontStyle
		{
			get { return GetProperty(fontStyleProperty, barcode); }
			set { SetProperty(fontStyleProperty,barcode, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameFontWeight")]
		[LocalizedDescription("PropertiesDictionary.DescFontWeight")]
		public FontWeight FontWeight
		{
            get { return GetProperty(fontWeightProperty, barcode); }
			set { SetProperty(fontWeightProperty,barcode, value); }
		}

		/// <summary>
		/// The application's own Alignment enum is named in full, which keeps it apart from any
		/// Alignment type brought in by the other using directives.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameHumanReadableAlignment")]
		[LocalizedDescription("PropertiesDictionary.DescHumanReadableAlignment")]
		public LandeVio.UI.Controls.Alignment HumanReadableAlignment
		{
			get { return GetProperty(humanReadableAlignmentProperty, barcodeControl); }
			set { SetProperty(humanReadableAlignmentProperty, barcodeControl, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameHumanReadableColor")]
		[LocalizedDescription("PropertiesDictionary.DescHumanReadableColor")]
		public Brush HumanReadableColor
		{
			get { return GetProperty(humanReadableColorProperty,barcode); }
			set { SetProperty(humanReadableColorProperty, barcode, value); }
		}

		/// <summary>
		/// Like alignment and size, the offset belongs to the control rather than the inner
		/// barcode.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryHumanReadable")]
		[LocalizedDisplayName("PropertiesDictionary.NameHumanReadableOffset")]
		[LocalizedDescription("PropertiesDictionary.DescHumanReadableOffset")]
		public double HumanReadableOffset
		{
			get { return GetProperty(humanReadableOffsetProperty, barcodeControl); }
			set { SetProperty(humanReadableOffsetProperty, barcodeControl, value); }
		}

		/// <summary>
		/// Symbology is set on the control, not on the captured barcode. The symbology-specific
		/// settings above still go to the barcode.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]
		[LocalizedDisplayName("PropertiesDictionary.NameSymbology")]
		[LocalizedDescription("PropertiesDictionary.DescSymbology")]
		public Symbology Symbology
		{
			get { return GetProperty(symbologyProperty, barcodeControl); }
			set { SetProperty(symbologyProperty, barcodeControl, value); }
		}
		
		/// <summary>
		/// All four quiet zones go to the control. Each accepts any double, including zero or
		/// negative, with no check in this class.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQuietZone")]
		[LocalizedDisplayName("PropertiesDictionary.NameQuietZoneLeft")]
		[LocalizedDescription("PropertiesDictionary.DescQuietZoneLeft")]
		public double QuietZoneLeft
		{
			get { return GetProperty(quietZoneLeftProperty, barcodeControl); }
			set { SetProperty(quietZoneLeftProperty, barcodeControl, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQuietZone")]
		[LocalizedDisplayName("PropertiesDictionary.NameQuietZoneTop")]
		[LocalizedDescription("PropertiesDictionary.DescQuietZoneTop")]
		public double QuietZoneTop
		{
			get { return GetProperty(quietZoneTopProperty, barcodeControl); }
			set { SetProperty(quietZoneTopProperty, barcodeControl, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQuietZone")]
		[LocalizedDisplayName("PropertiesDictionary.NameQuietZoneRight")]
		[LocalizedDescription("PropertiesDictionary.DescQuietZoneRight")]
		public double QuietZoneRight
		{
			get { return GetProperty(quietZoneRightProperty, barcodeControl); }
			set { SetProperty(quietZoneRightProperty, barcodeControl, value); }
		}

		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeQuietZone")]
		[LocalizedDisplayName("PropertiesDictionary.NameQuietZoneBottom")]
		[LocalizedDescription("PropertiesDictionary.DescQuietZoneBottom")]
		public double QuietZoneBottom
		{
			get { return GetProperty(quietZoneBottomProperty, barcodeControl); }
			set { SetProperty(quietZoneBottomProperty, barcodeControl, value); }
		}		

		/// <summary>
		/// Called with the element being edited. Only a BarcodeUserControl gives the properties
		/// their targets. For any other target, the two fields keep whatever they held before, and
		/// only the base setup runs.
		/// </summary>
		public override void SetupShapeBindings(object target)
		{            
            if (target is BarcodeUserControl)
            {
                // The fields are assigned before base.SetupShapeBindings, so the accessors already
                // have their targets if the base setup reads them.
                barcodeControl = target as BarcodeUserControl;                                
                // The inner barcode is read once here. Later accessors keep using this instance
                // rather than reading barcodeControl.Barcode again.
                barcode = barcodeControl.Barcode;
                barcodeControl.PropertyChanged += OnBarcodeControlPropertyChanged;
            }            
			base.SetupShapeBindings(target);
		}

        /// <summary>
        /// Runs for every property change the control raises and filters by name. Sender is ignored
        /// because the handler always reads from barcodeControl.
        /// </summary>
        private void OnBarcodeControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // String.Equals compares exactly and case-sensitively, so a notification raised under
            // any other spelling is not mirrored.
            if (e.PropertyName.Equals("ScaledFontSize"))
            {
                // Assigning through the property rather than a field sends the value to
                // SetProperty with barcodeControl as the target, the same path the other setters
                // use.
                ScaledFontSize = barcodeControl.ScaledFontSize;
            }
        }        
	}
}
