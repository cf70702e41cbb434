/*
 * Backs an options dialog. The constructor reads the folder paths from named string registrations
 * in the Unity container and the other preferences from the IApplicationServices settings object.
 * It exposes them as bindable properties that raise change notifications. Closing writes every
 * value back, the settings through the services object and the paths by registering the named
 * strings again, then closes with a true result. Cancelling closes with false and writes nothing.
 * Folder-browse requests arrive as a string that names the target path property.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Printing;

namespace App.Printing
{
	internal sealed class ApplicationOptionsViewModel : DialogViewModelBase2<ApplicationOptionsView>
	{
		private readonly IUnityContainer _container;
		private readonly IApplicationServices _settings;
		private string _xmtSearchPath;
		private string _workingPath;
		private string _imagePath;
		private string _printLaterPath;
		private string _scriptPath;
		private Cultures _culture;
		private LandeVio.Core.Unit _units;
		private int _printPreviewLimit;
		private bool _logPrintJobs;
		private bool _ignorePrintErrors;
		private bool _documentsReadOnly;
		private bool _useLegacyAlignmentBehavior;
		private string _defaultTemplatePrinter;
		private bool _useDevMode;
		private ICommand _closeCommand;
		private ICommand _cancelCommand;
		private ICommand _pathDialogCommand;

		private ObservableCollection<string> _printers;

		public ApplicationOptionsViewModel(IUnityContainer container)
			: base(new ApplicationOptionsView())
		{
			_container = container;
			// The settings object is resolved once here, and this same instance receives the
			// edited values in OnOKCommand.
			_settings = _container.Resolve<IApplicationServices>();
			CloseCommand = new RelayCommand(OnCloseCommand);
			CancelCommand = new RelayCommand(OnCancelCommand);
			PathDialogCommand = new RelayCommand<string>(OnPathDialog);

			// These registration names must match the ones written in OnOKCommand, because other
			// code that resolves the names reads the saved paths from those registrations.
			XmtSearchPath = _container.Resolve<string>("XmtSearchPath");
			WorkingPath = _container.Resolve<string>("WorkingPath");
			ImagePath = _container.Resolve<string>("ImagePath");
			PrintLaterPath = _container.Resolve<string>("PrintLaterPath");
			ScriptPath = _container.Resolve<string>("ScriptPath");

			string culture = _settings.Culture;
			// The stored culture is a name string that is converted to the Cultures enum for
			// binding; OnOKCommand converts it back with GetCultureName.
			Culture = CultureNames.ParseCulture(culture);

			Units = _settings.Units;
			LogPrintJobs = _settings.LogPrintJobs;
			IgnorePrintErrors = _settings.IgnorePrintErrors;
			DocumentsReadOnly = _settings.DocumentsReadOnly;
			UseLegacyAlignmentBehavior = _settings.UseLegacyAlignmentBehavior;
			PrintPreviewLimit = _settings.PrintPreviewLimit;
			//Set All Available Printers
			Printers = _container.Resolve<LandeVioPrinter>().PrintersWithNone;
			DefaultTemplatePrinter = _settings.DefaultTemplatePrinterName;
			UseDevMode = _settings.UseDevMode;
		}

		#region Properties
		public ICommand CloseCommand
		{
			get
			{
				return _closeCommand;
			}

			private set
			{
				_closeCommand = value;
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				return _cancelCommand;
			}

			private set
			{
				_cancelCommand = value;
			}
		}

		public ICommand PathDialogCommand
		{
			get
			{
				return _pathDialogCommand;
			}

			private set
			{
				_pathDialogCommand = value;
			}
		}

		public ObservableCollection<string> Printers
		{
			get
			{
				return _printers;
			}

			private set
			{
				_printers = value;
			}
		}

		public bool UseDevMode
		{
			get
			{
				return _useDevMode;
			}

			set
			{
				_useDevMode = value;
				OnPropertyChanged("UseDevMode");
			}
		}

		public string DefaultTemplatePrinter
		{
			get
			{
				return _defaultTemplatePrinter;
			}

			set
			{
				_defaultTemplatePrinter = value;
				OnPropertyChanged("DefaultTemplatePrinter");
			}
		}

		public bool LogPrintJobs
		{
			get
			{
				return _logPrintJobs;
			}

			set
			{
				_logPrintJobs = value;
				OnPropertyChanged("LogPrintJobs");
			}
		}

		public bool IgnorePrintErrors
		{
			get
			{
				return _ignorePrintErrors;
			}

			set
			{
				_ignorePrintErrors = value;
				OnPropertyChanged("IgnorePrintErrors");
			}
		}

		public bool DocumentsReadOnly
		{
			get
			{
				return _documentsReadOnly;
			}

			set
			{
				_documentsReadOnly = value;
				OnPropertyChanged("DocumentsReadOnly");
			}
		}

		public bool UseLegacyAlignmentBehavior
		{
			get
			{
				return _useLegacyAlignmentBehavior;
			}

			set
			{
				_useLegacyAlignmentBehavior = value;
				OnPropertyChanged("UseLegacyAlignmentBehavior");
			}
		}

		public Cultures Culture
		{
			get
			{
				return _culture;
			}

			set
			{
				_culture = value;
				OnPropertyChanged("Culture");
			}
		}

		public LandeVio.Core.Unit Units
		{
			get
			{
				return _units;
			}

			set
			{
				_units = value;
				OnPropertyChanged("Units");
			}
		}

		/// <summary>
		/// Read from the executing assembly's metadata on every get; the property is read-only and
		/// never notified.
		/// </summary>
		public string CurrentVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		/// <summary>
		/// Returns the same resource text whatever the state of the dialog.
		/// </summary>
		public string Licensed
		{
			get
			{
				return LandeVio.UI.Core.Resources.Strings.General.DemoText;
			}
		}

		public string XmtSearchPath
		{
			get
			{
				return _xmtSearchPath;
			}

			set
			{
				_xmtSearchPath = value;
				OnPropertyChanged("XmtSearchPath");
			}
		}

		public string WorkingPath
		{
			get
			{
				return _workingPath;
			}

			set
			{
				_workingPath = value;
				OnPropertyChanged("WorkingPath");
			}
		}

		public string ImagePath
		{
			get
			{
				return _imagePath;
			}

			set
			{
				_imagePath = value;
				OnPropertyChanged("ImagePath");
			}
		}

		public string PrintLaterPath
		{
			get
			{
				return _printLaterPath;
			}

			set
			{
				_printLaterPath = value;
				OnPropertyChanged("PrintLaterPath");
			}
		}

		public string ScriptPath
		{
			get
			{
				return _scriptPath;
			}

			set
			{
				_scriptPath = value;
				OnPropertyChanged("ScriptPath");
			}
		}

		/// <summary>
		/// The type parameter is the command argument and must exactly equal one of the five path
		/// property names. Any other value, or a dialog that is not confirmed with OK, leaves every
		/// path unchanged.
		/// </summary>
		private void OnPathDialog(string type)
		{
			var dlg = new System.Windows.Forms.FolderBrowserDialog();
			var result = dlg.ShowDialog();

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				if (type == "XmtSearchPath")
				{
					// The search path is a delimited list, so a chosen folder is appended rather
					// than replacing it. For example, "C:\A" with "C:\B" selected becomes "C:\A",
					// then the delimiter, then "C:\B". An empty list yields a value that starts
					// with the delimiter.
					XmtSearchPath = XmtSearchPath + Constants.DELIMITER + dlg.SelectedPath;
				}

				if (type == "WorkingPath")
				{
					WorkingPath = dlg.SelectedPath;
				}

				if (type == "ImagePath")
				{
					ImagePath = dlg.SelectedPath;
				}

				if (type == "PrintLaterPath")
				{
					PrintLaterPath = dlg.SelectedPath;
				}

				if (type == "ScriptPath")
				{
					ScriptPath = dlg.SelectedPath;
				}
			}
		}

		/// <summary>
		/// No range check is applied here, so the value goes to the settings unchanged.
		/// </summary>
		public int PrintPreviewLimit
		{
			get
			{
				return _printPreviewLimit;
			}

			set
			{
				_printPreviewLimit = value;
				OnPropertyChanged("PrintPreviewLimit");
			}
		}
		#endregion

		#region Command Handlers
		/// <summary>
		/// Reached only through CloseCommand. Values are pushed to the settings and container
		/// before CloseWithResult, so they are in place when the caller sees the true result.
		/// </summary>
		private void OnOKCommand()
		{
			_settings.Culture = CultureNames.GetCultureName(Culture);
			_settings.PrintPreviewLimit = PrintPreviewLimit;
			_settings.Units = Units;
			_settings.LogPrintJobs = LogPrintJobs;
			_settings.IgnorePrintErrors = IgnorePrintErrors;
			_settings.DocumentsReadOnly = DocumentsReadOnly;
			_settings.UseLegacyAlignmentBehavior = UseLegacyAlignmentBehavior;
			_settings.DefaultTemplatePrinterName = DefaultTemplatePrinter;
			_settings.UseDevMode = UseDevMode;

			// The backing fields are passed directly. Registering an instance under an existing
			// name replaces it, so later Resolve calls for that name return the edited path.
			_container.RegisterInstance<string>("XmtSearchPath", _xmtSearchPath);
			_container.RegisterInstance<string>("WorkingPath", _workingPath);
			_container.RegisterInstance<string>("ImagePath", _imagePath);
			_container.RegisterInstance<string>("PrintLaterPath", _printLaterPath);
			_container.RegisterInstance<string>("ScriptPath", _scriptPath);

			CloseWithResult(true);
		}

		/// <summary>
		/// Closing the dialog commits the edits; there is no separate OK command.
		/// </summary>
		private void OnCloseCommand(object obj)
		{
			OnOKCommand();
		}

		/// <summary>
		/// Edits live only in this view model until OnOKCommand runs, so cancelling discards them
		/// and leaves the settings and registrations as they were.
		/// </summary>
		private void OnCancelCommand(object obj)
		{
			CloseWithResult(false);
		}
		#endregion
	}
}
