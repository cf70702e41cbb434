using System;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using LandeVio.UI.Core;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Scripting;
using QuaneniaSoftware.Windows.Controls.Docking;
using System.Windows;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class ScriptEditorViewModel : DockingWindowViewModelBase<ScriptEditorView>, IScriptEditorViewModel
    {
        // The static counter is read then incremented, so editors get 1, 2, 3… in creation order;
        // numbers are never reused after a window closes. Taken in the field initializer, before
        // the base constructor gives the view its data context and the view reads the title.
        private readonly int _index = _curIndex++;
        private string _fileName;



        public ScriptEditorViewModel(IUnityContainer container, IDockSiteViewModel dockSiteViewModel) : base(container, new ScriptEditorView(container, dockSiteViewModel.View))
        {
            RunMacroCommand = new RelayCommand(new Action<object>(OnRunMacro), new Predicate<object>(CanRunMacro));
            // The handler is attached to the whole dock site, so it runs when any docking window
            // closes and must leave the other windows alone.
            View.DockSite.WindowClosing += new EventHandler<DockingWindowEventArgs>(OnClose);
        }

        private void OnClose(object sender, DockingWindowEventArgs e)
        {
            if (e.Window == View && View.TextEditor.Document.IsModified)
            {
                if (System.Windows.MessageBox.Show(Strings.General.ConfirmCloseDirtyScriptEditorViewMessage, Strings.General.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    // Cancelling keeps the window open and the unsaved text intact; answering Yes
                    // closes without saving.
                    e.Cancel = true;
                }
            }

            // Once this editor's window is really closing, stop listening to the shared dock site.
            if (e.Window == View && !e.Cancel)
            {
                View.DockSite.WindowClosing -= OnClose;
            }
        }

        private static int _curIndex = 1;

        public ICommand RunMacroCommand { get; private set; }

        public string FileName            
        {
            get { return _fileName;}
            set
            {
                _fileName = value;
                OnPropertyChanged("FileName");
                // Title and ToolTip are derived from FileName, so bindings must be told they
                // changed too.
                OnPropertyChanged("Title");
                OnPropertyChanged("ToolTip");
            }
        }

        public void LoadFile(string path)
        {
            // A missing path is ignored silently: the document and FileName stay as they were.
            if (System.IO.File.Exists(path))
            {
                var newLinearId = View.TextEditor.Document.LoadFile(path);
                FileName = path;
            }
        }

        public string ToolTip
        {
            get
            {
                if (!String.IsNullOrEmpty(FileName))
                    return FileName;

                return Title;
            }
        }

        public string Title
        {
            get
            {
                // Shows only the name part, e.g. "C:\macros\a.js" gives "a.js"; the full path
                // stays in the tooltip.
                if (!String.IsNullOrEmpty(FileName))
                    return System.IO.Path.GetFileName(FileName);
                
                return ViewName;
            }  
        }

        protected override string ViewName
        {
            // Default tab text for unsaved editors, e.g. the third editor gets the macro title
            // followed by "_3".
            get { return Strings.General.ScriptViewTitle + "_" + _index;}
        }


        private void OnRunMacro(object obj)
        {
            var runner = Container.Resolve<IScriptRunner>();
            var text = View.TextEditor.Document.CurrentSnapshot.Text;

            try
            {
                runner.RunRaw(text);
            }
            catch (Exception e)
            {
                var frm = Container.Resolve<IApplicationServices>();
                var result = frm.ShowMessageBox(Strings.General.ScriptExecutionError + e.ToString(), MessageBoxButton.OK);
            }
        }

        private bool CanRunMacro(object obj)
        {
            // The run command is enabled only while the editor holds at least one character.
            return View.TextEditor.Document.CurrentSnapshot.Length > 0;
        }
    }
}
