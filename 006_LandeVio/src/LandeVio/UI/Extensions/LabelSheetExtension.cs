namespace LandeVio.UI.Extensions
{
    using System;
    using System.Linq;
    using LandeVio.Core.Label;
    using LandeVio.UI.Core.Resources.Strings;

    // ReSharper disable once InconsistentNaming
    public static class LabelSheetExtension
    {
        #region Constants

        /// <summary>
        /// This represents layout units per inch.
        /// </summary>
        private const Int32 MILS_PER_INCH = 25400;

        #endregion

        /// <summary>
        /// This extension method will get the paper size metrics based on the paper size enumeration.
        /// </summary>
        /// <returns>Returns a <see cref="Tuple{Double,Double}"/> where Item1 represents Width and Item2 represents Length of the paper.</returns>
        public static Tuple<Double, Double> GetPaperSizeMetrics(this LabelSheet sheetData)
        {
            const Double MM_TO_VALUE = 1000.0;
            const Double CM_TO_VALUE = 100.0;
            Double length, width;

            // The literal "User Set Size" falls back to User. A name that does not parse is matched
            // to the member whose shown name it is (the label manager stores the name it lists, e.g.
            // "Standard fanfold"), and any other name falls back to User; a null PaperSize throws here.
            LabelPaperSizes currentSize = sheetData.PaperSize.Equals("User Set Size") ?
                                                      LabelPaperSizes.User :
                                                      !Enum.TryParse(sheetData.PaperSize, out currentSize) ?
                                                      Enum.GetValues(typeof(LabelPaperSizes)).Cast<LabelPaperSizes>().Where(s => General.ResourceManager.GetString("Resource_LabelPaperSizes" + s) == sheetData.PaperSize).DefaultIfEmpty(LabelPaperSizes.User).First() :
                                                      currentSize;

            switch (currentSize)
            {
                case LabelPaperSizes.User:
                case LabelPaperSizes.Thermal:
                    // User and Thermal sizes come from the stored PaperWidth and PaperLength times
                    // 100, so 254 becomes 25400.
                    width = sheetData.PaperWidth * CM_TO_VALUE;
                    length = sheetData.PaperLength * CM_TO_VALUE;
                    break;

                case LabelPaperSizes.Letter:
                    width = 8.5 * MILS_PER_INCH;
                    length = 11 * MILS_PER_INCH;
                    break;

                case LabelPaperSizes.Legal:
                    width = 8.5 * MILS_PER_INCH;
                    length = 14 * MILS_PER_INCH;
                    break;

                case LabelPaperSizes.A3:
                    // Metric sheets use 1000 layout units per millimetre, which differs from the
                    // 25400-per-inch scale (1000 per mm would be 25400 per inch here only at 25.4
                    // mm); A4 becomes 210000 x 297000.
                    width = 297 * MM_TO_VALUE;
                    length = 420 * MM_TO_VALUE;
                    break;

                case LabelPaperSizes.A4:
                    width = 210 * MM_TO_VALUE;
                    length = 297 * MM_TO_VALUE;
                    break;

                case LabelPaperSizes.A5:
                    width = 148 * MM_TO_VALUE;
                    length = 210 * MM_TO_VALUE;
                    break;

                case LabelPaperSizes.Statement:
                    width = 5.5 * MILS_PER_INCH;
                    length = 8.5 * MILS_PER_INCH;
                    break;

                case LabelPaperSizes.Executive:
                    width = 7.25 * MILS_PER_INCH;
                    length = 10.5 * MILS_PER_INCH;
                    break;

                case LabelPaperSizes.StandardFanfold:
                    // Fanfold is the one sheet here that is wider than it is long.
                    width = 14.875 * MILS_PER_INCH;
                    length = 11 * MILS_PER_INCH;
                    break;

                case LabelPaperSizes.Folio:
                    width = 8.5 * MILS_PER_INCH;
                    length = 12 * MILS_PER_INCH;
                    break;

                case LabelPaperSizes.Oficio8_5x13:
                    width = 8.5 * MILS_PER_INCH;
                    length = 13 * MILS_PER_INCH;
                    break;

                default:
                    // Enum values without a case of their own use the stored dimensions, the same
                    // as User.
                    width = sheetData.PaperWidth * CM_TO_VALUE;
                    length = sheetData.PaperLength * CM_TO_VALUE;
                    break;
            }

            return new Tuple<Double, Double>(width, length);
        }
    }
}
