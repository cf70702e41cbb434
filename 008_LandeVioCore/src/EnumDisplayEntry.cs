namespace LandeVio.Core
{
	/// <summary>
	/// Overrides how one enum member is shown in a list: <see cref="EnumValue"/> names the member,
	/// <see cref="DisplayString"/> is the text shown for it, and <see cref="ExcludeFromDisplay"/>
	/// leaves it out of the list.
	/// </summary>
	public sealed class EnumDisplayEntry
	{
		public string EnumValue { get; set; }

		public string DisplayString { get; set; }

		public bool ExcludeFromDisplay { get; set; }
	}
}
