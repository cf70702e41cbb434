/*
 * Read-only payload describing a fill-sequence request, carried by FillSequenceEvent. All thirteen
 * values are set once through the constructor, and every setter is private, so a published
 * instance cannot change afterwards. No value is checked or converted: Start and Stop stay
 * strings, and Type stays a raw integer.
 */
using System;

namespace LandeVio.UI
{
    public sealed class FillSequenceParameters
    {
        private String _prefix;
        private String _suffix;
        private Int32 _type;
        private String _start;
        private String _stop;
        private Int32 _increment;
        private Int32 _repeat;
        private Int32 _sets;
        private Int32 _skip;
        private Boolean _isLocateNextCell;
        private Boolean _isReverseOrder;
        private Boolean _isInsertRows;
        private Boolean _isLeadingZeros;

        /// <summary>
        /// Callers pass arguments by position, and the booleans come in the order isInsertRows,
        /// isLocateNextCell, isReverseOrder, isLeadingZeros. Swapping two of them still compiles,
        /// because all four share one type.
        /// </summary>
        public FillSequenceParameters(String prefix, String suffix, Int32 type, String start, String stop, Int32 increment, Int32 repeat, Int32 sets, Int32 skip, Boolean isInsertRows, Boolean isLocateNextCell, Boolean isReverseOrder, Boolean isLeadingZeros)
        {
            // Any value is stored as given, including null strings and zero or negative counts.
            this.Prefix = prefix;
            this.Suffix = suffix;
            this.Type = type;
            this.Start = start;
            this.Stop = stop;
            this.Increment = increment;
            this.Repeat = repeat;
            this.Sets = sets;
            this.Skip = skip;
            this.IsInsertRows = isInsertRows;
            this.IsLocateNextCell = isLocateNextCell;
            this.IsReverseOrder = isReverseOrder;
            this.IsLeadingZeros = isLeadingZeros;
        }

        public String Prefix
        {
            get { return this._prefix; }
            private set { this._prefix = value; }
        }

        public String Suffix
        {
            get { return this._suffix; }
            private set { this._suffix = value; }
        }

        /// <summary>
        /// Type is a bare integer. How each value is read is left to the event's subscribers.
        /// </summary>
        public Int32 Type
        {
            get { return this._type; }
            private set { this._type = value; }
        }

        /// <summary>
        /// Start and Stop are kept as text, so any parsing and range checks happen in the code that
        /// consumes this object.
        /// </summary>
        public String Start
        {
            get { return this._start; }
            private set { this._start = value; }
        }

        public String Stop
        {
            get { return this._stop; }
            private set { this._stop = value; }
        }

        /// <summary>
        /// Increment, Repeat, Sets and Skip are stored without any bounds.
        /// </summary>
        public Int32 Increment
        {
            get { return this._increment; }
            private set { this._increment = value; }
        }

        public Int32 Repeat
        {
            get { return this._repeat; }
            private set { this._repeat = value; }
        }

        public Int32 Sets
        {
            get { return this._sets; }
            private set { this._sets = value; }
        }

        public Int32 Skip
        {
            get { return this._skip; }
            private set { this._skip = value; }
        }

        /// <summary>
        /// Like every other property, this boolean is fixed at construction.
        /// </summary>
        public Boolean IsInsertRows
        {
            get { return this._isInsertRows; }
            private set { this._isInsertRows = value; }
        }

        public Boolean IsLocateNextCell
        {
            get { return this._isLocateNextCell; }
            private set { this._isLocateNextCell = value; }
        }


        public Boolean IsReverseOrder
        {
            get { return this._isReverseOrder; }
            private set { this._isReverseOrder = value; }
        }

        public Boolean IsLeadingZeros
        {
            get { return this._isLeadingZeros; }
            private set { this._isLeadingZeros = value; }
        }
    }
}
