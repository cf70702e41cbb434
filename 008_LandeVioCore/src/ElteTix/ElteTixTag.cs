namespace LandeVio.Core.ElteTix
{
	/// <summary>
	/// An embosser tag (card) format: how many text lines and characters per line it takes, its
	/// size as sent to the embosser and the lowest vertical position a line may take.
	/// </summary>
	public sealed class ElteTixTag
	{
		public string Name { get; set; }

		public int Lines { get; set; }

		public int Characters { get; set; }

		public int Height { get; set; }

		public int Width { get; set; }

		public int VerticalMax { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
