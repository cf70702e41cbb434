/*
 * Serializable holder of two independent flags, leading and trailing; note that the constructor
 * takes the trailing flag first, then the leading one.
 */
using System;

[Serializable]
internal class ClipboardMarker
{
	private bool isLeading;

	private bool isTrailing;

	internal ClipboardMarker(bool trailing, bool leading)
	{
		IsTrailing = trailing;
		IsLeading = leading;
	}

	internal bool IsLeading
	{
		get
		{
			return isLeading;
		}
		set
		{
			isLeading = value;
		}
	}

	internal bool IsTrailing
	{
		get
		{
			return isTrailing;
		}
		set
		{
			isTrailing = value;
		}
	}
}
