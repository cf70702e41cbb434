/*
 * Event data naming the column, its new value and the reason it changed; the constructor sets all
 * three, and outside code can only read them.
 */
using System;

namespace LandeVio.UI.Core
{
    public sealed class ActiveRowColumnValueChangedEventArgs : EventArgs
    {
        public ActiveRowColumnValueChangedEventArgs(string column, string value, ValueChangedReason reason)
        {
            this.Column = column;
            this.Value = value;
            this.Reason = reason;
        }

        public string Column { get; private set; }

        public string Value { get; private set; }

        public ValueChangedReason Reason { get; private set; }
    }
}
