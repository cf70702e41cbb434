namespace LandeVio.Core.Label
{
	using System;

	/// <summary>
	/// How a design relates to a second side: the label type, whether the reverse side prints
	/// rotated, and the path of the design attached as the other side.
	/// </summary>
	[Serializable]
	public sealed class DoubleSidedLabelType
	{
		public LabelType LabelType { get; set; }

		public ReverseSide RotateDuplexPrint { get; set; }

		public string AttachedTemplatePath { get; set; }
	}
}
