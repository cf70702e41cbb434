/*
 * Converts a stored Label data model into a LabelTemplate. It builds a LabelData for size and
 * shape and a LabelSheet for paper, margins, the row and column grid and the TT settings. It then
 * passes both to the template constructor along with family, name, description and the feed
 * direction from LabelExtensions.GetFeedDirection. Text fields are compared exactly, so spelling
 * and case must match the stored strings.
 */
namespace LandeVio.UI.Extensions
{
    using System;
    using LandeVio.Core.Label;
    using Data.Model;

    public static class LabelTemplateExtensions
    {
        public static LabelTemplate ModelToLabelTemplate(this Label label)
        {
            // A round label is stored as "Circle" and gives Ellipse; null, empty or any other text
            // gives Rectangle. The single Radius value is copied into both XRadius and YRadius.
            var newLabelData = new LabelData()
            {
                Height = label.Height,
                Width = label.Width,
                Shape = label.Shape == EnumHelper.GetFieldValue(LabelShapeType.Round) ? LabelShape.Ellipse : LabelShape.Rectangle,
                XRadius = label.Radius,
                YRadius = label.Radius
            };

            // Orientation is Landscape only for the exact text "Landscape", and anything else
            // gives Portrait. TTEnable is true only for "Enabled", so null or any other text
            // disables it.
            var newLabelSheet = new LabelSheet()
            {
                PaperSize = label.PaperSize,
                PaperLength = label.PaperLength,
                PaperWidth = label.PaperWidth,
                Orientation = label.Orientation == "Landscape"
                    ? LabelOrientation.Landscape
                    : LabelOrientation.Portrait,
                MarginTop = label.MarginTop,
                MarginLeft = label.MarginLeft,
                MarginRight = label.MarginRight,
                MarginBottom = label.MarginBottom,
                Columns = Convert.ToInt32(label.Columns),
                Rows = Convert.ToInt32(label.Rows),
                ColumnGap = label.ColumnGap,
                RowGap = label.RowGap,
                ColumnGroups = Convert.ToInt32(label.ColumnGroups),
                ColumnGroupGap = label.ColumnGroupGap,
                RowGroups = Convert.ToInt32(label.RowGroups),
                RowGroupGap = label.RowGroupGap,
                TTEnable = label.EvrinixTT == "Enabled",
                TTGapOffset = label.TTGapOffset,
                TTGapWidth = label.TTGapWidth
            };

            // TTMedia is set only for the exact texts "Gap", "BLine" and "None". Any other value,
            // null included, leaves the LabelSheet's own default untouched.
            if (label.TTMedia == "Gap") newLabelSheet.TTMedia = LabelMedia.Gap;
            if (label.TTMedia == "BLine") newLabelSheet.TTMedia = LabelMedia.BLine;
            if (label.TTMedia == "None") newLabelSheet.TTMedia = LabelMedia.None;

            // HeatSetting and PrintSpeed are not constructor arguments, so they are set in the
            // initializer after construction.
            var newLabelTemplate = new LabelTemplate(label.Family, label.Name, label.Description, newLabelData,
                newLabelSheet, LabelExtensions.GetFeedDirection(label))
            {
                HeatSetting = label.TTHeat,
                PrintSpeed = label.TTPrintSpeed
            };

            return newLabelTemplate;
        }
    }
}
