/*
 * Extension helpers for Label that copy a label, derive sheet measurements, map the thermal print
 * direction and reset defaults. GetPaperMetrics copies the paper fields into a LabelSheet, and its
 * GetPaperSizeMetrics returns width and length in layout units. GetRequiredPageWidth and
 * GetRequiredPageLength measure the area the label grid occupies. CalcRightMargin and
 * CalcBottomMargin are what remains of the paper after subtracting that area and the opposite
 * margin. Every method works only on the label passed in.
 */
namespace LandeVio.UI.Extensions
{
    using System;
    using LandeVio.Data.Model;
    using LandeVio.Core.Label;

    // ReSharper disable once InconsistentNaming
    public static class LabelExtensions
    {
        #region Constants

        /// <summary>
        /// This represents layout units per inch.
        /// </summary>
        private const Int32 MILS_PER_INCH = 25400;

        #endregion

        #region Public Methods

        /// <summary>
        /// This method will create a new <see cref="Label"/> based on the passed arguments.
        /// </summary>
        /// <param name="label">This is a <see cref="Label"/> type to clone</param>
        /// <returns>A new <see cref="Label"/> type</returns>
        public static Label Clone(this Label label)
        {
            // Each listed property is assigned from the source label, including EntityKey and Id,
            // so the copy carries the same identity. Any property missing from this list is not
            // carried over.
            Label returnValue = new Label
                                {
                                    EntityKey = label.EntityKey,
                                    Id = label.Id,
                                    CollectionName = label.CollectionName,

                                    Family = label.Family,
                                    Name = label.Name,
                                    Description = label.Description,
                                    Width = label.Width,
                                    Height = label.Height,
                                    Shape = label.Shape,
                                    Radius = label.Radius,
                                    PaperSize = label.PaperSize,
                                    PaperLength = label.PaperLength,
                                    PaperWidth = label.PaperWidth,
                                    Orientation = label.Orientation,
                                    MarginTop = label.MarginTop,
                                    MarginLeft = label.MarginLeft,
                                    MarginRight = label.MarginRight,
                                    MarginBottom = label.MarginBottom,
                                    Columns = label.Columns,
                                    Rows = label.Rows,
                                    ColumnGap = label.ColumnGap,
                                    RowGap = label.RowGap,
                                    ColumnGroups = label.ColumnGroups,
                                    ColumnGroupGap = label.ColumnGroupGap,
                                    RowGroups = label.RowGroups,
                                    RowGroupGap = label.RowGroupGap,
                                    EvrinixTT = label.EvrinixTT,
                                    TytonTT = label.TytonTT,
                                    TTMedia = label.TTMedia,
                                    TTGapWidth = label.TTGapWidth,
                                    TTGapOffset = label.TTGapOffset,
                                    TTPrintDirection = label.TTPrintDirection,
                                    TTPreferredPrinter = label.TTPreferredPrinter,
                                    TTPrintSpeed = label.TTPrintSpeed,
                                    TTBackSpeed = label.TTBackSpeed,
                                    TTSlewSpeed = label.TTSlewSpeed,
                                    TTHeat = label.TTHeat,
                                    PreMadeTemplate = label.PreMadeTemplate
                                };

            return returnValue;
        }

        public static Double CalcBottomMargin(this Label label)
        {
            // With the values from SetDefaultValues, paper length is 127 × 100 = 12700, the
            // required length is 12700 and the top margin is 0, so the bottom margin is 0. The
            // result goes negative when the grid overflows the page.
            return label.GetPaperLength() - label.GetRequiredPageLength() - label.MarginTop;
        }

        public static Double CalcRightMargin(this Label label)
        {
            // This uses the same scheme as CalcBottomMargin. With defaults, 254 × 100 = 25400 for
            // the paper, minus 25400 for one one-inch column, minus MarginLeft.
            return label.GetPaperWidth() - label.GetRequiredPageWidth() - label.MarginLeft;
        }

        /// <summary>
        /// Calculates the required width based on columns, columnsgroups, label width, and gap between the columns.
        /// </summary>
        public static Double GetRequiredPageWidth(this Label label)
        {
            // Example: Width 1000, Columns 4, ColumnGap 100, ColumnGroups 2, ColumnGroupGap 300
            // gives 4000 + 300 + 200 = 4500.
            Double returnValue = label.Width * label.Columns;

            // There are Columns − 1 gaps between labels. With Columns 0 this term becomes
            // −ColumnGap.
            returnValue += (label.Columns - 1) * label.ColumnGap;

            if (label.ColumnGroups > 1)
            {
                // At each group boundary the group gap replaces an ordinary column gap, so only
                // the difference is added.
                returnValue += (label.ColumnGroups - 1) * (label.ColumnGroupGap - label.ColumnGap);
            }

            return returnValue;
        }

        public static Double GetRequiredPageLength(this Label label)
        {
            // This mirrors GetRequiredPageWidth, using Height, Rows, RowGap, RowGroups and
            // RowGroupGap.
            Double returnValue = label.Height * label.Rows;

            returnValue += (label.Rows - 1) * label.RowGap;

            if (label.RowGroups > 1)
            {
                // At each row-group boundary, RowGroupGap takes the place of one RowGap.
                returnValue += (label.RowGroups - 1) * (label.RowGroupGap - label.RowGap);
            }

            return returnValue;
        }

        public static Double GetPaperWidth(this Label label)
        {
            // Every call builds a new LabelSheet and recomputes the sizes. Item1 is the width.
            Tuple<Double, Double> sizes = label.GetPaperMetrics();

            return sizes.Item1;
        }

        public static Double GetPaperLength(this Label label)
        {
            // Item2 is the length. Calling both getters computes the metrics twice.
            Tuple<Double, Double> sizes = label.GetPaperMetrics();

            return sizes.Item2;
        }

        public static Tuple<Double, Double> GetPaperMetrics(this Label label)
        {
            // Only the exact string "Portrait" maps to Portrait. Any other value, including empty
            // or null, becomes Landscape.
            LabelSheet sheet = new LabelSheet
                               {
                                   PaperSize = label.PaperSize,
                                   PaperLength = label.PaperLength,
                                   PaperWidth = label.PaperWidth,
                                   Orientation = label.Orientation == "Portrait" ? LabelOrientation.Portrait : LabelOrientation.Landscape
                               };

            return sheet.GetPaperSizeMetrics();
        }

        /// <summary>
        /// This method will get the feed direction.
        /// </summary>
        public static LabelFeed GetFeedDirection(this Label label)
        {
            // Only "Bottom-Top" yields Vertical. "Right-Left", any other text and null all yield
            // Horizontal.
            switch (label.TTPrintDirection)
            {
                case "Right-Left":
                    return LabelFeed.Horizontal;

                case "Bottom-Top":
                    return LabelFeed.Vertical;

                default:
                    return LabelFeed.Horizontal;
            }
        }

        public static void SetDefaultValues(this Label label)
        {
            // 25400 units equal one inch, so the default label is one inch wide. The integer
            // division gives an exact 12700 for a half-inch height.
            label.Width = MILS_PER_INCH;
            label.Height = MILS_PER_INCH / 2;
            // Under "User Set Size", GetPaperSizeMetrics multiplies the paper fields by 100,
            // turning 254 and 127 into 25400 × 12700. That exactly fits the single default label.
            label.PaperSize = "User Set Size";
            label.PaperWidth = 254;
            label.PaperLength = 127;
            // An empty orientation is mapped to Landscape by GetPaperMetrics.
            label.Orientation = string.Empty;

            label.Shape = string.Empty;
            label.Radius = 0.0;
            // Margins, gaps and the other thermal settings are not reset here; they keep whatever
            // values the label already had.
            label.Rows = 1;
            label.RowGroups = 1;
            label.Columns = 1;
            label.ColumnGroups = 1;

            label.TTPreferredPrinter = string.Empty;
        }

        #endregion
    }
}
