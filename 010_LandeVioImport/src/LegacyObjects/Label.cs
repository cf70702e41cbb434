/*
 * Holds one label sheet definition that XmlSerializer reads from a TLabel root element, with each
 * public property mapped to one XML attribute of that element. The serializer builds the object
 * through the parameterless constructor and then calls the setter of each property whose attribute
 * is present. Attributes that are absent leave the field defaults: null strings, zero numbers and
 * false flags. The properties only store and return their fields, with no validation or
 * cross-checks, so HasHeader and the header margins, for example, are never checked against each
 * other. PaperSizeName is the only logic: it turns the stored PaperSize number into a display name
 * from a private lookup table, which the serializer ignores because it is private.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LandeVio.Import.LegacyObjects
{
	/// <summary>
	/// This class was derived from an XMLRoot of TLabel
	/// </summary>
	[XmlRootAttribute("TLabel")]
	public sealed class Label
	{
		/// <summary>
		/// String fields start as null, and the serializer assigns only those whose attribute
		/// appears. A TLabel element without stPrinterPort, for example, leaves PrinterPort null
		/// rather than empty, so callers must handle null.
		/// </summary>
		private string _type = null;
		private string _name = null;
		private string _description = null;
		private string _printerName = null;
		private string _printerPort = null;
		private string _printerDriver = null;
		private string _table_name = null;
		/// <summary>
		/// Numeric and flag fields stay 0 or false when their attribute is missing. A missing
		/// dmPaperSize therefore leaves PaperSize at 0, which PaperSizeName maps to the empty first
		/// table entry rather than to a real size.
		/// </summary>
		private int _width = 0;
		private int _height = 0;
		private int _shape = 0;
		private int _rrRadius = 0;
		private int _paperSize = 0;
		private int _paperLength = 0;
		private int _paperWidth = 0;
		private int _orientation = 0;
		private bool _hasHeader = false;
		/// <summary>
		/// The header and footer margins and heights are uint, so a negative value in these
		/// attributes makes the whole deserialization fail with an exception. The int margins and
		/// gaps accept negative values.
		/// </summary>
		private uint _headerTopMargin = 0;
		private uint _headerLeftMargin = 0;
		private uint _headerRightMargin = 0;
		private uint _headerHeight = 0;
		private int _marginLeft = 0;
		private int _marginTop = 0;
		private int _marginRight = 0;
		private int _marginBottom = 0;
		private int _columns = 0;
		private int _rows = 0;
		private int _columnGap = 0;
		private int _rowGap = 0;
		private int _columnGroupsCnt = 0;
		private int _columnGroupsGap = 0;
		private int _rowGroupsCnt = 0;
		private int _rowGroupsGap = 0;
		private bool _hasFooter = false;
		private uint _footerBottomMargin = 0;
		private uint _footerLeftMargin = 0;
		private uint _footerRightMargin = 0;
		private uint _footerHeight = 0;
		private bool _ttEnable = false;
		private int _ttMedia = 0;
		private int _ttGapWidth = 0;
		private int _ttGapOffset = 0;


        //this is an array of string descriptions of the paper sizes by offset integers 
        private string[] _paperSizes = new string[]
		{
			"", //offset = 0
			"Letter 8 1/2x11",
			"Letter Small 8 1/2x11",
			"Tabloid 11x17",
			"Ledger 17x11",
			"Legal 8 1/2x14",
			"Statement 5 1/2x8 1/2",
			"Executive 7 1/4x10 1/2",
			"A3 297x420mm",
			"A4 210x297mm",
			"A4 Small 210x297mm",
			"A5 148x210mm",
			"B4 (JIS) 250x354",
			"B5 (JIS) 182x257mm",
			"Folio 8 1/2x13",
			"Quarto 215x275mm",
			"10x14 in",
			"11x17 in",
			"Note 8 1/2x11 in",
			"Envelope #9 3 7/8x8 7/8",
			"Envelope #10 4 1/8x9 1/2",
			"Envelope #11 4 1/2x10 3/8",
			"Envelope #12 4 11/16x11",
			"Envelope #14 5x11 1/2",
			"C size sheet",
			"D size sheet",
			"E size sheet",
			"Envelope DL 110x220mm",
			"Envelope C5 162x229mm",
			"Envelope C3 324x458mm",
			"Envelope C4 229x324mm",
			"Envelope C6 114x162mm",
			"Envelope C65 114x229mm",
			"Envelope B4 250x353mm",
			"Envelope B5 176x250mm",
			"Envelope B6 176x125mm",
			"Envelope 110x230mm",
			"Envelope Monarch 3.875x7.5in",
			"6 3/4 Envelope 3 5/8x6 1/2in",
			"US Std Fanfold 14 7/8x11in",
			"German Std Fanfold 8 1/2x12in",
			"German Legal Fanfold 8 1/2x13in",
			"B4 (ISO) 250x353mm",
			"Japanese Postcard 100x148mm",
			"9x11 in",
			"10x11 in",
			"15x11 in",
			"Envelope Invite 220x220mm",
			"RESERVED--DO NOT USE",
			"RESERVED--DO NOT USE",
			"Letter Extra ",
			"Legal Extra ",
			"Tabloid Extra ",
			"A4 Extra ",
			"Letter Transverse ",
			"A4 Transverse 210 x 297 mm",
			"Letter Extra Transverse ",
			"A Plus ",
			"B Plus ",
			"Letter Plus ",
			"A4 Plus 210 x 330 mm",
			"A5 Transverse 148 x 210 mm",
			"B5 (JIS) Transverse 182 x 257 mm",
			"A3 Extra ",
			"A5 Extra ",
			"B5 (ISO) Extra ",
			"A2 420 x 594 mm",
			"A3 Transverse 297 x 420 mm",
			"A3 Extra Transverse "
		};

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the object before it
		/// assigns attributes. Removing it, or leaving only constructors that take parameters,
		/// makes the type unusable for import.
		/// </summary>
		public Label(){}

   
		/// <summary>
		/// this is the label type (inventory, production, hazard, product)
		/// </summary>
		[XmlAttribute("stType")]
		public string Type 
		{ 
		// Each property only stores and returns its field. The serializer includes a public
		// property only when it has both a getter and a setter, so dropping a setter would
		// silently stop that attribute from being read.
		get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

        /// <summary>
        /// Label name.
        /// </summary>
		[XmlAttribute("stName")]
		public string Name
		{ 
		get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

        /// <summary>
        /// Description of this label.
        /// </summary>
		[XmlAttribute("stDescr")]
		public string Description
		{ 
		get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

        /// <summary>
        /// The printer name, for example "HP LaserJet 4P".
        /// </summary>
		[XmlAttribute("stPrinterName")]
		public string PrinterName
		{ 
		get
			{
				return _printerName;
			}
			set
			{
				_printerName = value;
			}
		}

        /// <summary>
        /// The printer port, for example "LPT1:"
        /// </summary>
		[XmlAttribute("stPrinterPort")]
		public string PrinterPort
		{ 
		get
			{
				return _printerPort;
			}
			set
			{
				_printerPort = value;
			}
		}

        /// <summary>
        /// the printer driver, for example "HPPCL5E"
        /// </summary>
		[XmlAttribute("stPrinterDriver")]
		public string PrinterDriver
		{ 
		get
			{
				return _printerDriver;
			}
			set
			{
				_printerDriver = value;
			}
		}

        /// <summary>
        /// the table name.
        /// </summary>
		[XmlAttribute("sTableName")]
		public string TableName
		{ 
		get
			{
				return _table_name;
			}
			set
			{
				_table_name = value;
			}
		}

        /// <summary>
        /// this is width.
        /// </summary>
		[XmlAttribute("dwWidth")]
		public int Width
		{ 
		get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

        /// <summary>
        /// this is height.
        /// </summary>
		[XmlAttribute("dwHeight")]
		public int Height
		{ 
		get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}

        /// <summary>
        /// this is the label shape, rectangle or elliptical. 0 Rect, 1 RoundRect
        /// </summary>
        [XmlAttribute("shape")]
        public int Shape
		{ 
		get
			{
				return _shape;
			}
			set
			{
				_shape = value;
			}
		}

        /// <summary>
        /// if RoundRect, this is the radii.
        /// </summary>
        [XmlAttribute("dwRRRadius")]
        public int RRRadius
		{ 
		get
			{
				return _rrRadius;
			}
			set
			{
				_rrRadius = value;
			}
		}

        /// <summary>
        /// An integer enum of paper size
        /// </summary>
        [XmlAttribute("dmPaperSize")]
        public int PaperSize
		{ 
		get
			{
				return _paperSize;
			}
			// Any int is accepted, including values outside the name table. Out-of-range numbers
			// are handled only when PaperSizeName is called, so the raw number survives import
			// unchanged.
			set
			{
				_paperSize = value;
			}
		}

        /// <summary>
        /// if Custom Paper, length.
        /// </summary>
        [XmlAttribute("dmPaperLength")]
        public int PaperLength
		{ 
		// PaperLength and PaperWidth keep whatever the XML held, even when PaperSize is not the
		// custom value 256. PaperSizeName never reads them, so a custom size gets a fixed name and
		// not its dimensions.
		get
			{
				return _paperLength;
			}
			set
			{
				_paperLength = value;
			}
		}

        /// <summary>
        /// if Custom Paper, width.
        /// </summary>
        [XmlAttribute("dmPaperWidth")]
        public int PaperWidth
		{ 
		get
			{
				return _paperWidth;
			}
			set
			{
				_paperWidth = value;
			}
		}

        /// <summary>
        /// Paper Orientation. 0 for Portrait, 1 for Landscape
        /// </summary>
        [XmlAttribute("dmOrientation")]
        public int Orientation
		{ 
		get
			{
				return _orientation;
			}
			set
			{
				_orientation = value;
			}
		}

        /// <summary>
        /// does this label have a header text string.
        /// </summary>
        [XmlAttribute("bHasHeader")]
        public bool HasHeader
		{ 
		// Bool attributes are parsed as xsd:boolean, so "true", "false", "1" and "0" are accepted.
		// Other text, such as "True" or "yes", makes deserialization fail.
		get
			{
				return _hasHeader;
			}
			set
			{
				_hasHeader = value;
			}
		}

        /// <summary>
        /// top margin of header text string
        /// </summary>
        [XmlAttribute("dwHeaderTopMargin")]
        public uint HeaderTopMargin
		{ 
		get
			{
				return _headerTopMargin;
			}
			set
			{
				_headerTopMargin = value;
			}
		}

        /// <summary>
        /// left margin of header text string
        /// </summary>
        [XmlAttribute("dwHeaderLeftMargin")]
        public uint HeaderLeftMargin
		{ 
		get
			{
				return _headerLeftMargin;
			}
			set
			{
				_headerLeftMargin = value;
			}
		}

        /// <summary>
        /// right margin of header text string
        /// </summary>
        [XmlAttribute("dwHeaderRightMargin")]
        public uint HeaderRightMargin
		{ 
		get
			{
				return _headerRightMargin;
			}
			set
			{
				_headerRightMargin = value;
			}
		}

        /// <summary>
        /// header label text block height.  note the height refers to the text block height, not to the total length of the
        /// header label element.
        /// </summary>
        [XmlAttribute("dwHeaderHeight")]
        public uint HeaderHeight
		{ 
		get
			{
				return _headerHeight;
			}
			set
			{
				_headerHeight = value;
			}
		}

        /// <summary>
        /// The left margin of where the label elements are placed.
        /// </summary>
        [XmlAttribute("dwMarginLeft")]
        public int MarginLeft
		{ 
		get
			{
				return _marginLeft;
			}
			set
			{
				_marginLeft = value;
			}
		}

        /// <summary>
        /// The top margin of where the label elements are placed.
        /// </summary>
        [XmlAttribute("dwMarginTop")]
        public int MarginTop
		{ 
		get
			{
				return _marginTop;
			}
			set
			{
				_marginTop = value;
			}
		}

        /// <summary>
        /// The right margin of where the label elements are placed.
        /// </summary>
        [XmlAttribute("dwMarginRight")]
        public int MarginRight
		{ 
		get
			{
				return _marginRight;
			}
			set
			{
				_marginRight = value;
			}
		}

        /// <summary>
        /// The bottom margin of where the label elements are placed.
        /// </summary>
        [XmlAttribute("dwMarginBottom")]
        public int MarginBottom
		{ 
		get
			{
				return _marginBottom;
			}
			set
			{
				_marginBottom = value;
			}
		}

        /// <summary>
        /// The columns of label elements.
        /// </summary>
        [XmlAttribute("columns")]
        public int Columns
		{ 
		// Columns, Rows and the group counts are stored as read, and zero or negative counts are
		// not rejected here. Any layout code that divides by them or loops over them must check
		// first.
		get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}

        /// <summary>
        /// The rows of label elements.
        /// </summary>
        [XmlAttribute("rows")]
        public int Rows
		{ 
		get
			{
				return _rows;
			}
			set
			{
				_rows = value;
			}
		}

        /// <summary>
        /// The gap between label columns.
        /// </summary>
        [XmlAttribute("dwColumnGap")]
        public int ColumnGap
		{ 
		get
			{
				return _columnGap;
			}
			set
			{
				_columnGap = value;
			}
		}

        /// <summary>
        /// The gap between label rows.
        /// </summary>
        [XmlAttribute("dwRowGap")]
        public int RowGap
		{ 
		get
			{
				return _rowGap;
			}
			set
			{
				_rowGap = value;
			}
		}

        /// <summary>
        /// The count of column groups (groups of where the label elements are placed in the page).
        /// </summary>
        [XmlAttribute("columnGroupsCnt")]
        public int ColumnGroupsCount
		{ 
		get
			{
				return _columnGroupsCnt;
			}
			set
			{
				_columnGroupsCnt = value;
			}
		}

        /// <summary>
        /// The gap between the groups of where the label elements are placed.
        /// </summary>
        [XmlAttribute("dwColumnGroupsGap")]
        public int ColumnGroupsGap
		{ 
		get
			{
				return _columnGroupsGap;
			}
			set
			{
				_columnGroupsGap = value;
			}
		}

        /// <summary>
        /// The count of groups of rows.
        /// </summary>
        [XmlAttribute("rowGroupsCnt")]
        public int RowGroupsCount
		{ 
		get
			{
				return _rowGroupsCnt;
			}
			set
			{
				_rowGroupsCnt = value;
			}
		}

        /// <summary>
        /// The gap between the groups of rows.
        /// </summary>
        [XmlAttribute("rowGroupsGap")]
        public int RowGroupsGap
		{ 
		// The XML attribute here is rowGroupsGap, without the dw prefix used by ColumnGroupsGap.
		// Names are matched exactly, so renaming it to follow the pattern would make existing
		// files import with 0 for this value and no error.
		get
			{
				return _rowGroupsGap;
			}
			set
			{
				_rowGroupsGap = value;
			}
		}

        /// <summary>
        /// Does the label have a footer string?
        /// </summary>
        [XmlAttribute("bHasFooter")]
        public bool HasFooter
		{ 
		get
			{
				return _hasFooter;
			}
			set
			{
				_hasFooter = value;
			}
		}
		 
        /// <summary>
        /// The bottom margin of footer string
        /// </summary>
        [XmlAttribute("dwFooterBottomMargin")]
        public uint FooterBottomMargin
		{ 
		get
			{
				return _footerBottomMargin;
			}
			set
			{
				_footerBottomMargin = value;
			}
		}

        /// <summary>
        /// the left margin of Footer string.
        /// </summary>
        [XmlAttribute("dwFooterLeftMargin")]
        public uint FooterLeftMargin
		{ 
		get
			{
				return _footerLeftMargin;
			}
			set
			{
				_footerLeftMargin = value;
			}
		}

        /// <summary>
        /// the right margin of the footer string.
        /// </summary>
        [XmlAttribute("dwFooterRightMargin")]
        public uint FooterRightMargin
		{ 
		get
			{
				return _footerRightMargin;
			}
			set
			{
				_footerRightMargin = value;
			}
		}

        /// <summary>
        /// the height of the footer text block.
        /// </summary>
        [XmlAttribute("dwFooterHeight")]
        public uint FooterHeight
		{ 
		get
			{
				return _footerHeight;
			}
			set
			{
				_footerHeight = value;
			}
		}

        /// <summary>
        /// Using a "Thermal Transfer" printer?
        /// </summary>
        [XmlAttribute("bTTEnable")]
        public bool TTEnable
		{ 
		// TTEnable is stored independently of TTMedia and the two gap values. They keep their XML
		// values even when TTEnable is false, so readers should test this flag before using them.
		get
			{
				return _ttEnable;
			}
			set
			{
				_ttEnable = value;
			}
		}

        /// <summary>
        /// 0 for thermal transfer, 1 for direct thermal. in reality, this doesn't affect
        /// the print, it goes simply to advise the user of what type of ribbons or materials
        /// should be use with the printer.
        /// </summary>
        [XmlAttribute("iTTMedia")]
        public int TTMedia
		{ 
		get
			{
				return _ttMedia;
			}
			set
			{
				_ttMedia = value;
			}
		}

        /// <summary>
        /// this is the the width between two notches to indicate the label start point.
        /// </summary>
        [XmlAttribute("dwTTGapWidth")]
        public int TTGapWidth
		{ 
		get
			{
				return _ttGapWidth;
			}
			set
			{
				_ttGapWidth = value;
			}
		}

        /// <summary>
        /// this is the width of the "gap" that will be sensed by a printer to indicate where the label starts. 
        /// </summary>
        [XmlAttribute("dwTTGapOffset")]
        public int TTGapOffset
		{ 
		get
			{
				return _ttGapOffset;
			}
			set
			{
				_ttGapOffset = value;
			}
		}

        /// <summary>
        /// Returns a display name for PaperSize in three steps: the two special values first, then
        /// a range check, then a table lookup. The special checks must come first because both
        /// numbers lie beyond the 69-entry table and would otherwise fall through to the empty
        /// result.
        /// </summary>
        public string PaperSizeName()
        {
			//for custom sizes, just return a literal; we cannot derived the custom size paper name from the stored
			//data, only from the printer.
			if (this._paperSize == 256)
			{
				return "Custom Size";
			}
			//we cannot do this either.
			if (this._paperSize == 32766)
			{
				// 32766 is tested separately from 256 and gets its own fixed text. Neither value
				// is looked up in the table.
				return "Last Used Custom Size";
			}
			// The table holds indices 0 to 68. So 69, any negative number, or any other value
			// outside that range returns an empty string instead of throwing an
			// IndexOutOfRangeException.
			if (this._paperSize < 0 || this._paperSize >= _paperSizes.Length)
			{
				return string.Empty;
			}
			// Index 9 returns "A4 210x297mm" and 1 returns "Letter 8 1/2x11". Index 0 returns the
			// empty first entry, so an empty result cannot tell an unset size from an unknown one.
			// Some entries end with a trailing space, such as "Letter Extra " at 50, which matters
			// if names are compared.
			return _paperSizes[this._paperSize];
		}
    }
}
