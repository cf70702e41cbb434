/*
 * Exposes the ribbon's insert and format commands and turns ribbon input into events published on
 * the event aggregator resolved from Container. Each format handler checks its command parameter,
 * updates the ribbon's own formatting property (FontFamily, FontSize, FontColor, LineColor,
 * FillColor, Bold) only when no designer element is active and selected, and then publishes a
 * FormatDrawingElementEvent carrying the option and the parameter. Alignment, distribution,
 * scaling and rotation go out as their own events. The brush handlers use IsPreviewCommitted to
 * tell a final pick from a preview, and the CanApply methods feed the ribbon boxes a value from
 * the current selection through SetCommandValue.
 */
namespace LandeVio.UI.Modules.Core.ViewModels {
    using log4net;
    using System;
    using System.Linq;
    using LandeVio.UI.Modules.Core.Views;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Practices.Unity;
    using System.Reflection;
    using LandeVio.UI;
    using Microsoft.Win32;
    using Microsoft.Practices.Prism.Regions;
    using System.ComponentModel;
    using LandeVio.UI.Events;
    using Microsoft.Practices.Prism.Events;
    using System.Windows.Ink;
    using System.Windows.Input;
    using LandeVio.Data;
    using LandeVio.Core;
    using System.Windows.Media;
    using QuaneniaSoftware.Windows.Controls.Docking;
    using QuaneniaSoftware.Windows.Controls.Ribbon;
    using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
    using Microsoft.Practices.Prism.Commands;
    using Designer;
    using QuaneniaSoftware.Text.Utility;

    public sealed partial class RibbonViewModel : ViewModelBase<RibbonView> {
        #region Class Properties

        /// <summary>
        /// Every command property has a private setter, so the ribbon view can bind to it but only
        /// this class assigns it.
        /// </summary>
        public ICommand ToggleUnderlineCommand {
            get { return toggleUnderlineCommand; }
            private set { toggleUnderlineCommand = value; }
        }

        public ICommand ToggleStrikethroughCommand {
            get { return toggleStrikethroughCommand; }
            private set { toggleStrikethroughCommand = value; }
        }

        public ICommand InsertConstantTextCommand {
            get { return insertConstantTextCommand; }
            private set { insertConstantTextCommand = value; }
        }

        public ICommand InsertTableTextCommand {
            get { return insertTableTextCommand; }
            private set { insertTableTextCommand = value; }
        }

        public ICommand InsertIncrementalTextCommand {
            get { return insertIncrementalTextCommand; }
            private set { insertIncrementalTextCommand = value; }
        }

        public ICommand InsertDateTextCommand {
            get { return insertDateTextCommand; }
            private set { insertDateTextCommand = value; }
        }

        public ICommand InsertConstantRFIDCommand {
            get { return insertConstantRfidCommand; }
            private set { insertConstantRfidCommand = value; }
        }

        public ICommand InsertTableRFIDCommand {
            get { return insertTableRfidCommand; }
            private set { insertTableRfidCommand = value; }
        }

        public ICommand InsertIncrementalRFIDCommand {
            get { return insertIncrementalRfidCommand; }
            private set { insertIncrementalRfidCommand = value; }
        }

        public ICommand InsertDateRFIDCommand {
            get { return insertDateRfidCommand; }
            private set { insertDateRfidCommand = value; }
        }

        public ICommand InsertConstantBarcodeCommand {
            get { return insertConstantBarcodeCommand; }
            private set { insertConstantBarcodeCommand = value; }
        }

        public ICommand InsertTableBarcodeCommand {
            get { return insertTableBarcodeCommand; }
            private set { insertTableBarcodeCommand = value; }
        }

        public ICommand InsertIncrementalBarcodeCommand {
            get { return insertIncrementalBarcodeCommand; }
            private set { insertIncrementalBarcodeCommand = value; }
        }

        public ICommand InsertDateBarcodeCommand {
            get { return insertDateBarcodeCommand; }
            private set { insertDateBarcodeCommand = value; }
        }

        public ICommand InsertImageFileCommand {
            get { return insertImageFileCommand; }
            private set { insertImageFileCommand = value; }
        }

        public ICommand InsertImageTableCommand {
            get { return insertImageTableCommand; }
            private set { insertImageTableCommand = value; }
        }

        public ICommand InsertLineCommand {
            get { return insertLineCommand; }
            private set { insertLineCommand = value; }
        }

        public ICommand InsertPathCommand {
            get { return insertPathCommand; }
            private set { insertPathCommand = value; }
        }

        public ICommand InsertRectangleCommand {
            get { return insertRectangleCommand; }
            private set { insertRectangleCommand = value; }
        }

        public ICommand InsertEllipseCommand {
            get { return insertEllipseCommand; }
            private set { insertEllipseCommand = value; }
        }

        public ICommand InsertTriangleCommand {
            get { return insertTriangleCommand; }
            private set { insertTriangleCommand = value; }
        }

        public ICommand InsertWordArtCommand {
            get { return insertWordArtCommand; }
            private set { insertWordArtCommand = value; }
        }

        public ICommand InsertTextOnAPathCommand {
            get { return insertTextOnAPathCommand; }
            private set { insertTextOnAPathCommand = value; }
        }

        public ICommand FormatFontFamilyCommand {
            get { return formatFontFamilyCommand; }
            private set { formatFontFamilyCommand = value; }
        }

        public ICommand FormatFontSizeCommand {
            get { return formatFontSizeCommand; }
            private set { formatFontSizeCommand = value; }
        }

        public ICommand FormatFontColorCommand {
            get { return formatFontColorCommand; }
            private set { formatFontColorCommand = value; }
        }

        public ICommand FormatLineColorCommand {
            get { return formatLineColorCommand; }
            private set { formatLineColorCommand = value; }
        }

        public ICommand FormatFillColorCommand {
            get { return formatFillColorCommand; }
            private set { formatFillColorCommand = value; }
        }

        public ICommand FormatElementCommand {
            get { return formatElementCommand; }
            private set { formatElementCommand = value; }
        }
        
        public ICommand ScaleTransformElementCommand {
            get { return scaleTransformElementCommand; }
            private set { scaleTransformElementCommand = value; }
        }
        
        public ICommand RotateElementCommand {
            get { return rotateElementCommand; }
            private set { rotateElementCommand = value; }
        }
        
        public ICommand AutoAlignElementCommand {
            get { return autoAlignElementCommand; }
            private set { autoAlignElementCommand = value; }
        }

        /// <summary>
        /// Unlike the other commands, this one is an auto-property with no named backing field.
        /// </summary>
        public ICommand AlignElementCommand { get; private set; }

        public ICommand MoreColorCommand {
            get { return moreColorCommand; }
            private set { moreColorCommand = value; }
        }
        
        public ICommand GrowFontSizeCommand {
            get { return growFontSizeCommand; }
            private set { growFontSizeCommand = value; }
        }
        
        public ICommand ShrinkFontSizeCommand {
            get { return shrinkFontSizeCommand; }
            private set { shrinkFontSizeCommand = value; }
        }

        public ICommand DuplicateElementCommand {
            get { return duplicateElementCommand; }
            private set { duplicateElementCommand = value; }
        }
        
        public ICommand GroupElementCommand {
            get { return groupElementCommand; }
            private set { groupElementCommand = value; }
        }

        public ICommand UngroupElementCommand {
            get { return ungroupElementCommand; }
            private set { ungroupElementCommand = value; }
        }

        public ICommand HomePopupButtonUpdateCommand {
            get { return homePopupButtonUpdateCommand; }
            private set { homePopupButtonUpdateCommand = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles format options that need no value: the event is published with a null payload,
        /// and subscribers act on the option alone.
        /// </summary>
        private void PublishFormat(Nullable<FormatOptions> formatOptions) {
            // The parameter is a nullable struct, so a missing option is rejected here rather than
            // failing on Value below.
            if(formatOptions == null) throw new ArgumentNullException("formatOptions");

            Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(formatOptions.Value, null);
        }

        private void PublishAutoAlign() {
            // Takes no parameter because distribution here is always
            // DistributionOptions.AutoAlign.
            Container.Resolve<IEventAggregator>().GetEvent<DistributeDrawingElementEvent>().Publish(DistributionOptions.AutoAlign);
        }

        private void PublishAlign(Nullable<AlignmentOptions> alignment) {
            // There is no HasValue check, so a null alignment makes Nullable.Value throw
            // InvalidOperationException before anything is published.
            Container.Resolve<IEventAggregator>().GetEvent<AlignDrawingElementEvent>().Publish(alignment.Value);
        }

        private void PublishScale(Nullable<Orientation> orientation) {
            // Unlike PublishFormat, a missing orientation is ignored silently and no event goes
            // out.
            if(!orientation.HasValue) return;

            Container.Resolve<IEventAggregator>().GetEvent<ScaleTransformEvent>().Publish(orientation.Value);
        }

        private void PublishRotation(Nullable<RotationOptions> rotationOptions) {
            // A null rotation option is likewise dropped without publishing.
            if(rotationOptions == null) return;
            
            Container.Resolve<IEventAggregator>().GetEvent<RotateDrawingElementEvent>().Publish(rotationOptions.Value);
        }

        /// <summary>
        /// The whole parameter object, not just the FontFamily, is the event payload, so
        /// subscribers see its Value and Action.
        /// </summary>
        private void ApplyFontFamily(FontFamilyValueCommandParameter fontFamily) {
            if(fontFamily == null) throw new ArgumentNullException("fontFamily");

            // Only the Execute action does anything; any other action on the parameter leaves both
            // the ribbon and the designer untouched.
            if(fontFamily.Action == ValueCommandParameterAction.Execute) {
                // With an element selected, the ribbon default is kept and only the event changes
                // the selection; with nothing selected, the default changes and the event is still
                // published.
                if(!this.designerViewEvaluator.IsActiveAndElementSelected) FontFamily = fontFamily.Value;
                Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.FontFamily, fontFamily);
            }
        }

        /// <summary>
        /// Follows the same Execute-only pattern as ApplyFontFamily, with extra checks on the
        /// number.
        /// </summary>
        private void ApplyFontSize(DoubleValueCommandParameter fontSize) {
            if(fontSize == null) throw new ArgumentNullException("fontSize");

            if(fontSize.Action == ValueCommandParameterAction.Execute) {
                // NaN is skipped, so an unparsable or cleared size box publishes nothing.
                if(!double.IsNaN(fontSize.Value)) {
                    // Zero and negative sizes are skipped: a value of 0 or -3 is ignored, while 12
                    // is applied.
                    if(fontSize.Value > 0) {
                        if(!this.designerViewEvaluator.IsActiveAndElementSelected) FontSize = fontSize.Value;
                        Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.FontSize, fontSize);
                    }
                }
            }
        }

        /// <summary>
        /// The step is signed: growing passes a positive value, shrinking a negative one.
        /// </summary>
        private void StepFontSize(Double step) {
            if(!this.designerViewEvaluator.IsActiveAndElementSelected) {
                // The ribbon default is clamped at 1. For example, FontSize 2 with step -4 gives
                // Math.Max(1, -2) = 1.
                FontSize = Math.Max(1, this.FontSize + step);
            }
            // The raw step is published rather than a new size, so each subscriber applies it to
            // the current size of each element, and the clamp above does not cover that.
            Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.StepFontSize, step);
        }

        /// <summary>
        /// The three brush handlers share one pattern: a committed pick becomes the new default,
        /// and anything else is replaced by the current default before publishing.
        /// </summary>
        private void ApplyFontColor(BrushValueCommandParameter fontColor) {
            if(fontColor == null) throw new ArgumentNullException("fontColor");

            if(fontColor.Action == ValueCommandParameterAction.Execute) {
                // Only a committed pick with no active selection changes the ribbon's FontColor.
                if(IsPreviewCommitted(fontColor)) {
                    if(!this.designerViewEvaluator.IsActiveAndElementSelected) FontColor = fontColor.Value;
                } else {
                    // For an uncommitted preview, the parameter's Value is overwritten with the
                    // current FontColor. The event then carries the ribbon's color, which puts
                    // back what the preview showed.
                    fontColor.Value = FontColor;
                }
                // The event is published in both branches, so a preview that is abandoned still
                // reaches the subscribers with the restored color.
                Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.FontColor, fontColor);
            }
        }

        /// <summary>
        /// Used for the color picked in the dialog. It never changes the ribbon's own color
        /// properties and only publishes to the designer.
        /// </summary>
        private void PickAndApplyColor(FormatOptions formatOptions) {
            SpectrumColorPickerDialog dialog = new SpectrumColorPickerDialog();
            // ShowDialog returns a nullable bool; null is treated the same as cancel, and nothing
            // is published.
            if(dialog.ShowDialog() ?? false) {
                Color color = dialog.Color;

                // A fresh parameter marked Execute is built, so subscribers handle it like a
                // committed ribbon pick.
                BrushValueCommandParameter brushParemeter = new BrushValueCommandParameter() { Value = new SolidColorBrush(color), Action = ValueCommandParameterAction.Execute };

                Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(formatOptions, brushParemeter);
            }
        }

        /// <summary>
        /// Despite the parameter name, this is shared by the font, line and fill color handlers.
        /// </summary>
        private static bool IsPreviewCommitted(ValueCommandParameter<Brush> fontColor) {
            // Returns true only when Value is non-null and PreviewValue equals both UpdatedValue
            // and Value by ==. A null Value always counts as uncommitted.
            return (fontColor.Value != null) ? (fontColor.PreviewValue == fontColor.UpdatedValue) && (fontColor.PreviewValue == fontColor.Value) : false;
        }

        /// <summary>
        /// Same flow as ApplyFontColor, but for LineColor.
        /// </summary>
        private void ApplyLineColor(BrushValueCommandParameter lineColor) {
            if(lineColor == null) throw new ArgumentNullException("lineColor");

            if(lineColor.Action == ValueCommandParameterAction.Execute) {
                if(IsPreviewCommitted(lineColor)) {
                    if(!this.designerViewEvaluator.IsActiveAndElementSelected) LineColor = lineColor.Value;
                } else {
                    // For an uncommitted preview, the current LineColor is sent back so the
                    // designer returns to it.
                    lineColor.Value = LineColor;
                }
                Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.LineColor, lineColor);
            }
        }

        /// <summary>
        /// Same flow as ApplyFontColor, but for FillColor.
        /// </summary>
        private void ApplyFillColor(BrushValueCommandParameter fillColor) {
            if(fillColor == null) throw new ArgumentNullException("fillColor");

            if(fillColor.Action == ValueCommandParameterAction.Execute) {
                if(IsPreviewCommitted(fillColor)) {
                    if(!this.designerViewEvaluator.IsActiveAndElementSelected) FillColor = fillColor.Value;
                } else {
                    fillColor.Value = FillColor;
                }
                Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.FillColor, fillColor);
            }
        }

        /// <summary>
        /// With nothing selected, only the ribbon's Bold flag flips. The event carries no value, so
        /// each subscriber toggles bold on its own elements.
        /// </summary>
        private void ToggleBold() {
            if(!this.designerViewEvaluator.IsActiveAndElementSelected) Bold = !Bold;
            Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.ToggleBold, null);
        }

        /// <summary>
        /// With a selection the boxes get the font family (size) all selected elements share,
        /// or no value when they differ.
        /// </summary>
        private bool CanApplyFontFamily(IValueCommandParameter p) {
            // Returns SetCommandValue's bool, which serves as the command's can-execute answer.
            // The ribbon's FontFamily is passed as the third argument next to the selection
            // lambda.
            return SetCommandValue(p, c => {
                // The first selected element seeds the filter, and every element is then matched
                // against it.
                var filter = new FontFamilyFilter { fontFamily = c.SelectedElements.First().FontFamily };
                // For example, Arial, Arial, Arial yields Arial, while Arial, Verdana yields null.
                return c.SelectedElements.All(filter.MatchesFontFamily) ? filter.fontFamily : null;
            }, FontFamily);
        }

        /// <summary>
        /// Same pattern as CanApplyFontFamily, using FontSize and FontSizeFilter.
        /// </summary>
        private bool CanApplyFontSize(IValueCommandParameter p) {
            return SetCommandValue(p, c => {
                var filter = new FontSizeFilter { fontSize = c.SelectedElements.First().FontSize };
                // The cast to object gives the conditional a common type between a double and
                // null, so a shared size is returned boxed.
                return c.SelectedElements.All(filter.MatchesFontSize) ? (object)filter.fontSize : null;
            }, FontSize);
        }

        /// <summary>
        /// Answers false when there is no active designer view, while it is drawing, or when its
        /// design is protected; only otherwise can it be edited.
        /// </summary>
        private bool CanEditDesigner() {
            DesignerView activeView = this.designerViewEvaluator.GetActiveDesignerView();
            if(activeView == null) return false;
            // An active drawing operation blocks editing even on an unprotected design.
            if(activeView.IsDrawing) return false;
            if(activeView.ViewModel.IsDesignProtected) return false;
            return true;
        }
        #endregion
    }
}
