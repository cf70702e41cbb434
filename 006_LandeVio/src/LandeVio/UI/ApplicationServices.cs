using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Core;
using LandeVio.Data;
using LandeVio.UI.Events;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;
using Label = LandeVio.Data.Model.Label;
using Settings = LandeVio.UI.Properties.Settings;

namespace LandeVio.UI
{
	/// <summary>
	/// Application services: opens files and view models in the dock site, shows file dialogs and
	/// message boxes, and keeps the user's settings (paths, recent files, defaults, connections).
	/// </summary>
	public sealed class ApplicationServices : IApplicationServices
	{
		private const int MruLength = 10;
		private const char ListSeparator = '|';
		private static readonly string[] PathKeys = { PathNames.XmtSearchPath, PathNames.WorkingPath, PathNames.ImagePath, PathNames.PrintLaterPath, PathNames.ScriptPath };

		private readonly IUnityContainer container;
		private readonly Settings settings = Settings.Default;

		public ApplicationServices(IUnityContainer container)
		{
			this.container = container;
		}

		public static void VerifyFolderExists(string path)
		{
			if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}

		private DockSiteView DockSite
		{
			get { return container.Resolve<IDockSiteViewModel>().View; }
		}

		public bool ShowMessageBox(string message, MessageBoxButton button)
		{
			var result = MessageBox.Show(container.Resolve<Shell>(), message, Strings.General.ApplicationName, button);
			return result == MessageBoxResult.OK || result == MessageBoxResult.Yes;
		}

		public string GetSupportedFilesFilter()
		{
			return string.Join("|", GetTemplateFileFilter(), GetTableFileFilter(), XmtFilter(), EtxFilter(), GetTextTypeFileFilter());
		}

		public string GetTextTypeFileFilter()
		{
			return Strings.General.TextFileFilter + "|*.txt;*.csv;*.text";
		}

		public string GetImageFileFilter()
		{
			return Strings.General.PngFileFilter + "|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.tiff;*.emf";
		}

		public string GetTemplateFileFilter()
		{
			return Strings.General.TemplateDesignFilter + "|*.dsnx;*.xml";
		}

		public string GetTableFileFilter()
		{
			return Strings.General.TableFilter + "|*.tpt6;*.tpt;*.dat";
		}

		private static string XmtFilter()
		{
			return Strings.General.XmtFileFilter + "|*.xmt";
		}

		private static string EtxFilter()
		{
			return Strings.General.ElteTixDesignFilter + "|*.etx";
		}

		public string FileOpenDialog(string filter)
		{
			return FileOpenDialog(string.Empty, filter, container.Resolve<string>(PathNames.WorkingPath));
		}

		public string FileOpenDialog(string defaultExtension, string filter, string folder)
		{
			var dialog = new OpenFileDialog { DefaultExt = defaultExtension, Filter = filter, InitialDirectory = folder, CheckFileExists = true };
			return dialog.ShowDialog(container.Resolve<Shell>()) == true ? dialog.FileName : string.Empty;
		}

		/// <summary>
		/// With isXmt the path is a name from an XMT file: it is looked up along the XMT search path
		/// (as a design when it has no extension); an .xmt file opens in the XMT editor.
		/// </summary>
		public void OpenFile(string path, bool isXmt)
		{
			if (isXmt)
			{
				var name = string.IsNullOrEmpty(Path.GetExtension(path)) ? path + ".dsnx" : path;
				path = FindInPath(name) ?? name;
			}
			OpenFile(path);
		}

		public void OpenFile(string path)
		{
			var extension = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
			if (extension == ".xmt")
			{
				OpenXmtEditor(path);
				return;
			}
			if (extension == ".cs")
			{
				((IScriptEditorViewModel)OpenViewModel(typeof(IScriptEditorViewModel))).LoadFile(path);
				return;
			}

			bool loaded;
			IDockingWindowViewModel viewModel;
			switch (extension)
			{
				case ".dsnx":
				case ".xml":
					var designer = (IDesignerViewModel)OpenViewModel(typeof(IDesignerViewModel));
					viewModel = designer;
					loaded = extension == ".xml" ? designer.LoadFromLegacyXmlFile(path) : designer.LoadFromDsnxFile(path);
					break;
				case ".etx":
					var elteTix = (IMBossDesignerViewModel)OpenViewModel(typeof(IMBossDesignerViewModel));
					viewModel = elteTix;
					loaded = elteTix.LoadElteTixDesignFile(path);
					break;
				case ".dat":
				case ".txt":
				case ".text":
				case ".csv":
				case ".tpt":
				case ".tpt6":
					var table = (ITableViewModel)OpenViewModel(typeof(ITableViewModel));
					viewModel = table;
					loaded = extension == ".dat" ? table.LoadFromLegacyDataFile(path)
						: extension == ".tpt" || extension == ".tpt6" ? table.LoadFromFile(path)
						: table.LoadFromTextFile(path);
					break;
				default:
					ShowMessageBox(Strings.General.FileOpenError + path, MessageBoxButton.OK);
					return;
			}

			if (loaded)
			{
				AddFileToMruList(path);
			}
			else
			{
				viewModel.Close();
				ShowMessageBox(Strings.General.FileOpenError + path, MessageBoxButton.OK);
			}
		}

		public void OpenXmtEditor(string path)
		{
			var editor = (IXmtEditorViewModel)OpenViewModel(typeof(IXmtEditorViewModel));
			if (editor.LoadFile(path))
			{
				AddFileToMruList(path);
			}
			else
			{
				editor.Close();
				ShowMessageBox(Strings.General.FileOpenError + path, MessageBoxButton.OK);
			}
		}

		/// <summary>
		/// Opens a new label designer; for an XMT the design carries the template name the XMT uses.
		/// </summary>
		public void NewLabel(string name, bool isXmt = false)
		{
			var designer = (DesignerViewModel)OpenViewModel(typeof(IDesignerViewModel));
			if (isXmt)
			{
				designer.View.Identifier = name;
			}
		}

		public bool SaveTextFile(string path, string contents)
		{
			try
			{
				File.WriteAllText(path, contents);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>
		/// Resolves the view model type and opens and activates its window in the dock site.
		/// </summary>
		public IDockingWindowViewModel OpenViewModel(Type viewmodel)
		{
			var viewModel = (IDockingWindowViewModel)container.Resolve(viewmodel);
			viewModel.Activate(true);
			return viewModel;
		}

		/// <summary>
		/// The label of the chosen collection, family and name in the label library; a label with
		/// default values when the library has none (or cannot be reached).
		/// </summary>
		public Label GetDefaultLabel()
		{
			try
			{
				using (var repository = container.Resolve<LabelRepository>())
				{
					var collection = GetLabelCollection();
					var family = GetDefaultFamily();
					var name = GetDefaultLabelName();
					var label = repository.Find(l => l.CollectionName == collection && l.Family == family && l.Name == name).FirstOrDefault();
					if (label != null)
					{
						return label;
					}
				}
			}
			catch (Exception)
			{
				// Without a reachable label library the defaults below are used.
			}
			var defaultLabel = new Label();
			defaultLabel.SetDefaultValues();
			return defaultLabel;
		}

		public void RegisterDefaultPreMadeTemplateLabel()
		{
			var label = GetDefaultLabel();
			container.RegisterInstance<Label>("DefaultLabel", label);
			container.RegisterInstance<Label>("CurrentLabelTemplate", label);
		}

		/// <summary>
		/// Lets the user pick one of the windows by title; one window is returned without asking.
		/// </summary>
		public DocumentWindow ChooseOpenDocumentWindow(IEnumerable<DocumentWindow> views, string prompt)
		{
			var windows = views.ToList();
			if (windows.Count < 2)
			{
				return windows.FirstOrDefault();
			}

			var list = new ListBox { ItemsSource = windows, DisplayMemberPath = "Title", SelectedIndex = 0, Margin = new Thickness(8) };
			var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(8) };
			var panel = new DockPanel();
			var text = new TextBlock { Text = prompt, Margin = new Thickness(8) };
			DockPanel.SetDock(text, Dock.Top);
			DockPanel.SetDock(ok, Dock.Bottom);
			panel.Children.Add(text);
			panel.Children.Add(ok);
			panel.Children.Add(list);
			var window = new Window { Title = Strings.General.ApplicationName, Content = panel, Width = 360, Height = 300, WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = container.Resolve<Shell>() };
			ok.Click += (s, e) => window.DialogResult = true;
			list.MouseDoubleClick += (s, e) => window.DialogResult = true;
			return window.ShowDialog() == true ? list.SelectedItem as DocumentWindow : null;
		}

		public DesignerView GetDesignerViewByName(string filename)
		{
			return DockSite.DocumentWindows.OfType<DesignerView>()
				.FirstOrDefault(view => string.Equals(view.ViewModel.FileName, filename, StringComparison.OrdinalIgnoreCase));
		}

		public void QuickPreview()
		{
			container.Resolve<RibbonViewModel>().DoPrintOperation(PrintOperation.QuickPreview);
		}

		public void QuickPrint()
		{
			container.Resolve<RibbonViewModel>().DoPrintOperation(PrintOperation.QuickPrint);
		}

		public void Preview()
		{
			container.Resolve<RibbonViewModel>().DoPrintOperation(PrintOperation.PrintPreview);
		}

		public void Print()
		{
			container.Resolve<RibbonViewModel>().DoPrintOperation(PrintOperation.Print);
		}

		/// <summary>
		/// Prints the open design of that file, opening it first when needed.
		/// </summary>
		public void Print(string templateName)
		{
			var view = GetDesignerViewByName(templateName);
			if (view == null)
			{
				OpenFile(templateName);
				view = GetDesignerViewByName(templateName);
			}
			if (view != null)
			{
				view.Activate(true);
				Print();
			}
		}

		public void CloseAll()
		{
			foreach (var window in DockSite.DocumentWindows.ToList())
			{
				window.Close();
			}
		}

		public void CloseFile(string path)
		{
			var view = GetDesignerViewByName(path);
			if (view != null)
			{
				view.Close();
			}
		}

		public string GetLabelCollection() { return settings.LabelCollection; }
		public string GetDefaultFamily() { return settings.DefaultFamily; }
		public string GetDefaultLabelName() { return settings.DefaultLabelName; }
		public void SetLabelCollection(string value) { settings.LabelCollection = value; settings.Save(); }
		public void SetDefaultFamily(string value) { settings.DefaultFamily = value; settings.Save(); }
		public void SetDefaultLabelName(string value) { settings.DefaultLabelName = value; settings.Save(); }

		/// <summary>
		/// Puts the path first in the recent files list, which keeps the last ten distinct paths.
		/// </summary>
		public void AddFileToMruList(string path)
		{
			var list = new[] { path }.Concat(SplitList(settings.MruList).Where(p => !string.Equals(p, path, StringComparison.OrdinalIgnoreCase))).Take(MruLength);
			settings.MruList = string.Join(ListSeparator.ToString(), list);
			settings.Save();
		}

		public string GetMruList() { return settings.MruList; }

		public string GetQAT() { return settings.QuickAccessToolBar; }

		public IList<string> GetStartupScripts()
		{
			return SplitList(settings.StartupScripts).ToList();
		}

		public void AddStartupScript(string scriptPath)
		{
			var scripts = GetStartupScripts();
			if (!scripts.Contains(scriptPath))
			{
				scripts.Add(scriptPath);
			}
			settings.StartupScripts = string.Join(ListSeparator.ToString(), scripts);
			settings.Save();
		}

		public void RemoveStartupScript(string scriptPath)
		{
			settings.StartupScripts = string.Join(ListSeparator.ToString(), GetStartupScripts().Where(s => s != scriptPath));
			settings.Save();
		}

		private static IEnumerable<string> SplitList(string value)
		{
			return (value ?? string.Empty).Split(new[] { ListSeparator }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Puts the folders saved in the settings back into the container.
		/// </summary>
		public void RestorePathSettings()
		{
			foreach (var key in PathKeys)
			{
				var value = settings[key] as string;
				if (!string.IsNullOrEmpty(value))
				{
					container.RegisterInstance<string>(key, value);
				}
			}
		}

		/// <summary>
		/// Keeps the container's folders in the settings.
		/// </summary>
		public void SavePathSettings()
		{
			foreach (var key in PathKeys)
			{
				settings[key] = container.Resolve<string>(key);
			}
			settings.Save();
		}

		/// <summary>
		/// Opens and closes a connection to the label database; throws when it cannot be reached.
		/// </summary>
		public void PingDatabase()
		{
			var connection = GetConnectionStringSettings();
			var factory = DbProviderFactories.GetFactory(connection.ProviderName);
			using (var dbConnection = factory.CreateConnection())
			{
				dbConnection.ConnectionString = connection.ConnectionString;
				dbConnection.Open();
			}
		}

		public ConnectionStringSettings GetConnectionStringSettings()
		{
			return string.IsNullOrEmpty(settings.ConnectionString)
				? container.Resolve<ConnectionStringSettings>()
				: new ConnectionStringSettings(Bootstrapper.ConnectionStringName, settings.ConnectionString, settings.ProviderName);
		}

		public void SaveConnectionStringSettings(ConnectionStringSettings connectionSettings)
		{
			settings.ConnectionString = connectionSettings.ConnectionString;
			settings.ProviderName = connectionSettings.ProviderName;
			settings.Save();
		}

		public ConnectionStringSettings GetAutomationConnectionStringSettings()
		{
			return string.IsNullOrEmpty(settings.AutomationConnectionString)
				? container.Resolve<ConnectionStringSettings>(Bootstrapper.AutomationConnectionStringName)
				: new ConnectionStringSettings(Bootstrapper.AutomationConnectionStringName, settings.AutomationConnectionString, settings.AutomationProviderName);
		}

		public void SaveAutomationConnectionStringSettings(ConnectionStringSettings connectionSettings)
		{
			settings.AutomationConnectionString = connectionSettings.ConnectionString;
			settings.AutomationProviderName = connectionSettings.ProviderName;
			settings.Save();
		}

		public string Culture { get { return settings.Culture; } set { settings.Culture = value; settings.Save(); } }
		public int PrintPreviewLimit { get { return settings.PrintPreviewLimit; } set { settings.PrintPreviewLimit = value; settings.Save(); } }
		public Unit Units { get { return settings.Units; } set { settings.Units = value; settings.UseMetric = value != Unit.Inch; settings.Save(); } }
		public bool LogPrintJobs { get { return settings.LogPrintJobs; } set { settings.LogPrintJobs = value; settings.Save(); } }
		public bool IgnorePrintErrors { get { return settings.IgnorePrintErrors; } set { settings.IgnorePrintErrors = value; settings.Save(); } }
		public bool DocumentsReadOnly
		{
			get { return settings.DocumentsReadOnly; }
			set
			{
				settings.DocumentsReadOnly = value;
				settings.Save();
				// Open tables lock or unlock themselves on this event.
				container.Resolve<IEventAggregator>().GetEvent<ReadOnlyDocumentChangedEvent>().Publish(new ReadonlyDocumentChangedEventParameters(value));
			}
		}
		public bool UseLegacyAlignmentBehavior { get { return settings.UseLegacyAlignmentBehavior; } set { settings.UseLegacyAlignmentBehavior = value; settings.Save(); } }
		public string DefaultTemplatePrinterName { get { return settings.DefaultTemplatePrinterName; } set { settings.DefaultTemplatePrinterName = value; settings.Save(); } }
		public bool UseDevMode { get { return settings.UseDevMode; } set { settings.UseDevMode = value; settings.Save(); } }

		public bool FileExistsInPath(string filename)
		{
			return FindInPath(filename) != null;
		}

		/// <summary>
		/// The first existing file of that name in the XMT search, working and image folders.
		/// </summary>
		private string FindInPath(string filename)
		{
			if (File.Exists(filename))
			{
				return filename;
			}
			// The XMT search path is a list of folders (the options dialog joins them with ';').
			return new[] { PathNames.XmtSearchPath, PathNames.WorkingPath, PathNames.ImagePath }
				.SelectMany(key => container.Resolve<string>(key).Split(global::App.Printing.Constants.DELIMITER.ToCharArray()))
				.Where(folder => !string.IsNullOrEmpty(folder))
				.Select(folder => Path.Combine(folder, Path.GetFileName(filename)))
				.FirstOrDefault(File.Exists);
		}
	}
}
