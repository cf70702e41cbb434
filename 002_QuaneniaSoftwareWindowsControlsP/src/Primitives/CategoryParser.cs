using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides properties and methods which parse category names.
	/// </summary>
	public static class CategoryParser {
		// Fields
		private static Regex regex;

		/// <summary>
		/// Initializes the <see cref="CategoryParser"/> class.
		/// </summary>
		static CategoryParser() {
			// A part is either quoted (dots inside it belong to the part) or runs up to the next dot.
			// Parse reads the part from group 1, the only group captured under ExplicitCapture.
			regex = new Regex(@"""(?<part>[^""]*)""|(?<part>[^"".]+)", RegexOptions.ExplicitCapture);
		}

		/// <summary>
		/// Gets whether a category name is equal to a set of category name parts.
		/// </summary>
		/// <param name="categoryName">The category name.</param>
		/// <param name="categoryParts">The category name parts.</param>
		/// <returns><c>true</c> if the category name is equal to a set of category name parts; otherwise, <c>false</c>.</returns>
		public static bool AreEqual(string categoryName, IList<string> categoryParts) {
			if (categoryParts == null)
				return categoryName == null;
			if (categoryName == null)
				return false;

			int index = 0;
			foreach (string part in Parse(categoryName)) {
				if (index >= categoryParts.Count)
					return false;
				if (String.Compare(part, categoryParts[index++], StringComparison.CurrentCulture) != 0)
					return false;
			}
			return index == categoryParts.Count;
		}

		/// <summary>
		/// Parses a text string into a series of category name parts.
		/// </summary>
		/// <param name="text">The text to parse.</param>
		/// <returns>The series of individual category name parts.</returns>
		public static IEnumerable<string> Parse(string text) {
			MatchCollection matches = regex.Matches(text);
			if (matches.Count == 0) {
				yield return text;
				yield break;
			}

			foreach (Match match in matches) {
				if (match.Success & match.Groups.Count == 2) {
					string value = match.Groups[1].Value.Trim();
					if (!String.IsNullOrEmpty(value)) {
						yield return value;
					}
				}
			}
		}
	}
}
