/*
 * Records one collapsed spacer or placeholder: Offset is its formatter index, Length its document
 * length, and GetLastPosition the characters saved, Length - 1, which is -1 for length zero.
 */
using QuaneniaSoftware.Text.Tagging;

internal class TextRunSpan
{
	private int length;

	private TagSnapshotRange<IIntraTextSpacerTag> spacer;

	private int offset;

	public int Length
	{
		get
		{
			return length;
		}
		set
		{
			length = value;
		}
	}

	public int GetLastPosition()
	{
		return Length - 1;
	}

	public TagSnapshotRange<IIntraTextSpacerTag> Spacer
	{
		get
		{
			return spacer;
		}
		set
		{
			spacer = value;
		}
	}

	public int Offset
	{
		get
		{
			return offset;
		}
		set
		{
			offset = value;
		}
	}
}
