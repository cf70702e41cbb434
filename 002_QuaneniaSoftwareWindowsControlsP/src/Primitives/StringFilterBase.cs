using System;
using System.Text.RegularExpressions;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a base class for filters that compare a string taken from a data accessor with <see cref="Value"/>.
	/// </summary>
	public abstract class StringFilterBase : DataFilter {

		// Dependency Properties
		public static readonly DependencyProperty OperationProperty;
		public static readonly DependencyProperty ValueProperty;

		static StringFilterBase() {
			// Register the dependency properties
			StringFilterBase.OperationProperty = DependencyProperty.Register("Operation", typeof(StringFilterOperation), typeof(StringFilterBase), new FrameworkPropertyMetadata(StringFilterOperation.Contains, new PropertyChangedCallback(OnOperationChanged)));
			StringFilterBase.ValueProperty = DependencyProperty.Register("Value", typeof(String), typeof(StringFilterBase), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnValueChanged)));
		}


		// Properties

		public StringFilterOperation Operation { get { return (StringFilterOperation)base.GetValue(StringFilterBase.OperationProperty); } set { base.SetValue(StringFilterBase.OperationProperty, value); } }

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public String Value { get { return (String)base.GetValue(StringFilterBase.ValueProperty); } set { base.SetValue(StringFilterBase.ValueProperty, value); } }


		// Methods

		/// <summary>
		/// Returns <c>true</c> when the source string does not pass the operation (the accessor is filtered out).
		/// Comparisons ignore case; a <c>null</c> <see cref="Value"/> counts as an empty string.
		/// </summary>
		protected bool Filter(string source) {
			return !StringFilterOperations.Matches(Operation, source ?? String.Empty, Value ?? String.Empty);
		}

		
		// Event Handlers
		private static void OnOperationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			StringFilterBase instance = d as StringFilterBase; // Get the underlying StringFilterBase instance
			instance.OnFilterChanged(); // Raise the OnFilterChanged event
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			StringFilterBase instance = d as StringFilterBase; // Get the underlying StringFilterBase instance
			instance.OnFilterChanged(); // Raise the OnFilterChanged event
		}
	}

	/// <summary>
	/// Applies a <see cref="StringFilterOperation"/> (kept apart from the WPF filter element).
	/// </summary>
	internal static class StringFilterOperations {

		/// <summary>
		/// Returns whether the source string passes the operation against the target string (case is ignored).
		/// </summary>
		internal static bool Matches(StringFilterOperation operation, string source, string target) {
			const StringComparison comparison = StringComparison.CurrentCultureIgnoreCase;
			switch (operation) {
				case StringFilterOperation.Equals:
					return String.Equals(source, target, comparison);
				case StringFilterOperation.NotEquals:
					return !String.Equals(source, target, comparison);
				case StringFilterOperation.Contains:
					return source.IndexOf(target, comparison) >= 0;
				case StringFilterOperation.NotContains:
					return source.IndexOf(target, comparison) < 0;
				case StringFilterOperation.StartsWith:
					return source.StartsWith(target, comparison);
				case StringFilterOperation.NotStartsWith:
					return !source.StartsWith(target, comparison);
				case StringFilterOperation.EndsWith:
					return source.EndsWith(target, comparison);
				case StringFilterOperation.NotEndsWith:
					return !source.EndsWith(target, comparison);
				case StringFilterOperation.RegexMatch:
					return Regex.IsMatch(source, target, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
				case StringFilterOperation.NotRegexMatch:
					return !Regex.IsMatch(source, target, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
				default:
					return true;
			}
		}
	}
}
