// Stand-in for the vendor shared library's theme support (QuaneniaSoftware.Windows.Themes), written from
// the callers in 001 (GetLocationUri), 002 and 004 (themed dictionaries and their registrars).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// The names of the themes that themed dictionaries are written for.
	/// </summary>
	public enum CommonThemeName
	{
		Default,
		AeroNormalColor,
		Classic,
		LunaHomestead,
		LunaMetallic,
		LunaNormalColor,
		Office2007Black,
		Office2007Blue,
		Office2007Silver,
		Office2010Black,
		Office2010Blue,
		Office2010Silver,
		RoyaleNormalColor,
	}

	/// <summary>
	/// A resource dictionary that belongs to a group of control resources and is written for one theme.
	/// </summary>
	public abstract class ThemedResourceDictionary : ResourceDictionary
	{
		/// <summary>Gets the name of the group (one per control family) the dictionary belongs to.</summary>
		public abstract string Group { get; }

		/// <summary>Gets the location of the XAML that holds the dictionary's resources.</summary>
		public abstract Uri LocationUri { get; }

		/// <summary>Gets the name of the theme the dictionary is written for.</summary>
		public abstract string Theme { get; }

		/// <summary>
		/// Returns the relative pack URI of a XAML file compiled into the given assembly.
		/// </summary>
		public static Uri GetLocationUri(Assembly assembly, string relativePath)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly");
			return new Uri(string.Format(CultureInfo.InvariantCulture, "/{0};component/{1}",
				assembly.GetName().Name, (relativePath ?? string.Empty).TrimStart('/')), UriKind.Relative);
		}
	}

	/// <summary>
	/// Registers the themed dictionaries that one assembly holds with the <see cref="ThemeManager"/>.
	/// </summary>
	public abstract class AssemblyThemedResourceDictionaryRegistrar
	{
		public abstract void Register();
	}

	/// <summary>
	/// Keeps the table of themed dictionary types by theme and group.
	/// </summary>
	public static class ThemeManager
	{
		private static readonly Dictionary<string, Type> registrations = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		private static string GetKey(string theme, string group)
		{
			return theme + "|" + group;
		}

		/// <summary>Registers the dictionary type used for a group under a theme; a later call replaces it.</summary>
		public static void Register(string theme, string group, Type dictionaryType)
		{
			if (theme == null) throw new ArgumentNullException("theme");
			if (group == null) throw new ArgumentNullException("group");
			if (dictionaryType == null) throw new ArgumentNullException("dictionaryType");
			if (!typeof(ThemedResourceDictionary).IsAssignableFrom(dictionaryType))
				throw new ArgumentException("The type must derive from ThemedResourceDictionary.", "dictionaryType");
			lock (registrations)
				registrations[GetKey(theme, group)] = dictionaryType;
		}
	}
}
