namespace LandeVio.Core.Label
{
	using System;

	/// <summary>
	/// Size and shape of one label, in template units (25400 per inch).
	/// </summary>
	[Serializable]
	public sealed class LabelData
	{
		public double Width { get; set; }

		public double Height { get; set; }

		/// <summary>Corner radius along X; used by rounded shapes.</summary>
		public double XRadius { get; set; }

		/// <summary>Corner radius along Y; used by rounded shapes.</summary>
		public double YRadius { get; set; }

		public LabelShape Shape { get; set; }
	}
}
