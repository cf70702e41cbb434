/*
 * WPF character run that keeps the string it was built from, exposed through Text.
 */
using System.Windows.Media.TextFormatting;

internal class PlainTextCharacters : TextCharacters
{
	private string text;

	public PlainTextCharacters(string text, TextRunProperties runProperties)
		: base(text, runProperties)
	{
		this.text = text;
	}

	internal string Text
	{
		get
		{
			return text;
		}
	}
}
