/*
 * Lists the C# macro files in the data directory and lets the user run, create, edit or delete
 * them, or mark them to run at startup. The constructor resolves its services from the Unity
 * container, reads the startup script list once and then builds the list, parsing each entry from
 * its file's header text. Creating and editing do no file work here: they publish an event naming
 * the script to open and close the dialog. The other actions act on the selected macro, which
 * their commands require to be non-null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

using Common.Logging;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;

using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Scripting;
using LandeVio.UI.Events;

namespace App.Printing
{
    /// <summary>
    /// Dialog class that is bound to the <see cref="ScriptDialogView"/> window.
    /// </summary>
    sealed class ScriptDialogViewModel : DialogViewModelBase2<ScriptDialogView>
    {
        private static readonly ILog _logger = LogManager.GetCurrentClassLogger();

        static readonly string MacrosFilter = "*.cs";

        readonly IEventAggregator _eventAggregator;
        readonly IUnityContainer _container;
        readonly IList<string> _startupScripts;
        readonly string _scriptDir;
        readonly IScriptRunner _scriptRunner;

        MacroDefinition _CurrentMacro;

        ObservableCollection<MacroDefinition> _AvailableMacros;

        public ScriptDialogViewModel(IUnityContainer container)
            : base(new ScriptDialogView())
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _startupScripts = _container.Resolve<IApplicationServices>().GetStartupScripts();
            // The script directory is the string registered under the name DataPath;
            // UpdateMacroList creates it if it is absent.
            _scriptDir = _container.Resolve<string>("DataPath");
            _scriptRunner = _container.Resolve<IScriptRunner>();

            CloseCommand = new RelayCommand(x => CloseWithResult(true));

            // The macro commands are enabled only while a macro is selected, so their handlers can
            // read CurrentMacro.Path without a null check.
            RunMacroCommand = 
                new RelayCommand(x => RunCurrentMacro(), x => CurrentMacro != null);

            NewMacroCommand =
                new RelayCommand(x => CreateNewMacro());

            EditMacroCommand =
                new RelayCommand(x => EditCurrentMacro(), x => CurrentMacro != null);

            DeleteMacroCommand =
                new RelayCommand(x => DeleteCurrentMacro(), x => CurrentMacro != null);

            SetAsStartupCommand =
                new RelayCommand(x => ToggleStartup(), x => CurrentMacro != null);

            // This must come last, because GetMacroFromFile reads _startupScripts, which is set
            // above.
            UpdateMacroList();
        }

        #region [Public Properties] ===================================================

        public ICommand CloseCommand { get; private set; }

        public ICommand RunMacroCommand { get; private set; }

        public ICommand NewMacroCommand { get; private set; }

        public ICommand EditMacroCommand { get; private set; }

        public ICommand DeleteMacroCommand { get; private set; }

        public ICommand SetAsStartupCommand { get; private set; }

        public ObservableCollection<MacroDefinition> AvailableMacros
        {
            get { return _AvailableMacros; }
            private set { _AvailableMacros = value; }
        }

        public MacroDefinition CurrentMacro
        {
            get { return _CurrentMacro; }
            set { _CurrentMacro = value; OnPropertyChanged("CurrentMacro"); }
        }

        #endregion

        #region [Private Methods] =====================================================

        void RunCurrentMacro()
        {
            // A macro that fails to compile or throws is reported, as the editor and the startup
            // run do, and the program goes on.
            try
            {
                _scriptRunner.Run(CurrentMacro);
            }
            catch (Exception e)
            {
                // The text shown is the localized error prefix followed directly by the exception
                // message.
                _container.Resolve<IApplicationServices>().ShowMessageBox(
                    Strings.General.ScriptExecutionError + e.Message, MessageBoxButton.OK);
            }
        }

        void CreateNewMacro()
        {
            // An empty path stands for a new script here, where editing passes the selected file's
            // path instead.
            _eventAggregator.GetEvent<OpenScriptEditorView>().Publish(string.Empty);
            CloseWithResult(true);
        }

        void EditCurrentMacro()
        {
            _eventAggregator.GetEvent<OpenScriptEditorView>().Publish(CurrentMacro.Path);
            CloseWithResult(true);
        }

        void DeleteCurrentMacro()
        {
            IApplicationServices appService = _container.Resolve<IApplicationServices>();

            var deleteTplPrompt = appService.ShowMessageBox(
                Strings.General.DeleteConfirmation, MessageBoxButton.YesNo);

            // Nothing happens on No, and nothing happens either when the file is already gone: the
            // entry then stays both in the list and in the startup list.
            if (deleteTplPrompt)
            {
                if (File.Exists(CurrentMacro.Path))
                {
                    File.Delete(CurrentMacro.Path);
                    // A deleted macro no longer runs at startup (its entry would fail every start).
                    appService.RemoveStartupScript(CurrentMacro.Path);
                    bool removed = _AvailableMacros.Remove(CurrentMacro);
                    // Clearing the selection leaves no macro for the selection-bound commands to
                    // act on.
                    CurrentMacro = null;
                }
            }
        }

        void ToggleStartup()
        {
            IApplicationServices appService = _container.Resolve<IApplicationServices>();

            // The flag is flipped first and the startup list then follows its new value, so one
            // command both marks and unmarks.
            CurrentMacro.RunAtStartup = !CurrentMacro.RunAtStartup;

            if (CurrentMacro.RunAtStartup)
                appService.AddStartupScript(CurrentMacro.Path);
            else
                appService.RemoveStartupScript(CurrentMacro.Path);
        }

        void UpdateMacroList()
        {
            // A relative DataPath is resolved against the process's current directory.
            String fullpath = Path.GetFullPath(_scriptDir);
            if (!Directory.Exists(fullpath))
            {
                DirectoryInfo di = Directory.CreateDirectory(fullpath);
            }
            var files = Directory.GetFiles(fullpath, MacrosFilter);

            // The backing field is replaced directly with no change notice; the view reads it
            // again when the dialog is shown.
            _AvailableMacros = new ObservableCollection<MacroDefinition>();

            foreach (string file in files)
            {
                // Each file is parsed on its own, so a file that can't be read is logged and
                // skipped while the rest still load.
                try
                {
                    MacroDefinition m = GetMacroFromFile(file);
                    _AvailableMacros.Add(m);
                }
                catch (Exception e)
                {
                    _logger.Warn("Error while getting macro from file: ", e);
                }
            }
        }

        MacroDefinition GetMacroFromFile(string file)
        {
            String fileText;
            using (var reader = new StreamReader(file))
            {
                fileText = reader.ReadToEnd();
            }

            // A dot does not match a newline, so each capture runs to the end of its line, and
            // only the first occurrence counts. With no match the group value is empty, giving an
            // empty name or description.
            var nameMatchGroup = Regex.Match(fileText, @"MACRONAME:(.+)");
            var descMatchGroup = Regex.Match(fileText, @"MACRODESC:(.+)");

            // Trim also drops the trailing carriage return a CRLF file leaves in the capture: "//
            // MACRONAME: Print Labels\r" gives "Print Labels".
            var name = nameMatchGroup.Groups[1].Value.Trim();
            var desc = descMatchGroup.Groups[1].Value.Trim();
            // This is an exact string match against the list read at construction. The file path
            // comes from Directory.GetFiles on the full directory path, so a startup entry written
            // in another form for the same file is not recognized.
            var isStartupScript = _startupScripts.Contains(file);

            return new MacroDefinition(name, file, desc, isStartupScript);
        }
        
        #endregion

    }
}
