/*
 * Parses a binary legacy grid file into header fields, per-column widths and flags, and a list of
 * rows. LoadFromFile opens the file and passes the stream to LoadFromStream. LoadFromStream reads
 * everything in one forward pass through a single BinaryReader: the signature, then an optional
 * passcode and template, options, column count, widths, flags, row count, and then each row
 * through DataRow. The private setters and lists are filled only by that pass, and the public
 * properties expose the results afterwards. The layout is positional, so each read depends on
 * every earlier read having consumed exactly its bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LandeVio.Import.LegacyGrid
{
    public sealed class DataGrid
    {
        /// <summary>
        /// The file signature for LandeVioLegacy (standard variety)
        /// </summary>
        private const ushort LandeVioLegacyStandard = 0x4748;

        /// <summary>
        /// The file signature for LandeVioLegacy (Pro variety)
        /// </summary>
        private const ushort LandeVioLegacyPro = 0x4749;

        /// <summary>
        /// The column option value for standard columns
        /// </summary>
        public const ushort COL_STANDARD = 0x0000;

        /// <summary>
        /// The column option value for images
        /// </summary>
        public const ushort COL_IMAGE = 0x0001;

        /// <summary>
        /// The column option value for copy-counts
        /// </summary>
        public const ushort COL_COPIES = 0x0002;

        /// <summary>
        /// The column option value for "protected" columns
        /// </summary>
        public const ushort COL_PROTECTED = 0x10;

        /// <summary>
        /// Backing storage for Options
        /// </summary>
        private ushort _options = 0;

        /// <summary>
        /// Backing storage for NumRows
        /// </summary>
        private long _numRows = 0;

        /// <summary>
        /// Backing storage for NumColumns
        /// </summary>
        private int _numColumns = 0;

        /// <summary>
        /// Backing storage for IsLocked
        /// </summary>
        private bool _isLocked = false;

        /// <summary>
        /// Backing storage for Passcode
        /// </summary>
        private string _passCode = null;

        /// <summary>
        /// Backing storage for TemplatePath
        /// </summary>
        private string _template = null;

        /// <summary>
        /// Backing storage for ColumnWidth, though all items are *byte* widths, not *bits*
        /// </summary>
        private readonly List<int> columnWidths = new List<int>();

        /// <summary>
        /// Backing storage for Flags
        /// </summary>
        private readonly List<int> columnFlags = new List<int>();

        /// <summary>
        /// Backing storage for Rows
        /// </summary>
        private readonly List<DataRow> gridRows = new List<DataRow>();
        
        /// <summary>
        /// Creates a new (empty) legacy grid that can be loaded from a file
        /// </summary>
        public DataGrid()
        {
        }
        
        /// <summary>
        /// Gets the list of options applied to this document
        /// </summary>
        public ushort Options
        {
            get { return this._options; }
            private set { this._options = value; }
        }

        /// <summary>
        /// Gets the total count of rows in the grid
        /// </summary>
        public long NumRows
        {
            get { return this._numRows; }
            private set { this._numRows = value; }
        }

        /// <summary>
        /// Gets the number of columns in the grid
        /// </summary>
        public int NumColumns
        {
            get { return this._numColumns; }
            private set { this._numColumns = value; }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the document was locked
        /// </summary>
        public bool IsLocked
        {
            get { return this._isLocked; }
            private set { this._isLocked = value; }
        }

        /// <summary>
        /// Gets the stored document passcode
        /// </summary>
        public string Passcode
        {
            get { return this._passCode; }
            private set { this._passCode = value; }
        }

        /// <summary>
        /// Gets the stored template that was assigned to this document
        /// </summary>
        public string Template
        {
            get { return this._template; }
            private set { this._template = value; }
        }

        /// <summary>
        /// Gets the stored column widths for columns
        /// </summary>
        public int[] ColumnWidth
        {
            // ToArray builds a new array on every call, so callers can't change the stored widths
            // through the result.
            get { return (this.columnWidths.ToArray()); }
        }

        /// <summary>
        /// Gets the column flags for each column
        /// </summary>
        public int[] Flags
        {
            get { return (this.columnFlags.ToArray()); }
        }

        /// <summary>
        /// Gets the legacy rows that were parsed from the grid
        /// </summary>
        public IList<DataRow> Rows
        {
            // AsReadOnly wraps the live list, so the view reflects rows added by any later load
            // but can't be written through.
            get { return (this.gridRows.AsReadOnly()); }
        }

        /// <summary>
        /// Loads a legacy grid from a file
        /// </summary>
        public void LoadFromFile(string path)
        {
            // The file is opened read-only, and FileMode.Open throws if the file doesn't exist.
            using (Stream inputStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                this.LoadFromStream(inputStream);
            }
        }

        public void LoadFromStream(Stream stream)
        {
            // The using block disposes the caller's stream when loading ends, whether it succeeds
            // or throws, so the stream can't be read again afterwards.
            using (Stream inputStream = stream)
            {
                // Rewinding makes reading start at the signature whatever the stream's position
                // was, and a non-seekable stream throws here.
                stream.Seek(0, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    /* Ensure we're working with a LandeVio Legacy File */
                    ushort sig = (ushort) reader.ReadInt16();
                    // An unrecognised signature returns without an error and leaves every property
                    // at its default, such as zero columns and no rows.
                    if ((sig != LandeVioLegacyStandard) && (sig != LandeVioLegacyPro))
                    {   return;   }

                    /* If this is a pro file, obtain the passcode and template */
                    if (sig == LandeVioLegacyPro)
                    {
                        this.Passcode = __GetNextCharString(reader);
                        // A Pro file whose stored passcode has length zero stays unlocked.
                        if (!(String.IsNullOrEmpty(this.Passcode)))
                        {   this.IsLocked = true;   }
                        this.Template = __GetNextCharString(reader);
                    }

                    // From this point on, a truncated file makes ReadInt16 throw
                    // EndOfStreamException, and the fields already read stay set.
                    this.Options = (ushort) reader.ReadInt16();
                    // The cast through ushort keeps the count between 0 and 65535, so a stored
                    // 0xFFFF gives 65535 columns rather than -1.
                    this.NumColumns = (ushort) reader.ReadInt16();
                    // Stored widths are in bits and are rounded up to whole bytes: 20 becomes
                    // ceil(2.5) = 3, 16 becomes 2, and 0 stays 0.
                    for (int i = 0; i < this.NumColumns; ++i)
                    {
                        /* widths are stored in bytes, as later formats do */
                        int width = (int)Math.Ceiling((double)reader.ReadInt16() / 8.0);

                        // Widths, flags and rows are only appended here and never cleared, so a
                        // second load into the same instance adds its entries after those of the
                        // first load.
                        this.columnWidths.Add(width);
                    }

                    for (int i = 0; i < this.NumColumns; ++i)
                    {
                        // Each flag is sign-extended into an int, so a stored value of 0x8000 or
                        // above reads back as a negative number.
                        Int16 flag = reader.ReadInt16();
                        this.columnFlags.Add(flag);
                    }

                    /* Now that we've collected the header information, we can load the rows */
                    this.NumRows = reader.ReadInt32();

                    /* sanity check in case we're working with a file that's corrupt */
                    if (this.NumRows > 40000)
                    {   this.NumRows = 40000;   }
                    
                    // The loop is bounded by the 40000 cap. A negative stored count skips the loop
                    // but leaves NumRows negative. Each DataRow reads from the reader's current
                    // position, so rows are consumed strictly in file order.
                    for (int i = 0; i < this.NumRows; ++i)
                    {
                        DataRow row = new DataRow();
                        row.LoadRowFromReader(reader);
                        this.gridRows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the next string in the data stream (two bytes specifying length then the characters)
        /// </summary>
        private static string __GetNextCharString(BinaryReader reader)
        {
            // The prefix counts characters, not bytes. ReadChars decodes with the reader's
            // encoding, UTF-8 by default, so multibyte characters take more than length bytes.
            Int16 length = reader.ReadInt16();
            if (length == 0)
            {   return (string.Empty);   }

            // A negative length makes ReadChars throw ArgumentOutOfRangeException, and a stream
            // that ends early yields fewer characters than requested.
            char[] charvalues = reader.ReadChars(length);
            return (new string(charvalues));
        }
    }
}
