namespace LandeVio.Data.Converters
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Reflection;

    using LandeVio.Data.Model;

    /// <summary>
    /// Reads one row of a dBase label table into a <see cref="Label"/> of the given collection.
    /// Each column whose name matches a Label property (case is ignored) fills that property;
    /// empty (DBNull) cells leave the property at its default.
    /// </summary>
    public static class DBaseLabelConverter
    {
        public static Label Read(IDataRecord reader, string collectionName)
        {
            var label = new Label { CollectionName = collectionName };

            for (var i = 0; i < reader.FieldCount; i++)
            {
                var property = typeof(Label).GetProperty(reader.GetName(i).Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || !property.CanWrite || property.Name == "Id" || property.Name == "CollectionName" || property.DeclaringType != typeof(Label)) continue;

                var value = reader.GetValue(i);
                if (value == null || value == DBNull.Value) continue;

                property.SetValue(label, property.PropertyType == typeof(string)
                    ? Convert.ToString(value, CultureInfo.InvariantCulture).Trim()
                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
            }

            return label;
        }
    }
}
