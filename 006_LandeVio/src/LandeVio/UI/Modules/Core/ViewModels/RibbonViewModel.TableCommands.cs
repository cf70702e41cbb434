/*
 * Handles the table commands of the ribbon view model. It exposes fill-sequence settings and a set
 * of ICommand properties for binding. InitializeCommands builds each command as a RelayCommand
 * that pairs a Cmd method with a CanCmd predicate. It also subscribes to range-selection and
 * table-designer activation events and sets the first lock/unlock button visibility, so it must
 * run before any command is used. Printing goes to the active editor view when one is focused, and
 * otherwise through a template print context. The dialog helpers resolve view models and services
 * from the Unity container and check the shared isDialogOpen flag before opening anything.
 */
using QuaneniaSoftware.Windows.Controls.Docking;
using App.Printing;
using Common.Logging;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;
using LandeVio.UI.Table;

namespace LandeVio.UI.Modules.Core.ViewModels
{
	public sealed partial class RibbonViewModel : ViewModelBase<RibbonView>
	{
		/// <summary>
		/// The fill properties store straight into backing fields and raise no change notification.
		/// InitializeCommands starts prefix and suffix as empty strings and the type as 1, while
		/// FillStart and FillStop keep their field defaults.
		/// </summary>
		public string FillPrefix
		{
			get
			{
				return this.fillPrefix;
			}
			set
			{
				this.fillPrefix = value;
			}
		}

		public string FillSuffix
		{
			get
			{
				return this.fillSuffix;
			}
			set
			{
				this.fillSuffix = value;
			}
		}

		public int FillType
		{
			get
			{
				return this.fillType;
			}
			set
			{
				this.fillType = value;
			}
		}

		public string FillStart
		{
			get
			{
				return this.fillStart;
			}
			set
			{
				this.fillStart = value;
			}
		}

		public string FillStop
		{
			get
			{
				return this.fillStop;
			}
			set
			{
				this.fillStop = value;
			}
		}

		/// <summary>
		/// These two flags have private setters, so only code inside this class can change them.
		/// </summary>
		public bool IsReverseOrder
		{
			get
			{
				return this.isReverseOrder;
			}
			private set
			{
				this.isReverseOrder = value;
			}
		}

		public bool IsLeadingZeros
		{
			get
			{
				return this.isLeadingZeros;
			}
			private set
			{
				this.isLeadingZeros = value;
			}
		}

		/// <summary>
		/// Each command property below is assigned exactly once, in InitializeCommands. Until then
		/// its getter returns null.
		/// </summary>
		public ICommand OpenSequenceDialogCommand
		{
			get
			{
				return this.openSequenceDialogCommand;
			}
			private set
			{
				this.openSequenceDialogCommand = value;
			}
		}

		public ICommand FillPrefixCommand
		{
			get
			{
				return this.fillPrefixCommand;
			}
			private set
			{
				this.fillPrefixCommand = value;
			}
		}

		public ICommand FillSuffixCommand
		{
			get
			{
				return this.fillSuffixCommand;
			}
			private set
			{
				this.fillSuffixCommand = value;
			}
		}

		public ICommand FillTypeCommand
		{
			get
			{
				return this.fillTypeCommand;
			}
			private set
			{
				this.fillTypeCommand = value;
			}
		}

		public ICommand FillStartCommand
		{
			get
			{
				return this.fillStartCommand;
			}
			private set
			{
				this.fillStartCommand = value;
			}
		}

		public ICommand FillStopCommand
		{
			get
			{
				return this.fillStopCommand;
			}
			private set
			{
				this.fillStopCommand = value;
			}
		}

		public ICommand ToggleReverseOrderCommand
		{
			get
			{
				return this.toggleReverseOrderCommand;
			}
			private set
			{
				this.toggleReverseOrderCommand = value;
			}
		}

		public ICommand ToggleLeadingZerosCommand
		{
			get
			{
				return this.toggleLeadingZerosCommand;
			}
			private set
			{
				this.toggleLeadingZerosCommand = value;
			}
		}

		public ICommand FillSequenceCommand
		{
			get
			{
				return this.fillSequenceCommand;
			}
			private set
			{
				this.fillSequenceCommand = value;
			}
		}

		public ICommand InsertColumnCommand
		{
			get
			{
				return this.insertColumnCommand;
			}
			private set
			{
				this.insertColumnCommand = value;
			}
		}

		public ICommand InsertRowCommand
		{
			get
			{
				return this.insertRowCommand;
			}
			private set
			{
				this.insertRowCommand = value;
			}
		}

		public ICommand DeleteColumnCommand
		{
			get
			{
				return this.deleteColumnCommand;
			}
			private set
			{
				this.deleteColumnCommand = value;
			}
		}

		public ICommand DeleteRowCommand
		{
			get
			{
				return this.deleteRowCommand;
			}
			private set
			{
				this.deleteRowCommand = value;
			}
		}

		public ICommand AttachLabelCommand
		{
			get
			{
				return this.attachLabelCommand;
			}
			private set
			{
				this.attachLabelCommand = value;
			}
		}

		public ICommand DetachLabelCommand
		{
			get
			{
				return this.detachLabelCommand;
			}
			private set
			{
				this.detachLabelCommand = value;
			}
		}

		public ICommand SetTextColumnCommand
		{
			get
			{
				return this.setTextColumnCommand;
			}
			private set
			{
				this.setTextColumnCommand = value;
			}
		}

		public ICommand SetImageColumnCommand
		{
			get
			{
				return this.setImageColumnCommand;
			}
			private set
			{
				this.setImageColumnCommand = value;
			}
		}

		public ICommand SetTemplateColumnCommand
		{
			get
			{
				return this.setTemplateColumnCommand;
			}
			private set
			{
				this.setTemplateColumnCommand = value;
			}
		}

		public ICommand SetRfidColumnCommand
		{
			get
			{
				return this.setRfidColumnCommand;
			}
			private set
			{
				this.setRfidColumnCommand = value;
			}
		}

		public ICommand SetCountColumnCommand
		{
			get
			{
				return this.setCountColumnCommand;
			}
			private set
			{
				this.setCountColumnCommand = value;
			}
		}

		public ICommand SetCutColumnCommand
		{
			get
			{
				return this.setCutColumnCommand;
			}
			private set
			{
				this.setCutColumnCommand = value;
			}
		}

		public ICommand ImportToolCommand
		{
			get
			{
				return this.importToolCommand;
			}
			private set
			{
				this.importToolCommand = value;
			}
		}

		public ICommand ImportTextCommand
		{
			get
			{
				return this.importTextCommand;
			}
			private set
			{
				this.importTextCommand = value;
			}
		}

		public ICommand LockTableCommand
		{
			get
			{
				return this.lockTableCommand;
			}
			private set
			{
				this.lockTableCommand = value;
			}
		}

		public ICommand UnlockTableCommand
		{
			get
			{
				return this.unlockTableCommand;
			}
			private set
			{
				this.unlockTableCommand = value;
			}
		}

		/// <summary>
		/// The lock and unlock buttons start in opposite states: InitializeCommands makes lock
		/// Visible and unlock Collapsed.
		/// </summary>
		public Visibility LockTableCommandVisibility
		{
			get
			{
				return this.lockTableCommandVisibility;
			}
			private set
			{
				this.lockTableCommandVisibility = value;
			}
		}

		public Visibility UnlockTableCommandVisibility
		{
			get
			{
				return this.unlockTableCommandVisibility;
			}
			private set
			{
				this.unlockTableCommandVisibility = value;
			}
		}

		public ICommand TablePopupButtonUpdateCommand
		{
			get
			{
				return this.tablePopupButtonUpdateCommand;
			}
			private set
			{
				this.tablePopupButtonUpdateCommand = value;
			}
		}

		/// <summary>
		/// Opens each file by the LocalPath of its Uri. For example, a file Uri for C:\labels\a.xmt
		/// becomes the string C:\labels\a.xmt.
		/// </summary>
		private void OpenFiles(IEnumerable<Uri> filenames)
		{
			foreach (string filename in from x in filenames
			select x.LocalPath)
			{
				// App.DoEvents is called after each file, before the next one is opened.
				this.applicationServices.OpenFile(filename);
				App.DoEvents();
			}
		}

		/// <summary>
		/// Creates one new label per entry, in order. Duplicate entries create duplicate labels,
		/// and an empty sequence does nothing.
		/// </summary>
		private void CreateLabels(IEnumerable<string> fileTypes)
		{
			foreach (string fileType in fileTypes)
			{
				this.applicationServices.NewLabel(fileType, true);
				App.DoEvents();
			}
		}

		/// <summary>
		/// Unlike OpenFiles, this passes plain path strings and calls the two-argument OpenFile
		/// overload with true.
		/// </summary>
		private void OpenFileNames(IEnumerable<string> fileNames)
		{
			foreach (string filename in fileNames)
			{
				this.applicationServices.OpenFile(filename, true);
				App.DoEvents();
			}
		}

		/// <summary>
		/// Routes a print or preview request to whichever path fits the active window. No value is
		/// returned, and failures surface only as a logged warning and a message box.
		/// </summary>
		public void DoPrintOperation(PrintOperation operation)
		{
			PrintCutContext postPrintCutContext = null;
			// When the active docked window is an editor view, that view prints the operation
			// itself and the template path below is skipped.
			XmtEditorView xmtEditorView = this.dockSite.ActiveWindow as XmtEditorView;
			if (xmtEditorView != null)
			{
				XmtEditorView view = xmtEditorView;
				view.ViewModel.Print(operation);
			}
			else
			{
				// A null context, no templates, or PrepareLabelsForPrint returning false each end
				// the method silently, with no message to the user.
				PrintTemplateContext printContext = this.BuildPrintTemplateContext();
				if (printContext != null)
				{
					// The cut context assigned here is null. So the check below passes only when
					// DoTemplatesMatch returns true.
					printContext.PrintCutContext = postPrintCutContext;
					if (printContext.HasTemplates)
					{
						if (printContext.PrepareLabelsForPrint())
						{
							if (printContext.PrintCutContext != null || printContext.DoTemplatesMatch())
							{
								try
								{
									// The two preview cases differ only in the boolean given to
									// PrintPreview, and the two print cases only in the boolean
									// given to PrintLabels. For example, QuickPrint calls
									// PrintLabels(printContext, false). Any other enum value falls
									// through and does nothing.
									switch (operation)
									{
									case PrintOperation.PrintPreview:
										LandeVioPrinter.PrintPreview(printContext, true);
										break;
									case PrintOperation.QuickPreview:
										LandeVioPrinter.PrintPreview(printContext, false);
										break;
									case PrintOperation.Print:
										LandeVioPrinter.PrintLabels(printContext, true);
										break;
									case PrintOperation.QuickPrint:
										LandeVioPrinter.PrintLabels(printContext, false);
										break;
									}
								}
								catch (Exception ex)
								{
									// Copied to a local for the logging delegate. Common.Logging
									// calls that delegate to format the warning with the exception
									// type, message and stack trace; after that a generic
									// print-error box is shown.
									Exception exp = ex;
									RibbonViewModel.log.Warn(delegate(FormatMessageHandler m)
									{
										m(Strings.General.DefaultMessageTemplate01, (object)exp.GetType(), (object)exp.Message, (object)exp.StackTrace);
									});
									this.applicationServices.ShowMessageBox(Strings.General.PrintErrorMessage, MessageBoxButton.OK);
								}
							}
							else
							{
								// Shown when the templates do not match, in which case nothing is
								// printed.
								bool result = this.applicationServices.ShowMessageBox(Strings.General.PrintTemplatesDoNotMatchError, MessageBoxButton.OK);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Hands the choice among the candidate windows for the given file to the application
		/// services and returns what they pick.
		/// </summary>
		private DocumentWindow ChooseDocumentWindow(IEnumerable<DocumentWindow> wnds, string xmtFile)
		{
			return this.applicationServices.ChooseOpenDocumentWindow(wnds, xmtFile);
		}

		/// <summary>
		/// Sets up the fill defaults, all commands and the event subscriptions. The table evaluator
		/// is built first from the dock site, so it exists before any command or handler can run.
		/// </summary>
		private void InitializeCommands()
		{
			this.tableViewEvaluator = new TableViewEvaluator(this.dockSite);
			this.FillPrefix = string.Empty;
			this.FillSuffix = string.Empty;
			this.FillType = 1;
			this.OpenSequenceDialogCommand = new RelayCommand((object o) => this.CmdOpenSequenceDialog(), (object o) => this.CanCmdOpenSequenceDialog());
			this.FillPrefixCommand = new RelayCommand(delegate(object o)
			{
				this.CmdFillPrefix(o);
			}, (object o) => this.CanCmdFillPrefix(o));
			this.FillSuffixCommand = new RelayCommand(delegate(object o)
			{
				this.CmdFillSuffix(o);
			}, (object o) => this.CanCmdFillSuffix(o));
			this.FillTypeCommand = new RelayCommand(delegate(object o)
			{
				this.CmdFillType(o);
			}, (object o) => this.CanCmdFillType(o));
			this.FillStartCommand = new RelayCommand(delegate(object o)
			{
				this.CmdFillStart(o);
			}, (object o) => this.CanCmdFillStart(o));
			this.FillStopCommand = new RelayCommand(delegate(object o)
			{
				this.CmdFillStop(o);
			}, (object o) => this.CanCmdFillStop(o));
			this.ToggleReverseOrderCommand = new RelayCommand((object o) => this.CmdToggleReverseOrder(), (object o) => this.CanCmdToggleReverseOrder());
			this.ToggleLeadingZerosCommand = new RelayCommand((object o) => this.CmdToggleLeadingZeros(), (object o) => this.CanCmdToggleLeadingZeros());
			this.FillSequenceCommand = new RelayCommand((object o) => this.CmdFillSequence(), (object o) => this.CanCmdFillSequence());
			this.InsertColumnCommand = new RelayCommand((object o) => this.CmdInsertColumn(), (object o) => this.CanCmdInsertColumn());
			this.InsertRowCommand = new RelayCommand((object o) => this.CmdInsertRow(), (object o) => this.CanCmdInsertRow());
			this.DeleteColumnCommand = new RelayCommand((object o) => this.CmdDeleteColumn(), (object o) => this.CanCmdDeleteColumn());
			this.DeleteRowCommand = new RelayCommand((object o) => this.CmdDeleteRow(), (object o) => this.CanCmdDeleteRow());
			this.AttachLabelCommand = new RelayCommand((object o) => this.CmdAttachLabel(), (object o) => this.CanCmdAttachLabel());
			this.DetachLabelCommand = new RelayCommand((object o) => this.CmdDetachLabel(), (object o) => this.CanCmdDetachLabel());
			this.SetTextColumnCommand = new RelayCommand((object o) => this.CmdSetTextColumn(), (object o) => this.CanCmdSetTextColumn());
			this.SetImageColumnCommand = new RelayCommand((object o) => this.CmdSetImageColumn(), (object o) => this.CanCmdSetImageColumn());
			this.SetTemplateColumnCommand = new RelayCommand((object o) => this.CmdSetTemplateColumn(), (object o) => this.CanCmdSetTemplateColumn());
			// This is the only command whose can-execute is a property rather than a CanCmd
			// method: RFID columns can be set only while one column is selected.
			this.SetRfidColumnCommand = new RelayCommand((object o) => this.CmdSetRfidColumn(), (object o) => this.IsSingleColumnSelected);
			this.SetCountColumnCommand = new RelayCommand((object o) => this.CmdSetCountColumn(), (object o) => this.CanCmdSetCountColumn());
			this.SetCutColumnCommand = new RelayCommand((object o) => this.CmdSetCutColumn(), (object o) => this.CanCmdSetCutColumn());
			this.ImportToolCommand = new RelayCommand((object o) => this.CmdImportTool(), (object o) => this.CanCmdImportTool());
			this.ImportTextCommand = new RelayCommand((object o) => this.CmdImportText(), (object o) => this.CanCmdImportText());
			this.LockTableCommand = new RelayCommand((object o) => this.CmdLockTable(), (object o) => this.CanCmdLockTable());
			this.UnlockTableCommand = new RelayCommand((object o) => this.CmdUnlockTable(), (object o) => this.CanCmdUnlockTable());
			// Selection changes in a table reach OnRangeSelectionChanged through the view model's
			// EventAggregator. Commands that depend on the selection can re-evaluate from there.
			SubscriptionToken token = EventAggregator.GetEvent<RangeSelectionChangedEvent>().Subscribe(new Action<RangeSelectionChangedParameters>(this.OnRangeSelectionChanged));
			this.LockTableCommandVisibility = Visibility.Visible;
			this.UnlockTableCommandVisibility = Visibility.Collapsed;
			this.TablePopupButtonUpdateCommand = new RelayCommand(delegate(object o)
			{
				this.CmdTablePopupButtonUpdate(o);
			}, (object o) => this.CanCmdTablePopupButtonUpdate(o));
			// Activation of a table designer reaches OnTableDesignerActivated through an event
			// aggregator resolved from the container, not through the EventAggregator property
			// used above.
			SubscriptionToken activationToken = this.Container.Resolve<IEventAggregator>().GetEvent<TableDesignerActivatedEvent>().Subscribe(new Action<ITableViewModel>(this.OnTableDesignerActivated));
		}

		/// <summary>
		/// Opens the fill-sequence dialog without blocking, seeded with the current fill settings.
		/// Calling it while isDialogOpen is set does nothing.
		/// </summary>
		private void ShowSequenceDialog()
		{
			if (!this.isDialogOpen)
			{
				IDialogService dialogService;
				DialogClosedHandler handler = new DialogClosedHandler();
				// The handler object keeps both this view model and the dialog, so the close
				// callback can reach them after this method has returned.
				handler.owner = this;
				// Set before the dialog is resolved and shown, so a repeated command during setup
				// or while the dialog is up cannot open a second one.
				this.isDialogOpen = true;
				handler.dialog = this.Container.Resolve<TableSequenceViewModel>();
				handler.dialog.LoadFromParameters(this.BuildFillSequenceParameters());
				dialogService = this.Container.Resolve<IDialogService>();
				dialogService.Show<TableSequenceViewModel>(handler.dialog, new Action<TableSequenceViewModel>(handler.OnViewClosed));
			}
		}

		/// <summary>
		/// Shows the lock dialog through the modal dialog service. The using block disposes the
		/// resolved view model once ShowDialog returns. Nothing happens while isDialogOpen is set.
		/// </summary>
		private void ShowLockTableDialog()
		{
			if (!this.isDialogOpen)
			{
				using (LockTableViewModel vm = this.Container.Resolve<LockTableViewModel>())
				{
					IModalDialogService dialog = this.Container.Resolve<IModalDialogService>();
					dialog.ShowDialog<LockTableViewModel>(vm);
				}
			}
		}

		/// <summary>
		/// Mirrors ShowLockTableDialog, but for the unlock dialog.
		/// </summary>
		private void ShowUnlockTableDialog()
		{
			if (!this.isDialogOpen)
			{
				using (UnlockTableViewModel vm = this.Container.Resolve<UnlockTableViewModel>())
				{
					IModalDialogService dialog = this.Container.Resolve<IModalDialogService>();
					dialog.ShowDialog<UnlockTableViewModel>(vm);
				}
			}
		}

		/// <summary>
		/// Asks for a text file, starting in the folder registered in the container under the name
		/// "XmtFolder", and loads it into the active table.
		/// </summary>
		private void ImportTextFile()
		{
			IFileDialogService fileDialogService = this.Container.Resolve<IFileDialogService>();
			string fileFilter = this.applicationServices.GetTextTypeFileFilter();
			string initialDir = this.Container.Resolve<string>("XmtFolder");
			string xmtFile = fileDialogService.OpenFileDialog(string.Empty, fileFilter, initialDir);
			// A null or empty path, as when the file dialog is cancelled, ends the import without
			// touching any table.
			if (!string.IsNullOrEmpty(xmtFile))
			{
				// With no active table view model, the chosen file is ignored.
				var window = this.ActiveTableViewModel;
				if (window != null)
				{
					bool result = window.LoadFromTextFile(xmtFile);
				}
			}
		}
	}
}
