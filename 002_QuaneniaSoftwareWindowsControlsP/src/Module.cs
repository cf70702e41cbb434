/// <summary>
/// Placeholder for the obfuscator's string table that TreeListViewColumnHeader.cs calls. The hidden strings are
/// not decoded: each call returns a stand-in token made from its index, never the hidden text.
/// </summary>
internal static class Module {
	internal static string a(string encoded, int index) {
		return "Module.a#" + index.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
