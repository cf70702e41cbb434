/*
 * Models a legacy label document as plain data classes for System.Xml.Serialization. XmlSerializer
 * builds a LandeVioProObjects from the root element, filling its single child objects and one list
 * per drawing-object kind. Each nested class maps its XML attributes to typed properties. Apart
 * from get/set, the only behaviour is the -1 column defaults set in the TableBarcode and TableText
 * constructors.
 */
namespace LandeVio.Import.LegacyObjects {
	using System.Collections.Generic;
	using System.Xml.Serialization;

	/// <summary>
	/// XmlRootAttribute names only the document element. Child element names come from each
	/// property's XmlElementAttribute, so T-prefixed XML names map to differently named properties;
	/// for example, a TGrRectObject child lands in Rect. The list properties use
	/// XmlElementAttribute rather than XmlArray, so their items appear as repeated sibling elements
	/// directly under the root, with no wrapper element.
	/// </summary>
	[XmlRootAttribute("LandeVioProObjects")]
	public sealed class LandeVioProObjects {
		/// <summary>
		/// No field has an initializer, so a single object such as labelOptions stays null when its
		/// element is absent from the document.
		/// </summary>
		private LabelOptions labelOptions;
		private Label label;
		private HelpLines helpLines;
		private List<VerticalHelpLine> verticalHelpLines;
		private List<HorizontalHelpLine> horizontalHelpLines;
		private List<Rect> rect;
		private List<RoundRect> roundRect;
		private List<Line> line;
		private List<Ellipse> ellipse;
		private List<StandardTriangle> standardTriangle;
		private List<WarningTriangle> warningTriangle;
		private List<ConstantImage> constantImage;
		private List<TableImage> tableImage;
		private List<ConstantText> constantText;
		private List<TableText> tableText;
		private List<IncrementalText> incrementalText;
		private List<DateText> dateText;
		private List<ConstantBarcode> constantBarcode;
		private List<TableBarcode> tableBarcode;
		private List<DateBarcode> dateBarcode;
		private List<IncrementalBarcode> incrementalBarcode;
		
		[System.Xml.Serialization.XmlElementAttribute("LabelOptions")]
		public LabelOptions LabelOptions {
			get {
				return this.labelOptions;
			}
			set {
				this.labelOptions = value;
			}
		}
		
		/// <summary>
		/// The XML element is TLabel, not Label. A document with a Label element leaves this
		/// property unset, because XmlSerializer skips unknown elements by default.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("TLabel")]
		public Label Label {
			get {
				return this.label;
			}
			set {
				this.label = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("THelpLines")]
		public HelpLines HelpLines {
			get {
				return this.helpLines;
			}
			set {
				this.helpLines = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TVerHelpLine")]
		public List<VerticalHelpLine> VerticalHelpLines {
			get {
				return this.verticalHelpLines;
			}
			set {
				this.verticalHelpLines = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("THorHelpLine")]
		public List<HorizontalHelpLine> HorizontalHelpLines {
			get {
				return this.horizontalHelpLines;
			}
			set {
				this.horizontalHelpLines = value;
			}
		}
		
		/// <summary>
		/// On reading, TGrRectObject elements interleaved with other kinds are still collected into
		/// this one list. On writing, XmlSerializer emits each list as one block in property
		/// declaration order, so the original interleaving of object kinds is not reproduced on a
		/// round trip.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("TGrRectObject")]
		public List<Rect> Rect {
			get {
				return this.rect;
			}
			set {
				this.rect = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrRoundRectObject")]
		public List<RoundRect> RoundRect {
			get {
				return this.roundRect;
			}
			set {
				this.roundRect = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrLineObject")]
		public List<Line> Line {
			get {
				return this.line;
			}
			set {
				this.line = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrEllipseObject")]
		public List<Ellipse> Ellipse {
			get {
				return this.ellipse;
			}
			set {
				this.ellipse = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrStdTriangleObject")]
		public List<StandardTriangle> StandardTriangle {
			get {
				return this.standardTriangle;
			}
			set {
				this.standardTriangle = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrWarningTriangleObject")]
		public List<WarningTriangle> WarningTriangle {
			get {
				return this.warningTriangle;
			}
			set {
				this.warningTriangle = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrConstImageObject")]
		public List<ConstantImage> ConstantImage {
			get {
				return this.constantImage;
			}
			set {
				this.constantImage = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrTableImageObject")]
		public List<TableImage> TableImage {
			get {
				return this.tableImage;
			}
			set {
				this.tableImage = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrConstTextObject")]
		public List<ConstantText> ConstantText {
			get {
				return this.constantText;
			}
			set {
				this.constantText = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrTableTextObject")]
		public List<TableText> TableText {
			get {
				return this.tableText;
			}
			set {
				this.tableText = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrIncrementalTextObject")]
		public List<IncrementalText> IncrementalText {
			get {
				return this.incrementalText;
			}
			set {
				this.incrementalText = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrDateTextObject")]
		public List<DateText> DateText {
			get {
				return this.dateText;
			}
			set {
				this.dateText = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrConstBarcodeObject")]
		public List<ConstantBarcode> ConstantBarcode {
			get {
				return this.constantBarcode;
			}
			set {
				this.constantBarcode = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrTableBarcodeObject")]
		public List<TableBarcode> TableBarcode {
			get {
				return this.tableBarcode;
			}
			set {
				this.tableBarcode = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrDateBarcodeObject")]
		public List<DateBarcode> DateBarcode {
			get {
				return this.dateBarcode;
			}
			set {
				this.dateBarcode = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TGrIncrementalBarcodeObject")]
		public List<IncrementalBarcode> IncrementalBarcode {
			get {
				return this.incrementalBarcode;
			}
			set {
				this.incrementalBarcode = value;
			}
		}
	}
	
	/// <summary>
	/// Holds document-wide settings read as attributes of the LabelOptions element rather than as
	/// child elements.
	/// </summary>
	public sealed class LabelOptions {
		private int key;
		private bool locked;
		private bool showGrid;
		private int scale;
		
		[System.Xml.Serialization.XmlAttributeAttribute("key")]
		public int Key {
			get {
				return this.key;
			}
			set {
				this.key = value;
			}
		}
		
		/// <summary>
		/// The property is Lock, the field is locked and the XML attribute is dwLock. The value
		/// must be an xs:boolean literal (true, false, 1 or 0); otherwise deserialization fails.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("dwLock")]
		public bool Lock {
			get {
				return this.locked;
			}
			set {
				this.locked = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("bShowGrid")]
		public bool ShowGrid {
			get {
				return this.showGrid;
			}
			set {
				this.showGrid = value;
			}
		}
		
		/// <summary>
		/// Any integer is accepted, including zero or negative values; no range is enforced here.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("iScale")]
		public int Scale {
			get {
				return this.scale;
			}
			set {
				this.scale = value;
			}
		}
	}
	
	/// <summary>
	/// Only the end point is declared here. Non-numeric text in xend or yend makes XmlSerializer
	/// fail, because both map to int.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrLineObject")]
	public sealed class Line : GrObject {
		private int xEnd;
		private int yEnd;
		
		[System.Xml.Serialization.XmlAttributeAttribute("xend")]
		public int XEnd {
			get {
				return this.xEnd;
			}
			set {
				this.xEnd = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("yend")]
		public int YEnd {
			get {
				return this.yEnd;
			}
			set {
				this.yEnd = value;
			}
		}
	}
	
	/// <summary>
	/// Extends Rect with a single cornerRadius attribute; all other serialized members come from
	/// Rect.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrRoundRectObject")]
	public sealed class RoundRect : Rect {
		private int radius;
		
		[System.Xml.Serialization.XmlAttributeAttribute("cornerRadius")]
		public int Radius {
			get {
				return this.radius;
			}
			set {
				this.radius = value;
			}
		}
	}
	
	/// <summary>
	/// Unsealed and subclassed by StandardTriangle and WarningTriangle. Its root name
	/// TGrTriangleObject applies only when a TriangleBase is itself the serialized root. Under
	/// LandeVioProObjects, the element names come from the TGrStdTriangleObject and
	/// TGrWarningTriangleObject property mappings instead.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrTriangleObject")]
	public class TriangleBase : Rect {
		private int radius;
		private int orientation;
		
		/// <summary>
		/// This radius is read from dwRadius, unlike RoundRect's cornerRadius. The two are
		/// therefore not interchangeable in XML, even though both are named Radius in code.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("dwRadius")]
		public int Radius {
			get {
				return this.radius;
			}
			set {
				this.radius = value;
			}
		}
		
		/// <summary>
		/// Kept as a raw integer; no mapping of its values is defined in this file.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("orientation")]
		public int Orientation {
			get {
				return this.orientation;
			}
			set {
				this.orientation = value;
			}
		}
	}
	
	/// <summary>
	/// Adds no members. As a distinct type it gets its own root name and list while sharing every
	/// attribute with WarningTriangle.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrStdTriangleObject")]
	public sealed class StandardTriangle : TriangleBase {
	}
	
	/// <summary>
	/// Carries five column slots plus delimiter and case settings. TableText declares the same
	/// attribute names, so a change to one mapping has to be repeated in the other for both kinds
	/// to keep reading the same files.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrTableBarcodeObject")]
	public sealed class TableBarcode : BarcodeBase {
		private int column0;
		private int column1;
		private int column2;
		private int column3;
		private int column4;
		private int delimiter;
		private string userDelimiter;
		private bool forceDelimiter;
		private bool makeUpperCase;
		
		/// <summary>
		/// XmlSerializer runs this parameterless constructor before applying attributes, so a
		/// missing columnsN attribute leaves -1 instead of the int default 0. For example, an
		/// element with only columns0="2" yields Column0 = 2 and Column1 to Column4 = -1. On
		/// writing, all five attributes are emitted, including any -1 values.
		/// </summary>
		public TableBarcode() {
			this.Column0 = -1;
			this.Column1 = -1;
			this.Column2 = -1;
			this.Column3 = -1;
			this.Column4 = -1;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns0")]
		public int Column0 {
			get {
				return this.column0;
			}
			set {
				this.column0 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns1")]
		public int Column1 {
			get {
				return this.column1;
			}
			set {
				this.column1 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns2")]
		public int Column2 {
			get {
				return this.column2;
			}
			set {
				this.column2 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns3")]
		public int Column3 {
			get {
				return this.column3;
			}
			set {
				this.column3 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns4")]
		public int Column4 {
			get {
				return this.column4;
			}
			set {
				this.column4 = value;
			}
		}
		
		/// <summary>
		/// Not seeded by the constructor, so a missing delimiter attribute reads as 0, unlike the
		/// column slots.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("delimiter")]
		public int Delimiter {
			get {
				return this.delimiter;
			}
			set {
				this.delimiter = value;
			}
		}
		
		/// <summary>
		/// Stays null when szUserDelimiter is absent, since nothing initializes it. XmlSerializer
		/// also omits the attribute when writing a null value.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("szUserDelimiter")]
		public string UserDelimiter {
			get {
				return this.userDelimiter;
			}
			set {
				this.userDelimiter = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("bForcedDelimiter")]
		public bool ForceDelimiter {
			get {
				return this.forceDelimiter;
			}
			set {
				this.forceDelimiter = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("bMakeUpperCase")]
		public bool MakeUpperCase {
			get {
				return this.makeUpperCase;
			}
			set {
				this.makeUpperCase = value;
			}
		}
	}
	
	/// <summary>
	/// Has a single imgColumn slot and no constructor default, so a missing attribute reads as
	/// column 0 rather than -1 as in the text and barcode table types.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrTableImageObject")]
	public sealed class TableImage : ImageBase {
		private int column;
		
		[System.Xml.Serialization.XmlAttributeAttribute("imgColumn")]
		public int Column {
			get {
				return this.column;
			}
			set {
				this.column = value;
			}
		}
	}
	
	/// <summary>
	/// Uses exactly the same attribute names as TableBarcode but derives from MultiTextBase, so the
	/// same columnsN, delimiter and case attributes are read for text objects.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrTableTextObject")]
	public sealed class TableText : MultiTextBase {
		private int column0;
		private int column1;
		private int column2;
		private int column3;
		private int column4;
		private int delimiter;
		private string userDelimiter;
		private bool forceDelimiter;
		private bool makeUpperCase;
		
		/// <summary>
		/// Same -1 seeding as TableBarcode: after deserialization an absent columnsN attribute
		/// stays -1, which keeps it distinct from an explicit column 0.
		/// </summary>
		public TableText() {
			this.Column0 = -1;
			this.Column1 = -1;
			this.Column2 = -1;
			this.Column3 = -1;
			this.Column4 = -1;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns0")]
		public int Column0 {
			get {
				return this.column0;
			}
			set {
				this.column0 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns1")]
		public int Column1 {
			get {
				return this.column1;
			}
			set {
				this.column1 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns2")]
		public int Column2 {
			get {
				return this.column2;
			}
			set {
				this.column2 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns3")]
		public int Column3 {
			get {
				return this.column3;
			}
			set {
				this.column3 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("columns4")]
		public int Column4 {
			get {
				return this.column4;
			}
			set {
				this.column4 = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("delimiter")]
		public int Delimiter {
			get {
				return this.delimiter;
			}
			set {
				this.delimiter = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("szUserDelimiter")]
		public string UserDelimiter {
			get {
				return this.userDelimiter;
			}
			set {
				this.userDelimiter = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("bForcedDelimiter")]
		public bool ForceDelimiter {
			get {
				return this.forceDelimiter;
			}
			set {
				this.forceDelimiter = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("bMakeUpperCase")]
		public bool MakeUpperCase {
			get {
				return this.makeUpperCase;
			}
			set {
				this.makeUpperCase = value;
			}
		}
	}
	
	/// <summary>
	/// Adds nothing to HelpLineBase. Its distinct type gives the TVerHelpLine elements their own
	/// list on the root object.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TVerHelpLine")]
	public sealed class VerticalHelpLine : HelpLineBase {
	}
	
	/// <summary>
	/// Identical in shape to StandardTriangle; in XML only the element name
	/// TGrWarningTriangleObject tells the two apart.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("TGrWarningTriangleObject")]
	public sealed class WarningTriangle : TriangleBase {
	}
}
