using System;
using System.Globalization;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Converts an empty string to a null reference.
	/// </summary>
	[ValueConversion(typeof(string), typeof(object))]
	public class StringEmptyToNullConverter : IValueConverter {

		private static readonly StringEmptyToNullConverter instance = new StringEmptyToNullConverter();

		/// <summary>
		/// Gets the static instance of the <see cref="StringEmptyToNullConverter"/> type.
		/// </summary>
		public static StringEmptyToNullConverter Instance {
			get {
				return instance;
			}
		}

		/// <summary>
		/// Converts an empty string to null.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value.
		/// If the method returns null, the valid null value is used.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			string s = value as string;
			if (s != null) {
				if (s.Length == 0) return null;
			}

			return value;
		}

		/// <summary>
		/// Converts a null value to an empty string.
		/// </summary>
		/// <param name="value">The value that is producedby the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value.
		/// If the method returns null, the valid null value is used.
		/// </returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			if (value == null) return string.Empty;
			return value;
		}

	}
}
