/*
 * Translates the members of an enum type into display strings, and display strings back into
 * members, using two dictionaries built by reflection. Reading DisplayNames rebuilds both
 * dictionaries from scratch; Convert and ConvertBack build them on first use and afterwards only
 * look values up. A member's string comes from its DictionaryString attribute, either a resource
 * entry or a literal value. Failing that, it comes from the override entries or the shared enum
 * string lookup, and members left with no string are dropped. For FontStyles and FontWeights,
 * whose values are static properties rather than enum fields, the values are read from those
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;
using System.Windows;
using LandeVio.Core;
using System.Collections;
using System.Reflection;
using LandeVio.UI.Converters;
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace App.Printing
{
    /// <summary>
    /// Provides conversion from enumerations to string resources and vice versa.
    /// </summary>
    /// <example>
    /// This sample shows how to use this component to pair the <see cref="FontStyle"/> enum and corresponding <see cref="string"/> [editorsource language="xml"]
    /// <Window.Resources>
    ///     <local:EnumDictionaryConverter x:Key="enumDictionaryConverter" Type="{x:Type FontStyles}" DictionaryName="{x:Static styleControls:Resources.General}" />
    /// </Window.Resources>
    /// <!--…--> 
    /// <TextBlock Style="{DynamicResource DefaultTextStyle}" FontStyle="{Binding Source={x:Static constantsProvider:ConstantsProvider.GetInstance}, Path=DefaultFontStyle, Converter={StaticResource enumDictionaryConverter}}" /> 
    /// </example>
    [ContentProperty("OverriddenDisplayEntries")]
    sealed class EnumDictionaryConverter : IValueConverter
    {
        /// <summary>
        /// _type holds the type whose values are translated. _runtimeType holds the static class
        /// that exposes those values as properties, and is set only for FontStyles and FontWeights.
        /// </summary>
        private Type _type;
        private Type _runtimeType;
        /// <summary>
        /// Typed Dictionary instances behind the IDictionary interface, built in DisplayNames. Each
        /// string maps to one value and each value to one string.
        /// </summary>
        private IDictionary _enumStringDictionary;
        private IDictionary _stringEnumDictionary;
        private List<EnumDisplayEntry> _enumDisplayEntries;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumDictionaryConverter"/> class.
        /// </summary>
        public EnumDictionaryConverter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumDictionaryConverter"/> class.
        /// </summary>
        /// <param name="type">Type of the enumeration to use in the conversion.</param>
        public EnumDictionaryConverter(Type type)
        {
            // Stores the type directly, without the checks and font mapping done by the Type
            // setter, so _runtimeType stays null on this path.
            _type = type;
        }
        
        /// <summary>
        /// Gets and sets the dictionary name manually, used for backwards compatibility
        /// </summary>
        [Obsolete]
        public string DictionaryName { get; set; }

        /// <summary>
        /// Gets or sets the type of the enumeration to use during the conversions.
        /// </summary>
        /// <exception cref="ArgumentException"><i>value</i> must be an enum type.</exception>
        public Type Type
        {
            get
            {
                return _type;
            }
            set
            {
                // FontStyles and FontWeights are static classes whose properties return FontStyle
                // and FontWeight values. The value type is therefore kept in _type and the class
                // in _runtimeType, for the property scan in DisplayNames.
                if (value == typeof(FontStyles))
                {
                    _runtimeType = value;
                    _type = typeof(FontStyle);
                }
                else if (value == typeof(FontWeights))
                {
                    _runtimeType = value;
                    _type = typeof(FontWeight);
                }
                else if (!value.IsEnum)
                {
                    throw new ArgumentException("value represents type which is not an enum.");
                }
                else
                {
                    _type = value;
                }
            }
        }


        /// <summary>
        /// Gets a read-only collection of the strings contained in the conversion dictionary.
        /// </summary>
        public ReadOnlyCollection<string> DisplayNames
        {
            get
            {
                // Creates Dictionary<T, string> here and Dictionary<string, T> below for T =
                // _type, so keys compare as the real value type; any dictionaries from an earlier
                // read are discarded.
                Type enumStringType = typeof(Dictionary<,>).GetGenericTypeDefinition().MakeGenericType(_type, typeof(string));
                _enumStringDictionary = (IDictionary)Activator.CreateInstance(enumStringType);

                _stringEnumDictionary = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).GetGenericTypeDefinition().MakeGenericType(typeof(string), _type));
                // For an enum, the public static fields are exactly its members; a type without
                // any falls through to the property scan below.
                var fieldInfo = _type.GetFields(BindingFlags.Public | BindingFlags.Static);
                foreach (var @field in fieldInfo)
                {
                    var dictionaryStringAttribute = (DictionaryStringAttribute[])@field.GetCustomAttributes(typeof(DictionaryStringAttribute), false);
                    // An attribute string wins. GetDisplayStringFromResource is asked only when
                    // there is no attribute, or when its resource entry is not found and GetString
                    // returns null.
                    var dictionaryString = GetDictionaryString(dictionaryStringAttribute);

                    var value = @field.GetValue(null);
                    if (dictionaryString == null)
                        dictionaryString = GetDisplayStringFromResource(value);
                    // Members with a null string are left out of both dictionaries. If two members
                    // have the same string, the second Add throws ArgumentException, so display
                    // strings must differ.
                    if (dictionaryString != null)
                    {
                        _enumStringDictionary.Add(value, dictionaryString);
                        _stringEnumDictionary.Add(dictionaryString, value);
                    }
                }

                // if the enum doesn't contain any fields I need to check the types static properties
                if (fieldInfo.Length == 0)
                {
                    // Reads every public property of the holder class with no target object, as
                    // static properties; this needs _runtimeType to have been set through the Type
                    // property.
                    PropertyInfo[] properties = _runtimeType.GetProperties();
                    foreach (var info in properties)
                    {
                        var value = info.GetValue(null, null);
                        string dictionaryString = GetDisplayStringFromResource(value);
                        // Unlike the field path, this path skips an empty string as well as null.
                        if (!string.IsNullOrEmpty(dictionaryString))
                        {
                            // Several properties can return equal values, as FontWeights.Normal
                            // and FontWeights.Regular do. A value already added keeps the string
                            // of the first property seen.
                            if (!_enumStringDictionary.Contains(value))
                            {
                                _enumStringDictionary.Add(value, dictionaryString);
                                _stringEnumDictionary.Add(dictionaryString, value);
                            }
                        }
                    }
                }

                // Returns a read-only copy of the strings, in the dictionary's enumeration order.
                return new List<string>((IEnumerable<string>)_enumStringDictionary.Values).AsReadOnly();
            }
        }

        #region IValueConverter Members
        /// <summary>
        /// Converts the enum type to a <see cref="string"/> according to the type previously passed into the <see cref="EnumDictionaryConverter.Type"/> property.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // Builds the dictionaries on first use; only the side effect of reading DisplayNames
            // is needed. If every member was left out, the dictionary stays empty and is rebuilt
            // on every call.
            if (_enumStringDictionary == null || _enumStringDictionary.Count == 0)
            {
                var displayNames = DisplayNames;
            }
            // A value missing from the dictionary gives null, because the non-generic IDictionary
            // indexer of Dictionary returns null instead of throwing.
            return _enumStringDictionary[value];
        }

        /// <summary>
        /// Converts a <see cref="string"/> into an enum type.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            if (_stringEnumDictionary == null || _stringEnumDictionary.Count == 0)
            {
                var displayNames = DisplayNames;
            }

            // An unknown string returns the input itself: "xyz" comes back as "xyz", not as an
            // enum value.
            var convertedValue = _stringEnumDictionary[value];
            return convertedValue != null ? _stringEnumDictionary[value] : value;
        }

        /// <summary>
        /// Collection of the display enum entry items which specify which enum names should be ignored and what they should be represented by.
        /// </summary>
        public List<EnumDisplayEntry> OverriddenDisplayEntries
        {
            get
            {
                // The list is created on first read, so XAML content elements, which the
                // ContentProperty attribute routes here, land in the same list that
                // GetDisplayStringFromResource reads. Entries must be in place before the
                // dictionaries are built; later additions take effect only when DisplayNames is
                // read again.
                var localEnumDisplayEntries = _enumDisplayEntries;
                if (localEnumDisplayEntries == null)
                {
                    localEnumDisplayEntries = _enumDisplayEntries = new List<EnumDisplayEntry>();
                }
                return localEnumDisplayEntries;
            }
        }
        #endregion

        /// <summary>
        /// Gets the localized string from the dictionary attribute.
        /// </summary>
        /// <param name="dictionaryStringAttribute">Attribute providing the resources.</param>
        /// <returns>Output <see cref="string"/>.</returns>
        private string GetDictionaryString(DictionaryStringAttribute[] dictionaryStringAttribute)
        {
            if (dictionaryStringAttribute == null || dictionaryStringAttribute.Length == 0)
            {
                return null;
            }
            // Only the first attribute counts. A non-empty ResourceKey is looked up as "Resource_"
            // plus the key in the General strings for the current UI culture, and a missing entry
            // gives null. Without a key, the attribute's literal Value is used.
            var firstAttribute = dictionaryStringAttribute[0];
            if (!string.IsNullOrEmpty(firstAttribute.ResourceKey))
            {
                var resources = LandeVio.UI.Core.Resources.Strings.General.ResourceManager;
                return resources.GetString("Resource_" + firstAttribute.ResourceKey);
            }
            return firstAttribute.Value;
        }
        /// <summary>
        /// Converts the enum value to a display <see cref="string"/>.
        /// </summary>
        /// <param name="enumValue">Enum value to translate.</param>
        /// <returns>"Display" string.</returns>
        private string GetDisplayStringFromResource(object enumValue)
        {
            // Once any override entry exists, the shared enum string lookup is no longer used. A
            // member with a matching entry gets its DisplayString, or null when ExcludeFromDisplay
            // is set. Every other member shows its plain name.
            if (_enumDisplayEntries != null && _enumDisplayEntries.Count > 0)
            {
                var entry = _enumDisplayEntries.Find(c =>
                {
                    // Each entry's EnumValue text is parsed by member name or number as _type, or
                    // by property name of _runtimeType, then compared by Equals with the member
                    // being looked up.
                    var parsedEnumValue = _runtimeType != null ? _runtimeType.GetProperty(c.EnumValue).GetValue(null, null) : Enum.Parse(_type, c.EnumValue);
                    return enumValue.Equals(parsedEnumValue);
                });
                if (entry != null)
                {
                    if (entry.ExcludeFromDisplay)
                    {
                        return null;
                    }
                    return entry.DisplayString;
                }
                return _runtimeType != null ? enumValue.ToString() : Enum.GetName(_type, enumValue);
            }
            var enumString = LandeVio.UI.EnumDictionary.GetEnumString(enumValue);
            // A lookup result that begins with "Enum_" is replaced by an empty string.
            if (enumString.StartsWith("Enum_"))
            {
                return string.Empty;
            }
            return enumString;
        }
    }
}
