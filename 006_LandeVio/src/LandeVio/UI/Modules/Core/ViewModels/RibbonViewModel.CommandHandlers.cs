namespace LandeVio.UI.Modules.Core.ViewModels
{
	using System;
	using System.Linq;
	using System.Windows.Controls;
	using System.Windows.Input;
	using global::App.Printing;
	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Unity;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
	using LandeVio.UI.Core;
	using LandeVio.UI.Designer;
	using LandeVio.UI.Dialogs;
	using LandeVio.UI.Events;
	using LandeVio.UI.Modules.Core.Views;

	/// <summary>
	/// The handlers the ribbon's commands name: each joins the command to the private method or
	/// closure class of the other parts that does the work.
	/// </summary>
	public sealed partial class RibbonViewModel : ViewModelBase<RibbonView>
	{
		#region Start-up

		/// <summary>
		/// Window changes in the dock site change what the ribbon's commands can do, so they ask
		/// WPF to query them again.
		/// </summary>
		private void InitializeBindings()
		{
			EventAggregator.GetEvent<DockingWindowEvent>().Subscribe(w => CommandManager.InvalidateRequerySuggested());
		}

		private void OnLabelDesignerActivated(IDesignerViewModel designer)
		{
			CommandManager.InvalidateRequerySuggested();
		}

		private void OnTableDesignerActivated(ITableViewModel table)
		{
			if (table != null)
			{
				UpdateLockStateFromTable(table);
			}
			CommandManager.InvalidateRequerySuggested();
		}

		#endregion

		#region File

		private void OnFileNewLabelDesignExecute(object parameter) { ShowLabelWizardDialog(); }
		private void OnFileNewDoubleSidedDesignExecute(object parameter) { ShowPreMadeTemplateDialog(); }
		private void OnFileNewDataTableExecute(object parameter) { OpenTableViewModel(); }
		private void OnNewElteTixDesignerExecute(object parameter) { OpenElteTixDesignerViewModel(); }
		private void OnFileOpenFileExecute(object parameter) { OpenFileFromDialog(); }
		private bool CanFileOpenFileExecute(object parameter) { return true; }
		private void OnFileSaveExecute(object parameter) { SaveActiveDocument(false); }
		private void OnFileSaveAsExecute(object parameter) { SaveActiveDocument(true); }
		private bool CanFileSaveExecute(object parameter) { return !applicationServices.DocumentsReadOnly && (dockSite.ActiveWindow is DesignerView || dockSite.ActiveWindow is TableView || dockSite.ActiveWindow is ElteTixDesignerView); }
		private void OnFileOpenOdbcExecute(object parameter) { ShowConnectionStringDialog(true); }
		private bool CanFileOpenOdbcExecute(object parameter) { return true; }
		private void OnFileExitCommand(object parameter) { CloseShellWindow(); }
		private void OnApplicationOptionsExecute(object parameter) { ShowApplicationOptionsDialog(); }

		private void OnDesignerDialogClosed(LabelWizardViewModel dialog)
		{
			new CreateInitialElementsHandler { dialog = dialog, owner = this }.OnDesignerDialogClosed(dialog);
		}

		private void OnStreamlinedDialogClosed(PreMadeTemplateDialog dialog)
		{
			new CreateStreamlinedDesignHandler { dialog = dialog, owner = this }.OnStreamlinedDialogClosed(dialog);
		}

		private void OnDatabaseDialogClosed(ImportDataDialog dialog, bool useDefaultTable)
		{
			var state = new ConnectionDialogState { owner = this, useDefaultTable = useDefaultTable };
			new ConnectionDialogContext { state = state, dialog = dialog }.OnDatabaseDialogClosed(dialog);
		}

		private void ResetBusyState(bool isCanceled)
		{
			new ResetBusyHandler { owner = this, isCanceled = isCanceled }.ResetBusyState();
		}

		/// <summary>
		/// The label chosen in the label selector becomes the template of new designs and of the
		/// active designer.
		/// </summary>
		private void ApplyLabelSelection()
		{
			var label = Container.Resolve<LandeVio.Data.Model.Label>("CurrentLabel");
			Container.RegisterInstance("CurrentLabelTemplate", label);
			var designer = designerViewEvaluator.GetActiveDesignerView();
			if (designer != null)
			{
				designer.ViewModel.SetCurrentLabelTemplate();
			}
		}

		#endregion

		#region Insert

		private void PublishInsert(DrawingModes mode)
		{
			Container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Publish(mode);
		}

		private void OnInsertConstantTextExecute(object parameter) { PublishInsert(DrawingModes.TextConstantObject); }
		private void OnInsertTableTextExecute(object parameter) { PublishInsert(DrawingModes.TextTableObject); }
		private void OnInsertDateTextExecute(object parameter) { PublishInsert(DrawingModes.TextDateObject); }
		private void OnInsertIncrementalTextExecute(object parameter) { PublishInsert(DrawingModes.TextIncrementalObject); }
		private void OnInsertConstantRFIDExecute(object parameter) { PublishInsert(DrawingModes.RfidConstantObject); }
		private void OnInsertTableRFIDExecute(object parameter) { PublishInsert(DrawingModes.RfidTableObject); }
		private void OnInsertDateRFIDExecute(object parameter) { PublishInsert(DrawingModes.RfidDateObject); }
		private void OnInsertIncrementalRFIDExecute(object parameter) { PublishInsert(DrawingModes.RfidIncrementalObject); }
		private void OnInsertImageFileExecute(object parameter) { InsertImage(); }
		private void OnInsertImageTableExecute(object parameter) { InsertDataSourceImage(); }
		private void OnInsertLineExecute(object parameter) { InsertLineSegment(); }
		private void OnInsertPathExecute(object parameter) { InsertPolyline(); }
		private void OnInsertRectangleExecute(object parameter) { InsertRectangle(); }
		private void OnInsertEllipseExecute(object parameter) { InsertEllipse(); }
		private void OnInsertTriangleExecute(object parameter) { InsertTriangle(); }
		private void OnInsertWordArtExecute(object parameter) { PublishInsert(DrawingModes.WordArtTextObject); }
		private void OnInsertTextOnAPathExecute(object parameter) { PublishInsert(DrawingModes.TextOnAPathConstantObject); }

		private bool CanInsertConstantTextExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertTableTextExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertDateTextExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertIncrementalTextExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertConstantRFIDExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertTableRFIDExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertDateRFIDExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertIncrementalRFIDExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertConstantBarcodeExecute(string type) { return CanEditDesigner(); }
		private bool CanInsertTableBarcodeExecute(string type) { return CanEditDesigner(); }
		private bool CanInsertDateBarcodeExecute(string type) { return CanEditDesigner(); }
		private bool CanInsertIncrementalBarcodeExecute(string type) { return CanEditDesigner(); }
		private bool CanInsertImageFileExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertImageTableExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertLineExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertPathExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertRectangleExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertEllipseExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertTriangleExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertWordArtExecute(object parameter) { return CanEditDesigner(); }
		private bool CanInsertTextOnAPathExecute(object parameter) { return CanEditDesigner(); }

		#endregion

		#region Format

		private bool CanEditSelection()
		{
			return CanEditDesigner() && designerViewEvaluator.IsActiveAndElementSelected;
		}

		private void OnGrowFontSizeExecute(object parameter) { StepFontSize(1d); }
		private void OnShrinkFontSizeExecute(object parameter) { StepFontSize(-1d); }
		private bool CanGrowFontSizeExecute(object parameter) { return CanEditDesigner(); }
		private bool CanShrinkFontSizeExecute(object parameter) { return CanEditDesigner(); }
		private bool CanFormatFontColorExecute(BrushValueCommandParameter parameter) { return SetCommandValue(parameter, view => FontColor, FontColor); }
		private bool CanFormatLineColorExecute(BrushValueCommandParameter parameter) { return SetCommandValue(parameter, view => LineColor, LineColor); }
		private bool CanFormatFillColorExecute(BrushValueCommandParameter parameter) { return SetCommandValue(parameter, view => FillColor, FillColor); }
		private bool CanFormatElementExecute(FormatOptions? option) { return option != null && CanEditSelection(); }
		private bool CanScaleTransformElementExecute(Orientation? orientation) { return orientation != null && CanEditSelection(); }
		private bool CanRotateElementExecute(RotationOptions? rotation) { return rotation != null && CanEditSelection(); }
		private void OnAutoAlignElementExecute(object parameter) { PublishAutoAlign(); }
		private bool CanAutoAlignElementExecute(object parameter) { return CanEditDesigner() && AreMultipleElementsSelectedOnActiveDesignerView && designerViewEvaluator.GetActiveDesignerView().SelectedElements.Count > 2; }
		private bool CanAlignElementExecute(AlignmentOptions? alignment) { return alignment != null && CanEditSelection(); }
		private bool CanMoreColorExecute(FormatOptions option) { return CanEditSelection(); }
		private void OnAlignTextLeftExecute(object parameter) { PublishFormat(FormatOptions.AlignLeft); }
		private void OnAlignTextCenterExecute(object parameter) { PublishFormat(FormatOptions.AlignCenter); }
		private void OnAlignTextRightExecute(object parameter) { PublishFormat(FormatOptions.AlignRight); }
		private void OnToggleBoldExecute(object parameter) { ToggleBold(); }
		private void OnToggleItalicExecute(object parameter) { ToggleItalic(); }
		private void OnToggleUnderlineExecute(object parameter) { ToggleUnderline(); }
		private void OnToggleStrikethroughExecute(object parameter) { ToggleStrikethrough(); }
		private bool CanDuplicateElementExecute(AlignmentOptions option) { return CanEditDesigner() && IsGroupElementSelected; }
		private void OnGroupElementExecute(object parameter) { GroupUngroupSelectedElements(GroupOption.Group); }
		private bool CanGroupElementExecute(object parameter) { return CanEditDesigner() && AreMultipleElementsSelectedOnActiveDesignerView; }
		private void OnUngroupElementExecute(object parameter) { GroupUngroupSelectedElements(GroupOption.Ungroup); }
		private bool CanUngroupElementExecute(object parameter) { return CanEditDesigner() && IsGroupElementSelected; }
		private void OnHomePopupButtonUpdateExecute(object parameter) { CommandManager.InvalidateRequerySuggested(); }
		private bool CanHomePopupButtonUpdateExecute(object parameter) { return true; }

		#endregion

		#region Table

		private bool IsTableActive
		{
			get { return ActiveTableViewModel != null; }
		}

		private bool IsTableEditable
		{
			get
			{
				var model = ActiveTableViewModel;
				return model != null && !model.IsReadOnly && !model.IsTableProtected;
			}
		}

		/// <summary>
		/// The text a ribbon edit box passes: the value of a value parameter, or the parameter
		/// itself.
		/// </summary>
		private static string ParameterText(object parameter)
		{
			var valueParameter = parameter as IValueCommandParameter;
			var value = valueParameter != null ? valueParameter.Value : parameter;
			return value == null ? string.Empty : value.ToString();
		}

		private void CmdOpenSequenceDialog() { ShowSequenceDialog(); }
		private bool CanCmdOpenSequenceDialog() { return IsTableEditable && !isDialogOpen; }
		private void CmdFillPrefix(object parameter) { FillPrefix = ParameterText(parameter); }
		private bool CanCmdFillPrefix(object parameter) { return IsTableActive; }
		private void CmdFillSuffix(object parameter) { FillSuffix = ParameterText(parameter); }
		private bool CanCmdFillSuffix(object parameter) { return IsTableActive; }

		private void CmdFillType(object parameter)
		{
			int type;
			if (int.TryParse(ParameterText(parameter), out type))
			{
				FillType = type;
			}
		}

		private bool CanCmdFillType(object parameter) { return IsTableActive; }
		private void CmdFillStart(object parameter) { FillStart = ParameterText(parameter); }
		private bool CanCmdFillStart(object parameter) { return IsTableActive; }
		private void CmdFillStop(object parameter) { FillStop = ParameterText(parameter); }
		private bool CanCmdFillStop(object parameter) { return IsTableActive; }
		private void CmdToggleReverseOrder() { ToggleReverseOrder(); }
		private bool CanCmdToggleReverseOrder() { return IsTableActive; }
		private void CmdToggleLeadingZeros() { ToggleLeadingZeros(); }
		private bool CanCmdToggleLeadingZeros() { return IsTableActive; }
		private void CmdFillSequence() { PublishFillSequence(); }
		private bool CanCmdFillSequence() { return IsTableEditable; }
		private void CmdInsertColumn() { PublishInsertDeleteCells(InsertDeleteCellsOptions.InsertColumn); }
		private bool CanCmdInsertColumn() { return IsTableEditable; }
		private void CmdInsertRow() { PublishInsertDeleteCells(InsertDeleteCellsOptions.InsertRow); }
		private bool CanCmdInsertRow() { return IsTableEditable; }
		private void CmdDeleteColumn() { PublishInsertDeleteCells(InsertDeleteCellsOptions.DeleteColumn); }
		private bool CanCmdDeleteColumn() { return IsTableEditable; }
		private void CmdDeleteRow() { PublishInsertDeleteCells(InsertDeleteCellsOptions.DeleteRow); }
		private bool CanCmdDeleteRow() { return IsTableEditable; }
		private void CmdAttachLabel() { AttachDesign(); }
		private bool CanCmdAttachLabel() { return IsTableActive && HasAvailableDesignerViews(); }
		private void CmdDetachLabel() { DetachDesignFromTable(); }
		private bool CanCmdDetachLabel() { return IsTableActive && IsLabelAttached(); }
		private void CmdSetTextColumn() { PublishSetColumnType(ColumnTypes.Text); }
		private bool CanCmdSetTextColumn() { return IsSingleColumnSelected; }
		private void CmdSetImageColumn() { PublishSetColumnType(ColumnTypes.Image); }
		private bool CanCmdSetImageColumn() { return IsSingleColumnSelected; }
		private void CmdSetTemplateColumn() { PublishSetColumnType(ColumnTypes.Template); }
		private bool CanCmdSetTemplateColumn() { return CanSetTemplateColumn; }
		private void CmdSetRfidColumn() { PublishSetColumnType(ColumnTypes.Rfid); }
		private void CmdSetCountColumn() { PublishSetColumnType(ColumnTypes.Count); }
		private bool CanCmdSetCountColumn() { return CanSetCountColumn; }
		private void CmdSetCutColumn() { PublishSetColumnType(ColumnTypes.Cut); }
		private bool CanCmdSetCutColumn() { return CanSetCutColumn; }
		private void CmdImportTool() { ShowConnectionStringDialog(false); }
		private bool CanCmdImportTool() { return tableViewEvaluator.IsActiveAndUnlocked; }
		private void CmdImportText() { ImportTextFile(); }
		private bool CanCmdImportText() { return tableViewEvaluator.IsActiveAndUnlocked; }
		private void CmdLockTable() { ShowLockTableDialog(); }
		private bool CanCmdLockTable() { return CanLockTable; }
		private void CmdUnlockTable() { ShowUnlockTableDialog(); }
		private bool CanCmdUnlockTable() { return CanUnlockTable; }
		private void CmdTablePopupButtonUpdate(object parameter) { CommandManager.InvalidateRequerySuggested(); }
		private bool CanCmdTablePopupButtonUpdate(object parameter) { return true; }

		#endregion

		#region Print and tools

		private void OnPrintLaterExecute(object parameter) { ShowPrintLaterJobsDialog(); }
		private bool CanPrintLater(object parameter) { return true; }
		private void OnShowPrinterProperties(object parameter) { LandeVioPrinter.ShowPrinterProperties(); }
		private bool CanShowPrinterProperties(object parameter) { return LandeVioPrinter != null; }
		private bool CanHandleConvertLabelsDatabaseCommand(object parameter) { return true; }

		#endregion
	}
}
