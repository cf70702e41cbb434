namespace LandeVio.Core.Label
{
	using System;

	/// <summary>
	/// A label template: the label (<see cref="LabelData"/>), the sheet it sits on
	/// (<see cref="LabelSheet"/>) and the printer settings used when it is printed.
	/// Saved with the design, so it is serializable.
	/// </summary>
	[Serializable]
	public sealed class LabelTemplate
	{
		[NonSerialized]
		private object printAutomationContext;

		public LabelTemplate(string type, string name, string description, LabelData labelData, LabelSheet sheetData, LabelFeed feedDirection)
		{
			Type = type;
			Name = name;
			Description = description;
			LabelData = labelData ?? new LabelData();
			SheetData = sheetData ?? new LabelSheet();
			FeedDirection = feedDirection;
			CutEvery = 1;
		}

		/// <summary>The template family.</summary>
		public string Type { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		/// <summary>Name of the printer last used for the template; empty when none.</summary>
		public string Printer { get; set; }

		public LabelData LabelData { get; set; }

		public LabelSheet SheetData { get; set; }

		public LabelFeed FeedDirection { get; set; }

		public double HeatSetting { get; set; }

		public double PrintSpeed { get; set; }

		public double PerforationDepth { get; set; }

		public PerforateAfter PerforateAfter { get; set; }

		public PerforateBefore PerforateBefore { get; set; }

		public CutterMode CutterMode { get; set; }

		public CutOperation CutOperation { get; set; }

		/// <summary>Number of labels between two cuts.</summary>
		public int CutEvery { get; set; }

		public double CutOffset1 { get; set; }

		public double CutOffset2 { get; set; }

		public SensorType SensorType { get; set; }

		public double GapHeight { get; set; }

		public double OffsetX { get; set; }

		public double OffsetY { get; set; }

		/// <summary>Number of labels on one sheet: columns times rows.</summary>
		public int LabelsPerSheet
		{
			get { return SheetData.Columns * SheetData.Rows; }
		}

		/// <summary>The automation run the template is being printed for; not saved.</summary>
		public object PrintAutomationContext
		{
			get { return printAutomationContext; }
			set { printAutomationContext = value; }
		}

		/// <summary>
		/// Turns the sheet to the given orientation. The paper width and length change places
		/// when the orientation changes.
		/// </summary>
		public void SetOrientation(LabelOrientation orientation)
		{
			if (SheetData.Orientation == orientation)
			{
				return;
			}
			double width = SheetData.PaperWidth;
			SheetData.PaperWidth = SheetData.PaperLength;
			SheetData.PaperLength = width;
			SheetData.Orientation = orientation;
		}

		/// <summary>
		/// The template used for embosser (ElteTix) jobs: one card per sheet, fed normally.
		/// </summary>
		public static LabelTemplate ElteTixTemplate()
		{
			var sheet = new LabelSheet { PaperSize = LabelPaperSizes.User.ToString() };
			return new LabelTemplate("ElteTix", "ElteTix", string.Empty, new LabelData(), sheet, LabelFeed.Normal);
		}
	}
}
