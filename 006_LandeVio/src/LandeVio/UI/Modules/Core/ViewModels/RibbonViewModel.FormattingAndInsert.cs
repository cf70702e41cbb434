using System;
using System.Diagnostics;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.Docking;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using Common.Logging;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.UI.Designer;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.Views;
using MessageBox = System.Windows.MessageBox;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// Class RibbonViewModel.
    /// </summary>
	public sealed partial class RibbonViewModel : ViewModelBase<RibbonView>
    {
        #region Private Methods
        /// <summary>
        /// Determines whether the values of a command are not null and sets its updated
        /// value.
        /// </summary>
        /// <param name="valueCommandParameter">The value command parameter.</param>
        /// <param name="action">The action.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>
        ///   <c>true</c> if the value of the command are not null and the updated value
        ///   has been set; otherwise, <c>false</c>.
        /// </returns>
        private bool SetCommandValue(IValueCommandParameter valueCommandParameter, Func<DesignerView, object> action, object defaultValue)
        {
            // If command parameter is null, return false.
            if (valueCommandParameter == null)
                return false;

            // Get the active designer view.
            var activeDesignerView = designerViewEvaluator.GetActiveDesignerView();

            // If there is no designer view, return false.
            if (activeDesignerView == null)
                return false;

            // If the active view is drawing, return false.
            if (activeDesignerView.IsDrawing)
                return false;

            // If the active designer view is protected, return false.
            if (activeDesignerView.ViewModel.IsDesignProtected)
                return false;

            // If there is a designer view active with an element selected...
            if (designerViewEvaluator.IsActiveAndElementSelected)
            {
                // Invoke the action to update the value.
                valueCommandParameter.UpdatedValue = action(activeDesignerView);
            }
            else
            {
                // Set the default value.    
                valueCommandParameter.UpdatedValue = defaultValue;
            }

            // Set handled.
            valueCommandParameter.Handled = true;

            // Return true.
            return true;
        }

        /// <summary>
        /// Determines whether the check state of a checkable command can be updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <param name="updateCheckState">An action to update the check state.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>
        ///   <c>true</c> if the value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool SetCheckedState(object commandParameter, Func<DesignerView, bool> updateCheckState, bool defaultValue)
        {
            // Defualt to not updated.
            var updated = false;

            // Try to get the command parameter.
            var checkableCommandParameter = commandParameter as ICheckableCommandParameter;

            // If the command parameter is not null...
            if (checkableCommandParameter != null)
            {
                // Set handled.
                checkableCommandParameter.Handled = true;

                // Reset is checked.
                checkableCommandParameter.IsChecked = false;

                // Get the active designer view.
                var activeDesignerView = designerViewEvaluator.GetActiveDesignerView();

                // If there is no active designer view, return false.
                if (activeDesignerView == null)
                    return false;

                // If active designer view is drawing, return false.
                if (activeDesignerView.IsDrawing)
                    return false;

                // If active designer view is protected, return false.
                if (activeDesignerView.ViewModel.IsDesignProtected)
                    return false;

                // If the active designer view has an element selected...
                if (designerViewEvaluator.HasElementSelected(activeDesignerView))
                {
                    // Update the checked value from the action provided.
                    checkableCommandParameter.IsChecked = updateCheckState(activeDesignerView);
                }
                // Otherwise...
                else
                {
                    // Set the checked state to default value. 
                    checkableCommandParameter.IsChecked = defaultValue;
                }

                // Set updated to true.
                updated = true;
            }

            // Return result.
            return updated;
        }

        /// <summary>
        /// Determines whether the bold value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        ///   <c>true</c> if the bold value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetBoldState(object commandParameter)
        {
            // When nothing is selected, the button shows the ribbon's own Bold value, which is the
            // value the toggle flips while there is no selection. The view model's Bold is read
            // only when an element is selected.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsBold), Bold);
        }

        /// <summary>
        /// Determines whether the left alignment value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        ///   <c>true</c> if the left alignment value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetAlignLeftState(object commandParameter)
        {
            // When nothing is selected, the default is a fixed false rather than a ribbon-level
            // flag, so this button never shows checked without a selection.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsTextAlignmentLeft), false);
        }

        /// <summary>
        /// Determines whether the center alignment value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        /// <c>true</c> if the center alignment value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetAlignCenterState(object commandParameter)
        {
            // With no selection, the button falls back to unchecked rather than to a stored value.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsTextAlignmentCenter), false);
        }

        /// <summary>
        /// Determines whether the right alignment value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        /// <c>true</c> if the right alignment value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetAlignRightState(object commandParameter)
        {
            // With no selection, the check state is false. SetCheckedState also leaves it false
            // when there is no usable designer view.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsTextAlignmentRight), false);
        }

        /// <summary>
        /// Toggles the italic.
        /// </summary>
        private void ToggleItalic()
        {
            // If there is no active designer view, set italic toggle.
            if (!designerViewEvaluator.IsActiveAndElementSelected)
                Italic = !Italic;

            // Raise event.
            Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.ToggleItalic);
        }

        /// <summary>
        /// Determines whether the italic value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        ///   <c>true</c> if the italic value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetItalicState(object commandParameter)
        {
            // Same pattern as bold. With no selection, the ribbon-level Italic flag drives the
            // check state, so toggling italic without a selection still updates the button.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsItalic), Italic);
        }

        /// <summary>
        /// Toggle underline.
        /// </summary>
        private void ToggleUnderline()
        {
            // If there is not active designer view, set underline toggle.
            if (!designerViewEvaluator.IsActiveAndElementSelected)
                Underline = !Underline;

            // Raise event.
            Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.ToggleUnderline);
        }

        /// <summary>
        /// Determines whether the underline value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        ///   <c>true</c> if the underline value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetUnderlineState(object commandParameter)
        {
            // With no selection, the ribbon-level Underline is the value used.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsUnderline), Underline);
        }

        /// <summary>
        /// Toggles the strikethough.
        /// </summary>
        private void ToggleStrikethrough()
        {
            // If there is no active designer view, set strikethrough toggle.
            if (!designerViewEvaluator.IsActiveAndElementSelected)
                Strikethrough = !Strikethrough;

            // Raise event.
            Container.Resolve<IEventAggregator>().GetEvent<FormatDrawingElementEvent>().Publish(FormatOptions.ToggleStrikethrough);
        }

        /// <summary>
        /// Determines whether the strikethough value has been updated.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        ///   <c>true</c> if the strikethough value has been updated; otherwise, <c>false</c>.
        /// </returns>
        private bool GetStrikethroughState(object commandParameter)
        {
            // With no selection, the ribbon-level Strikethrough is the value used.
            return SetCheckedState(commandParameter, designerView => designerView.SelectedElements.All(e => e.IsStrikethrough), Strikethrough);
        }

        /// <summary>
        /// Duplicates the alignment.
        /// </summary>
        /// <param name="arg">The argument.</param>
        private void DuplicateElement(AlignmentOptions arg)
        {
            // Only publishes the option. The actual duplication happens in whichever subscriber
            // handles DuplicateElementEvent, so nothing happens here if there is no subscriber.
            Container.Resolve<IEventAggregator>().GetEvent<DuplicateElementEvent>().Publish(arg);
        }

        /// <summary>
        /// Gets a value indicating whether a document that can be printed to a printer is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if a document that can be printed to a printer is available; otherwise, <c>false</c>.
        /// </value>
        private bool IsPrintableDocumentAvailable
        {
            get
            {
                // Anything previewable also counts as printable, so this check comes first and the
                // checks below only add window types that can be printed but not previewed.
                if (IsPreviewableDocumentAvailable)
                {
                    return true;
                }

                // Reached when the active window is a ElteTixDesignerView or nothing previewable
                // is open. An open ElteTixDesignerView still allows printing even though it blocks
                // preview.
                if (dockSite.DocumentWindows.OfType<ElteTixDesignerView>().Any())
                {
                    return true;
                }

                // Printable through this check even when the active-window veto blocked preview.
                if (dockSite.DocumentWindows.OfType<XmtEditorView>().Any())
                {
                    return true;
                }

                // None of the windows that can be printed or previewed is open.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a document that can be previewed is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if a document that can be previewed is available; otherwise, <c>false</c>.
        /// </value>
        private bool IsPreviewableDocumentAvailable
        {
            get
            {
                // A designer that is the active window vetoes preview outright, even when other
                // previewable documents are open. Because IsPrintableDocumentAvailable checks this
                // property first, that veto does not stop printing, since the designer windows are
                // checked again there.
                if (dockSite.ActiveWindow is ElteTixDesignerView)
                {
                    return false;
                }

                // Any open designer window makes preview available, whether or not it is the
                // active one.
                if (dockSite.DocumentWindows.OfType<DesignerView>().Any())
                {
                    return true;
                }

                // A table window counts only when it is not empty. With several tables open, one
                // non-empty table is enough.
                if (dockSite.DocumentWindows.OfType<TableView>().Any(tableView => !tableView.IsEmpty))
                {
                    return true;
                }

                // XmtEditorView is checked here and again in IsPrintableDocumentAvailable. The
                // second check is only reached when the active-window veto above returned false.
                if (dockSite.DocumentWindows.OfType<XmtEditorView>().Any())
                {
                    return true;
                }

                // No designer, non-empty table or XmtEditorView window is open.
                return false;
            }
        }

        /// <summary>
        /// Gets the document windows of a specific type.
        /// </summary>
        /// <typeparam name="TWin">The type of the win.</typeparam>
        /// <returns>TWin[].</returns>
        private TWin[] GetDocumentWindows<TWin>() where TWin : DocumentWindow
        {
            // ToArray takes a snapshot, so later changes to DocumentWindows do not alter the
            // returned array. An empty array comes back when no window of that type is open.
            return dockSite.DocumentWindows.OfType<TWin>().ToArray();
        }

        /// <summary>
        /// Inserts the line segment element.
        /// </summary>
        private void InsertLineSegment()
        {
            // Log trace.
            log.Debug($"Insert line segment.");

            // Start drawing line element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.LineSegment);
        }

        /// <summary>
        /// Inserts the polyline element.
        /// </summary>
        private void InsertPolyline()
        {
            // Log trace.
            log.Debug($"Insert poly line segment.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Polyline);
        }

        /// <summary>
        /// Inserts the polygon element.
        /// </summary>
        private void InsertPolygon()
        {
            // Log trace.
            log.Debug(m => m("Insert polygon."));

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Polygon);
        }

        /// <summary>
        /// Inserts the rectangle element.
        /// </summary>
        private void InsertRectangle()
        {
            // Log trace.
            log.Debug(m => m("Insert rectangle."));

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Rectangle);
        }

        /// <summary>
        /// Inserts the ellipse element.
        /// </summary>
        private void InsertEllipse()
        {
            // Log trace.
            log.Debug($"Insert ellipse.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Ellipse);
        }

        /// <summary>
        /// Inserts the circle element.
        /// </summary>
        private void InsertCircle()
        {
            // Log trace.
            log.Debug($"Insert circle.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Circle);
        }

        /// <summary>
        /// Inserts the arc element.
        /// </summary>
        private void InsertArc()
        {
            // Log trace.
            log.Debug($"Insert arc.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Arc);
        }

        /// <summary>
        /// Inserts the triangle element.
        /// </summary>
        private void InsertTriangle()
        {
            // Log trace.
            log.Debug($"Insert triangle.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Triangle);
        }

        /// <summary>
        /// Inserts the constant barcode element.
        /// </summary>  
        
        private void InsertConstantBarcode(string type)
        {          
            // Log trace.  
            log.Debug(m => m("Insert text."));
     
            // Start drawing element.  
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.BarcodeConstantObject, type);
        }

        /// <summary>
        /// Inserts the table barcode element.
        /// </summary>
        /// <param name="type"></param>
        private void InsertTableBarcode(string type)
        {
            // Log trace.  
            log.Debug(m => m("Insert text."));

            // Start drawing element.  
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.BarcodeTableObject, type);

        }        

        /// <summary>
        /// Inserts the incremental barcode element.
        /// </summary>
        /// <param name="type"></param>
        private void InsertIncrementalBarcode(string type)
        {
            // Log trace.
            log.Debug(m => m("Insert text."));
            
            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.BarcodeIncrementalObject, type);
        }

        /// <summary>
        /// 插入条形码        
        /// </summary>
        /// <param name="type"></param>
        private void InsertDateBarcode(string type)
        {
            // Log trace.
            log.Debug(m => m("Insert text."));

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.BarcodeDateObject, type);
        }

        /// <summary>
        /// Publishes the ImpEleImage mode, which is a separate drawing mode from Image and
        /// DataSourceImage.
        /// </summary>
        private void InsertImpEleImage()
        {
            // The lambda form of Debug builds the message only when debug logging is enabled.
            log.Debug(m => m("Insert image element."));

            // Start drawing element.  
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.ImpEleImage);

        }
        
        /// <summary>
        /// 插入录入字段
        /// </summary>
        private void InsertInputField()
        {
            // Publishes InputField with no type argument, unlike the text, barcode and QR code
            // inserts, which pass a type string along.
            log.Debug(m => m("Insert input field."));

            // Start drawing element.  
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.InputField);

        }

        /// <summary>
        /// Inserts the table element.
        /// </summary>
        private void InsertTable()
        {
            // Log trace.
            log.Debug($"Insert table.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Table);
        }

        /// <summary>
        /// Inserts the spacer element.
        /// </summary>
        private void InsertSpacer()
        {
            // Log trace.
            log.Debug($"Insert spacer.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Spacer);
        }

        /// <summary>
        /// Inserts the indexed serial number element.
        /// </summary>
        private void InsertIndexedSerialNumber()
        {
            // Log trace.
            log.Debug($"Insert indexed serial number.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.IndexedSerialNumber);
        }

        /// <summary>
        /// 插入顺序号
        /// </summary>
        private void InsertSequence()
        {
            // Sequence is a separate drawing mode from IndexedSerialNumber, even though both are
            // published the same way.
            log.Debug($"Insert Sequence field.");

            // Start drawing element.  
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Sequence);

        }

        /// <summary>
        /// Inserts the date time element.
        /// </summary>
        private void InsertDateTime()
        {
            // Log trace.
            log.Debug($"Insert date time.");

            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.DateTime);
        }

        /// <summary>
        /// Inserts the image element.
        /// </summary>
        private void InsertImage()
        {
            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.Image);
        }

        /// <summary>
        /// Inserts the data source image element.
        /// </summary>
        private void InsertDataSourceImage()
        {
            // Start drawing element.
            Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(DrawingModes.DataSourceImage);
        }

        /// <summary>
        /// Triggers the GroupUngroupElementEvent.
        /// </summary>
        /// <param name="arg">The argument.</param>
        private void GroupUngroupSelectedElements(GroupOption arg)
        {
            // The GroupOption value decides between grouping and ungrouping in the subscriber.
            // This method does not check the selection; callers can use the selection properties
            // below to decide whether to enable it.
            Container.Resolve<IEventAggregator>().GetEvent<GroupUngroupElementEvent>().Publish(arg);
        }

        /// <summary>
        /// Gets a value indicating whether [are multiple elements selected on active designer view].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [are multiple elements selected on active designer view]; otherwise, <c>false</c>.
        /// </value>
        private bool AreMultipleElementsSelectedOnActiveDesignerView
        {
            // More than one element must be selected, and every selected element must be visible.
            // One hidden element in the selection makes this false.
            get
            {
                // Get the active designer view, if possible.
                var designerView = designerViewEvaluator.GetActiveDesignerView();

                // If there is no active designer view, return false.
                if (designerView == null)
                    return false;

                // Determine if there is more than one element selected and they are all visible....
                if (designerView.SelectedElements.Count > 1 && designerView.SelectedElements.All(e => e.IsVisible))
                {
                    // For example, two visible elements give true, while three elements with one
                    // hidden give false.
                    return true;
                }

                // Return false.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is group element selected].
        /// </summary>
        /// <value><c>true</c> if [is group element selected]; otherwise, <c>false</c>.</value>
        private bool IsGroupElementSelected
        {
            // Needs at least one selected element, and all selected elements must be visible. An
            // empty selection gives false, because Count is checked before All, which is true on
            // an empty sequence.
            get
            {
                // Get the active designer view, if possible.
                var designerView = designerViewEvaluator.GetActiveDesignerView();

                // If there is no active designer view, return false.
                if (designerView == null)
                    return false;

                // Determine if there is at least one element selected and they are all visible....
                if (designerView.SelectedElements.Count > 0 && designerView.SelectedElements.All(e => e.IsVisible))
                {
                    // A single visible element is enough here, unlike the multiple-selection
                    // check, which needs at least two.
                    return true;
                }

                // Return false.
                return false;
            }
        }
        #endregion
    }
}
