namespace LandeVio.Core.Helpers
{
	/// <summary>
	/// Conversions between the template unit of measure (UoM: 25400 per inch, 1000 per millimetre),
	/// inches, millimetres, centimetres, points and device-independent pixels (DIP: 96 per inch).
	/// </summary>
	public static class UoMHelper
	{
		private const double UoMPerInch = 25400.0;
		private const double UoMPerMm = 1000.0;
		private const double DipPerInch = 96.0;
		private const double MmPerInch = 25.4;
		private const double PointsPerInch = 72.0;

		public static double UomToDip(this double uom)
		{
			return uom / UoMPerInch * DipPerInch;
		}

		public static double UoMToInch(this double uom)
		{
			return uom / UoMPerInch;
		}

		public static double UoMToMM(this double uom)
		{
			return uom / UoMPerMm;
		}

		public static double InchToUoM(this double inch)
		{
			return inch * UoMPerInch;
		}

		public static double MmToUom(this double mm)
		{
			return mm * UoMPerMm;
		}

		public static double DipToInch(this double dip)
		{
			return dip / DipPerInch;
		}

		public static double DipToMm(this double dip)
		{
			return dip / DipPerInch * MmPerInch;
		}

		public static double DipToCm(this double dip)
		{
			return dip / DipPerInch * MmPerInch / 10.0;
		}

		public static double InchToDip(this double inch)
		{
			return inch * DipPerInch;
		}

		public static double CmToDip(this double cm)
		{
			return cm * 10.0 / MmPerInch * DipPerInch;
		}

		public static double PtToDip(this double points)
		{
			return points / PointsPerInch * DipPerInch;
		}
	}
}
