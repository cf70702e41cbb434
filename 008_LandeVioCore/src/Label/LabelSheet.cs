namespace LandeVio.Core.Label
{
	using System;

	/// <summary>
	/// The sheet the labels sit on: paper, margins, the grid of labels and its gaps, in template
	/// units (25400 per inch), plus the thermal transfer settings of the sheet.
	/// </summary>
	[Serializable]
	public sealed class LabelSheet
	{
		public LabelSheet()
		{
			Columns = 1;
			Rows = 1;
			ColumnGroups = 1;
			RowGroups = 1;
		}

		/// <summary>Name of a <see cref="LabelPaperSizes"/> member, or "User Set Size".</summary>
		public string PaperSize { get; set; }

		public double PaperWidth { get; set; }

		public double PaperLength { get; set; }

		public LabelOrientation Orientation { get; set; }

		public double MarginTop { get; set; }

		public double MarginLeft { get; set; }

		public double MarginRight { get; set; }

		public double MarginBottom { get; set; }

		public int Columns { get; set; }

		public int Rows { get; set; }

		public double ColumnGap { get; set; }

		public double RowGap { get; set; }

		public int ColumnGroups { get; set; }

		public int RowGroups { get; set; }

		public double ColumnGroupGap { get; set; }

		public double RowGroupGap { get; set; }

		public bool TTEnable { get; set; }

		public LabelMedia TTMedia { get; set; }

		public double TTGapOffset { get; set; }

		public double TTGapWidth { get; set; }
	}
}
