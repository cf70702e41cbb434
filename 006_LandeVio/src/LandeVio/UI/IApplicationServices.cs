/*
 * Application-wide services for views and view models. It covers message boxes and file dialogs
 * with their filters, and opening, creating, saving, closing, previewing and printing documents.
 * It also holds persisted settings (label defaults, recent files, startup scripts, path and
 * database connection settings) and user preferences such as culture, units and print options.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism;
using LandeVio.Core.Label;
using LandeVio.Data;
using LandeVio.UI;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.Data.Model;
using LandeVio.Core;
using System.Configuration;
namespace LandeVio.UI
{
	public interface IApplicationServices
	{
        bool ShowMessageBox(string message, MessageBoxButton button);
        /// <summary>
        /// The Get*Filter methods return filter strings of the kind the FileOpenDialog overloads
        /// below take as their filter argument.
        /// </summary>
        string GetSupportedFilesFilter();
        string GetTextTypeFileFilter();
        string GetImageFileFilter();
        string GetTemplateFileFilter();
        string GetTableFileFilter();
        string FileOpenDialog(string filter);
        /// <summary>
        /// Takes the same extension, filter and folder arguments as
        /// IFileDialogService.OpenFileDialog.
        /// </summary>
        string FileOpenDialog(string defaultExtension, string filter, string folder);
        void OpenFile(string path, bool isXmt);
        /// <summary>
        /// The overload without isXmt leaves that choice to the implementation.
        /// </summary>
        void OpenFile(string path);
        void OpenXmtEditor(string path);
        /// <summary>
        /// isXmt is an optional parameter, so false is compiled into each caller that omits it, and
        /// changing the default needs those callers rebuilt.
        /// </summary>
        void NewLabel(string name, bool isXmt = false);

        bool SaveTextFile(string path, string contents);
        IDockingWindowViewModel OpenViewModel(Type viewmodel);
        LandeVio.Data.Model.Label GetDefaultLabel();
        void RegisterDefaultPreMadeTemplateLabel();
		DocumentWindow ChooseOpenDocumentWindow(IEnumerable<DocumentWindow> views, string prompt);
        DesignerView GetDesignerViewByName(string filename);
        void QuickPreview();
        void QuickPrint();
        void Preview();
        void Print();
        void Print(string templateName);
		void CloseAll();
		void CloseFile(string path);
		/// <summary>
		/// Label collection, default family and default label name are read and stored as strings
		/// through Get/Set pairs.
		/// </summary>
		string GetLabelCollection();
		string GetDefaultFamily();
		string GetDefaultLabelName();
		void SetLabelCollection(string value);
		void SetDefaultFamily(string value);
		void SetDefaultLabelName(string value);
		void AddFileToMruList(string path);
		/// <summary>
		/// Returns the recent-file list as a single string, not a collection.
		/// </summary>
		string GetMruList();
        string GetQAT();
        /// <summary>
        /// Startup scripts are a list of paths, changed one at a time through the add and remove
        /// methods.
        /// </summary>
        IList<string> GetStartupScripts();
        void AddStartupScript(string scriptPath);
        void RemoveStartupScript(string scriptPath);
        void RestorePathSettings();
        void SavePathSettings();
        void PingDatabase();
        /// <summary>
        /// Connection settings come in two pairs, one ordinary and one for automation. The fully
        /// qualified name here and the plain name below refer to the same System.Configuration
        /// type.
        /// </summary>
        System.Configuration.ConnectionStringSettings GetConnectionStringSettings();
        void SaveConnectionStringSettings(System.Configuration.ConnectionStringSettings settings);

        ConnectionStringSettings GetAutomationConnectionStringSettings();
        void SaveAutomationConnectionStringSettings(ConnectionStringSettings settings);
        
        string Culture { get; set; }
        int PrintPreviewLimit { get; set; }
        Unit Units { get; set; }
        bool LogPrintJobs { get; set; }
        bool IgnorePrintErrors { get; set; }
        bool DocumentsReadOnly { get; set; }  
        bool UseLegacyAlignmentBehavior { get; set; }
        string DefaultTemplatePrinterName { get; set; }
        bool UseDevMode { get; set; }
        bool FileExistsInPath(string filename);
	}
}
