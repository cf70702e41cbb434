namespace LandeVio.Data.Model
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Orientation of a label stock as stored in <see cref="Label.Orientation"/>.
    /// </summary>
    public enum OrientationType
    {
        Landscape
    }

    /// <summary>
    /// Shape of a label as stored in <see cref="Label.Shape"/>: a round label is "Circle", as the
    /// label shape converter writes and reads it.
    /// </summary>
    public enum LabelShapeType
    {
        [Description("Circle")]
        Round
    }

    /// <summary>
    /// Thermal transfer print direction as stored in <see cref="Label.TTPrintDirection"/>:
    /// horizontal feed is "Right-Left", vertical feed is "Bottom-Top".
    /// </summary>
    public enum PrintDirection
    {
        [Description("Right-Left")]
        Ttha,

        [Description("Bottom-Top")]
        Ttva
    }

    public static class EnumHelper
    {
        /// <summary>
        /// Returns the text a label row stores for the value: the field's Description, or else its name.
        /// </summary>
        public static string GetFieldValue(Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            var attributes = field == null ? new object[0] : field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? ((DescriptionAttribute)attributes[0]).Description : name;
        }
    }
}
