/*
 * Exposes a barcode element's settings as typed properties that a property grid can list, group
 * and edit. Every getter forwards to GetProperty and every setter to SetProperty. Each call passes
 * a descriptor field, the object that holds the setting, and a generic pair made of that object's
 * type and the value type. Most settings live on the BarcodeProfessional held in barcode;
 * ConformToStandard, BarHeight and SpaceCorrection go instead to the BarcodeUserControl held in
 * barcodeControl. The accessors read those two fields on every call, so reads and edits act on
 * whichever objects the fields hold at that moment, while rectangle settings come from the
 * RectangleProperties base.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LandeVio.UI.Controls;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;
using Neodynamic.WPF;
using Assembly =  System.Reflection.Assembly;

namespace LandeVio.UI.Designer.Properties
{
	/// <seealso cref="LandeVio.UI.Designer.Properties.RectangleProperties" />		
	public partial class BarcodeConstantProperties : RectangleProperties
	{
		/// <summary>
		/// The three attributes give resource keys for the description, the group and the label,
		/// and their order on a property has no effect. The keys are plain strings, so the compiler
		/// never checks them and each must match its dictionary entry exactly. The type is written
		/// as Neodynamic.WPF.Stretch because System.Windows.Media, also imported, has its own
		/// Stretch, and the bare name would be ambiguous.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescStretch")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDisplayName("PropertiesDictionary.NameStretch")]		
		public Neodynamic.WPF.Stretch Stretch
		{
			// The value type argument is the property's own type, so no cast or conversion happens
			// in the accessor; the same holds for every property in this class.
			get { return GetProperty<BarcodeProfessional, Neodynamic.WPF.Stretch>(stretchProperty, barcode); }
			set { SetProperty<BarcodeProfessional, Neodynamic.WPF.Stretch>(stretchProperty, barcode, value); }
		}
	
		/// <summary>
		/// One of the three settings routed to barcodeControl rather than barcode, so its value
		/// follows the host control and not the barcode graphic.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDisplayName("PropertiesDictionary.NameConformToStandard")]		
		[LocalizedDescription("PropertiesDictionary.DescConformToStandard")]		
		public bool ConformToStandard
		{
			get { return GetProperty<BarcodeUserControl, bool>(conformToStandardProperty, barcodeControl); }
			set { SetProperty<BarcodeUserControl, bool>(conformToStandardProperty, barcodeControl, value); }
		}
	
		[LocalizedDescription("PropertiesDictionary.DescAntiAlias")]		
		[LocalizedDisplayName("PropertiesDictionary.NameAntiAlias")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		public bool AntiAlias
		{
			get { return GetProperty<BarcodeProfessional, bool>(antiAliasProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(antiAliasProperty, barcode, value); }
		}
	
		/// <summary>
		/// The Code39 group key uses the Barcode...Category spelling instead of the Category...
		/// prefix that most groups use. Keep it as written, since the lookup is by exact string.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescExtended")]		
		[LocalizedCategory("PropertiesDictionary.BarcodeCode39Category")]		
		[LocalizedDisplayName("PropertiesDictionary.NameExtended")]		
		public bool Extended
		{
			get { return GetProperty<BarcodeProfessional, bool>(extendedProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(extendedProperty, barcode, value); }
		}
	
		/// <summary>
		/// The properties that share the CategoryBarcodeAztecCode key are grouped by that key, not
		/// by their order in the class, so a grid that groups by category shows them together. The
		/// string passes through unchanged, and a null or empty value is not checked here.
		/// </summary>
		[LocalizedDisplayName("PropertiesDictionary.NameAztecCodeByteEncodingName")]		
		[LocalizedDescription("PropertiesDictionary.DescAztecCodeByteEncodingName")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeAztecCode")]		
		public string AztecCodeByteEncodingName
		{
			get { return GetProperty<BarcodeProfessional, string>(aztecCodeByteEncodingNameProperty, barcode); }
			set { SetProperty<BarcodeProfessional, string>(aztecCodeByteEncodingNameProperty, barcode, value); }
		}
	
		/// <summary>
		/// No range check is made on this side, so any int the grid produces reaches SetProperty as
		/// it is.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescAztecCodeErrorCorrection")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeAztecCode")]		
		[LocalizedDisplayName("PropertiesDictionary.NameAztecCodeErrorCorrection")]		
		public int AztecCodeErrorCorrection
		{
			get { return GetProperty<BarcodeProfessional, int>(aztecCodeErrorCorrectionProperty, barcode); }
			set { SetProperty<BarcodeProfessional, int>(aztecCodeErrorCorrectionProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameAztecCodeFormat")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeAztecCode")]		
		[LocalizedDescription("PropertiesDictionary.DescAztecCodeFormat")]		
		public AztecCodeFormat AztecCodeFormat
		{
			// The property has the same name as its enum type. In a type-argument position the
			// name is looked up only as a type, so the generic arguments mean the enum and not
			// this property.
			get { return GetProperty<BarcodeProfessional, AztecCodeFormat>(aztecCodeFormatProperty, barcode); }
			set { SetProperty<BarcodeProfessional, AztecCodeFormat>(aztecCodeFormatProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameAztecCodeModuleSize")]		
		[LocalizedDescription("PropertiesDictionary.DescAztecCodeModuleSize")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeAztecCode")]		
		public double AztecCodeModuleSize
		{
			// A double passes through unchecked here, so zero, negative or NaN values are not
			// filtered before SetProperty.
			get { return GetProperty<BarcodeProfessional, double>(aztecCodeModuleSizeProperty, barcode); }
			set { SetProperty<BarcodeProfessional, double>(aztecCodeModuleSizeProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeAztecCode")]		
		[LocalizedDisplayName("PropertiesDictionary.NameAztecCodeProcessTilde")]		
		[LocalizedDescription("PropertiesDictionary.DescAztecCodeProcessTilde")]		
		public bool AztecCodeProcessTilde
		{
			get { return GetProperty<BarcodeProfessional, bool>(aztecCodeProcessTildeProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(aztecCodeProcessTildeProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameAztecCodeRune")]		
		[LocalizedDescription("PropertiesDictionary.DescAztecCodeRune")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeAztecCode")]		
		public int AztecCodeRune
		{
			// Like the other int settings, any value, negative included, is forwarded without a
			// check.
			get { return GetProperty<BarcodeProfessional, int>(aztecCodeRuneProperty, barcode); }
			set { SetProperty<BarcodeProfessional, int>(aztecCodeRuneProperty, barcode, value); }
		}
	
		[LocalizedDescription("PropertiesDictionary.DescBarcodeAlignment")]		
		[LocalizedDisplayName("PropertiesDictionary.NameBarcodeAlignment")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		public BarcodeAlignment BarcodeAlignment
		{
			// The same property-named-after-its-type pattern as AztecCodeFormat; the type argument
			// resolves to the enum.
			get { return GetProperty<BarcodeProfessional, BarcodeAlignment>(barcodeAlignmentProperty, barcode); }
			set { SetProperty<BarcodeProfessional, BarcodeAlignment>(barcodeAlignmentProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameAddChecksum")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDescription("PropertiesDictionary.DescAddChecksum")]		
		public bool AddChecksum
		{
			get { return GetProperty<BarcodeProfessional, bool>(addChecksumProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(addChecksumProperty, barcode, value); }
		}
	
		/// <summary>
		/// Background is a Brush, so it can carry a solid, gradient or image brush, while BarColor
		/// below is a single Color value. The two go through different descriptors and are edited
		/// separately.
		/// </summary>
		[LocalizedDisplayName("PropertiesDictionary.NameBackground")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDescription("PropertiesDictionary.DescBackground")]		
		public Brush Background
		{
			get { return GetProperty<BarcodeProfessional, Brush>(backgroundProperty, barcode); }
			set { SetProperty<BarcodeProfessional, Brush>(backgroundProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDisplayName("PropertiesDictionary.NameBarColor")]		
		[LocalizedDescription("PropertiesDictionary.DescBarColor")]		
		public Color BarColor
		{
			// Color is a struct, so the getter hands back a copy. To change one channel, read the
			// value, modify it and assign the whole value back through the setter.
			get { return GetProperty<BarcodeProfessional, Color>(barColorProperty, barcode); }
			set { SetProperty<BarcodeProfessional, Color>(barColorProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameBarHeight")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDescription("PropertiesDictionary.DescBarHeight")]		
		public double BarHeight
		{
			// BarHeight is stored on the host control rather than on the barcode graphic, so it is
			// read from barcodeControl.
			get { return GetProperty<BarcodeUserControl, double>(barHeightProperty, barcodeControl); }
			set { SetProperty<BarcodeUserControl, double>(barHeightProperty, barcodeControl, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDescription("PropertiesDictionary.DescBarWidth")]		
		[LocalizedDisplayName("PropertiesDictionary.NameBarWidth")]		
		public double BarWidth
		{
			// BarWidth and BarRatio sit beside BarHeight in the grid but target barcode, so the
			// three size settings live on two different objects.
			get { return GetProperty<BarcodeProfessional, double>(barWidthProperty, barcode); }
			set { SetProperty<BarcodeProfessional, double>(barWidthProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameBarRatio")]		
		[LocalizedDescription("PropertiesDictionary.DescBarRatio")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		public double BarRatio
		{
			get { return GetProperty<BarcodeProfessional, double>(barRatioProperty, barcode); }
			set { SetProperty<BarcodeProfessional, double>(barRatioProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDescription("PropertiesDictionary.DescSpaceCorrection")]		
		[LocalizedDisplayName("PropertiesDictionary.NameSpaceCorrection")]		
		public int SpaceCorrection
		{
			// The last of the three host-control settings; an int goes through without a range
			// check.
			get { return GetProperty<BarcodeUserControl, int>(spaceCorrectionProperty, barcodeControl); }
			set { SetProperty<BarcodeUserControl, int>(spaceCorrectionProperty, barcodeControl, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcode")]		
		[LocalizedDescription("PropertiesDictionary.DescCode")]		
		[LocalizedDisplayName("PropertiesDictionary.NameCode")]		
		public string Code
		{
			// The encoded content is a plain string; this accessor does not check null, empty or
			// characters the symbology cannot encode.
			get { return GetProperty<BarcodeProfessional, string>(codeProperty, barcode); }
			set { SetProperty<BarcodeProfessional, string>(codeProperty, barcode, value); }
		}
	
		/// <summary>
		/// The EAN/UPC group holds DisplayLightMarginIndicator, UseGuardBars and GuardBarHeight.
		/// They are declared apart, but the shared key groups them.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeEanUpc")]		
		[LocalizedDisplayName("PropertiesDictionary.NameDisplayLightMarginIndicator")]		
		[LocalizedDescription("PropertiesDictionary.DescDisplayLightMarginIndicator")]		
		public bool DisplayLightMarginIndicator
		{
			get { return GetProperty<BarcodeProfessional, bool>(displayLightMarginIndicatorProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(displayLightMarginIndicatorProperty, barcode, value); }
		}
	
		/// <summary>
		/// Bearer bar style and width share the CategoryBearerBars key. The style is an enum from
		/// the barcode library, so the grid can offer its members as choices.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryBearerBars")]		
		[LocalizedDescription("PropertiesDictionary.DescBearerBarStyle")]		
		[LocalizedDisplayName("PropertiesDictionary.NameBearerBarStyle")]		
		public BearerBarStyle BearerBarStyle
		{
			get { return GetProperty<BarcodeProfessional, BearerBarStyle>(bearerBarStyleProperty, barcode); }
			set { SetProperty<BarcodeProfessional, BearerBarStyle>(bearerBarStyleProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameBearerBarWidth")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBearerBars")]		
		[LocalizedDescription("PropertiesDictionary.DescBearerBarWidth")]		
		public double BearerBarWidth
		{
			// The width is forwarded unchecked, like the other doubles.
			get { return GetProperty<BarcodeProfessional, double>(bearerBarWidthProperty, barcode); }
			set { SetProperty<BarcodeProfessional, double>(bearerBarWidthProperty, barcode, value); }
		}
	
		/// <summary>
		/// Codabar start and stop use the same CodabarStartStopChar enum but separate descriptors,
		/// so either end can be changed without touching the other.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescCodabarStartChar")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeCodabar")]		
		[LocalizedDisplayName("PropertiesDictionary.NameCodabarStartChar")]		
		public CodabarStartStopChar CodabarStartChar
		{
			get { return GetProperty<BarcodeProfessional, CodabarStartStopChar>(codabarStartCharProperty, barcode); }
			set { SetProperty<BarcodeProfessional, CodabarStartStopChar>(codabarStartCharProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameCodabarStopChar")]		
		[LocalizedDescription("PropertiesDictionary.DescCodabarStopChar")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeCodabar")]		
		public CodabarStartStopChar CodabarStopChar
		{
			get { return GetProperty<BarcodeProfessional, CodabarStartStopChar>(codabarStopCharProperty, barcode); }
			set { SetProperty<BarcodeProfessional, CodabarStartStopChar>(codabarStopCharProperty, barcode, value); }
		}
	
		/// <summary>
		/// The Code128 group key again uses the Barcode...Category spelling and must stay as
		/// written.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.BarcodeCode128Category")]		
		[LocalizedDescription("PropertiesDictionary.DescCode128CharSet")]		
		[LocalizedDisplayName("PropertiesDictionary.NameCode128CharSet")]		
		public Code128 Code128CharSet
		{
			get { return GetProperty<BarcodeProfessional, Code128>(code128CharSetProperty, barcode); }
			set { SetProperty<BarcodeProfessional, Code128>(code128CharSetProperty, barcode, value); }
		}
	
		/// <summary>
		/// The key spells Code16K with a capital K while the property uses Code16kMode; the key's
		/// spelling is the one that must match the dictionary.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescCode16kMode")]		
		[LocalizedCategory("PropertiesDictionary.BarcodeCode16KCategory")]		
		[LocalizedDisplayName("PropertiesDictionary.NameCode16kMode")]		
		public Code16k Code16kMode
		{
			get { return GetProperty<BarcodeProfessional, Code16k>(code16kModeProperty, barcode); }
			set { SetProperty<BarcodeProfessional, Code16k>(code16kModeProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeEanUpc")]		
		[LocalizedDescription("PropertiesDictionary.DescUseGuardBars")]		
		[LocalizedDisplayName("PropertiesDictionary.NameUseGuardBars")]		
		public bool UseGuardBars
		{
			// Like every bool here, the value goes straight to SetProperty; nothing in this class
			// ties it to the other EAN/UPC settings.
			get { return GetProperty<BarcodeProfessional, bool>(useGuardBarsProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(useGuardBarsProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeEanUpc")]		
		[LocalizedDescription("PropertiesDictionary.DescGuardBarHeight")]		
		[LocalizedDisplayName("PropertiesDictionary.NameGuardBarHeight")]		
		public double GuardBarHeight
		{
			// The guard bar height is an unchecked double, so its relation to the bar height is
			// not enforced here.
			get { return GetProperty<BarcodeProfessional, double>(guardBarHeightProperty, barcode); }
			set { SetProperty<BarcodeProfessional, double>(guardBarHeightProperty, barcode, value); }
		}
	
		/// <summary>
		/// The Data Matrix group has six settings: encoding, format, byte encoding, tilde
		/// processing, module size and symbol count. All of them target barcode.
		/// </summary>
		[LocalizedDisplayName("PropertiesDictionary.NameDataMatrixEncoding")]		
		[LocalizedDescription("PropertiesDictionary.DescDataMatrixEncoding")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeDatamatrix")]		
		public DataMatrixEncoding DataMatrixEncoding
		{
			get { return GetProperty<BarcodeProfessional, DataMatrixEncoding>(dataMatrixEncodingProperty, barcode); }
			set { SetProperty<BarcodeProfessional, DataMatrixEncoding>(dataMatrixEncodingProperty, barcode, value); }
		}
	
		[LocalizedDescription("PropertiesDictionary.DescDataMatrixFormat")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeDatamatrix")]		
		[LocalizedDisplayName("PropertiesDictionary.NameDataMatrixFormat")]		
		public DataMatrixFormat DataMatrixFormat
		{
			get { return GetProperty<BarcodeProfessional, DataMatrixFormat>(dataMatrixFormatProperty, barcode); }
			set { SetProperty<BarcodeProfessional, DataMatrixFormat>(dataMatrixFormatProperty, barcode, value); }
		}
	
		[LocalizedDescription("PropertiesDictionary.DescDataMatrixByteEncoding")]		
		[LocalizedDisplayName("PropertiesDictionary.NameDataMatrixByteEncoding")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeDatamatrix")]		
		public string DataMatrixByteEncoding
		{
			// The byte-encoding name is a free string, so the grid does not restrict it to known
			// names, and any text is forwarded.
			get { return GetProperty<BarcodeProfessional, string>(dataMatrixByteEncodingProperty, barcode); }
			set { SetProperty<BarcodeProfessional, string>(dataMatrixByteEncodingProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeDatamatrix")]		
		[LocalizedDescription("PropertiesDictionary.DescDataMatrixProcessTilde")]		
		[LocalizedDisplayName("PropertiesDictionary.NameDataMatrixProcessTilde")]		
		public bool DataMatrixProcessTilde
		{
			get { return GetProperty<BarcodeProfessional, bool>(dataMatrixProcessTildeProperty, barcode); }
			set { SetProperty<BarcodeProfessional, bool>(dataMatrixProcessTildeProperty, barcode, value); }
		}
	
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeDatamatrix")]		
		[LocalizedDescription("PropertiesDictionary.DescDataMatrixModuleSize")]		
		[LocalizedDisplayName("PropertiesDictionary.NameDataMatrixModuleSize")]		
		public double DataMatrixModuleSize
		{
			// The module size is an unchecked double; zero or negative values reach SetProperty as
			// entered.
			get { return GetProperty<BarcodeProfessional, double>(dataMatrixModuleSizeProperty, barcode); }
			set { SetProperty<BarcodeProfessional, double>(dataMatrixModuleSizeProperty, barcode, value); }
		}
	
		[LocalizedDisplayName("PropertiesDictionary.NameDataMatrixSymbolCount")]		
		[LocalizedDescription("PropertiesDictionary.DescDataMatrixSymbolCount")]		
		[LocalizedCategory("PropertiesDictionary.CategoryBarcodeDatamatrix")]		
		public int DataMatrixSymbolCount
		{
			// The symbol count is the last setting in the class and, like the other ints, is
			// forwarded without a bounds check.
			get { return GetProperty<BarcodeProfessional, int>(dataMatrixSymbolCountProperty, barcode); }
			set { SetProperty<BarcodeProfessional, int>(dataMatrixSymbolCountProperty, barcode, value); }
		}
	}
}
