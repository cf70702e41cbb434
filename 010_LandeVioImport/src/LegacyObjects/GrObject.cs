using System.Xml.Serialization;

using A;

namespace LandeVio.Import.LegacyObjects {
    /// <summary>
    /// Abstract class that defines properties common to all objects.
    /// </summary>
    public abstract class GrObject {

        /// <summary>
        /// Coordinates are plain integers with no bounds check, so negative values are kept and
        /// serialized unchanged.
        /// </summary>
        private int m_xCoord;
        private int m_yCoord;
        private int m_lineWidth;
        /// <summary>
        /// Defaults to zero and is written to XML as an unsigned number in the "fgColor" attribute.
        /// </summary>
        private uint m_fgColor = 0;
        /// <summary>
        /// When true, the object is meant to stay off the printout; it defaults to false, so
        /// objects print unless the "bDontPrint" attribute sets it.
        /// </summary>
        private bool m_noprint = false;

        protected GrObject() {
        }

        /// <summary>
        /// Gets or sets the starting X coordinate of the object.
        /// </summary>
        [XmlAttribute("x")]
        public int X {
            get { return this.m_xCoord; }
            set { this.m_xCoord = value; }
        }

        /// <summary>
        /// Gets or sets the starting Y coordinate of the object.
        /// </summary>
        [XmlAttribute("y")]
        public int Y {
            get { return this.m_yCoord; }
            set { this.m_yCoord = value; }
        }

        /// <summary>
        /// No range is enforced here, so zero or negative widths are stored as given.
        /// </summary>
        [XmlAttribute("lineWidth")]
        public int LineWidth {
            get { return this.m_lineWidth; }
            set { this.m_lineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the foreground (user specified) color of the underlying object.
        /// </summary>
        [XmlAttribute("fgColor")]
        public uint ForegroundColor {
            get { return this.m_fgColor; }
            set { this.m_fgColor = value; }
        }

        [XmlAttribute("bDontPrint")]
        public bool DoNotPrint {
            get { return this.m_noprint; }
            set { this.m_noprint = value; }
        }
    }
}
