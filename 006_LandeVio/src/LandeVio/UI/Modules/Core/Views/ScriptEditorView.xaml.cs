/*
 * Hosts a syntax editor in a docking document window and wires the standard New, Open and Save
 * commands to it. The constructor adds the command bindings, and the static handlers get the view
 * by casting the command sender. Save is enabled only while the editor's document is modified.
 * Saving asks a modal dialog for a name, then writes the text as a .cs file under the "BasePath"
 * string held in the Unity container. The container is kept so that the save handler and the path
 * helper can resolve the dialog service, the dialog view model and that base path when they run.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.Docking;

using App.Printing;

using Microsoft.Practices.Unity;

using LandeVio.UI.Dialogs;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Modules.Core.Views
{
  public sealed partial class ScriptEditorView : DocumentWindow
  {
    #region Private Data Members

    /// <summary>
    /// Source of the dialog service, the save dialog view model and the named "BasePath" string,
    /// all resolved at save time rather than in the constructor.
    /// </summary>
    private readonly Microsoft.Practices.Unity.IUnityContainer container;

    #endregion

    #region Construction

    #region Default Constructor

    public ScriptEditorView(Microsoft.Practices.Unity.IUnityContainer container, DockSite dockSite)
      : base(dockSite)
    {
      InitializeComponent();

      this.CommandBindings.Add(new CommandBinding(ApplicationCommands.New, OnNewExecuted));
      this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, OnOpenExecuted));
      this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, OnSaveExecuted, OnSaveCanExecute));

      this.container = container;
    }

    #endregion

    #endregion

    /// <summary>
    /// The view's editor, through which the view model reads and loads the script text.
    /// </summary>
    public QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor TextEditor
    {
      get { return editor; }
    }

    #region Event Handlers/Delegates

    private static void OnNewExecuted(Object sender, ExecutedRoutedEventArgs e)
    {
      var editorView = (ScriptEditorView)sender;
      editorView.editor.Document.SetText(string.Empty);
    }

    private static void OnOpenExecuted(Object sender, ExecutedRoutedEventArgs e)
    {
      var editorView = (ScriptEditorView)sender;

      var ofd = new Microsoft.Win32.OpenFileDialog();
      // The browser-hosted path reads through OpenFile instead of FileName, so the existence check
      // is set only for the desktop path, which loads by file name.
      if (!BrowserInteropHelper.IsBrowserHosted)
      {
        ofd.CheckFileExists = true;
      }
      ofd.Multiselect = false;
      ofd.Filter = @"CS Script|*.cs|All Files|*.*";

      if (ofd.ShowDialog() == true)
      {
        if (BrowserInteropHelper.IsBrowserHosted)
        {
          using (var stream = ofd.OpenFile())
          {
            editorView.editor.Document.LoadFile(stream, System.Text.Encoding.UTF8);
          }
        }
        else
        {
          // Through the view model, so the window's title follows the opened file.
          ((ScriptEditorViewModel)editorView.DataContext).LoadFile(ofd.FileName);
        }
      }
    }

    private static void OnSaveCanExecute(Object sender, CanExecuteRoutedEventArgs e)
    {
      var editorView = (ScriptEditorView)sender;
      // Returning false here disables Save until the text changes, and clearing IsModified after a
      // save disables it again.
      e.CanExecute = editorView.editor.Document.IsModified;
    }

    private void OnSaveExecuted(Object sender, ExecutedRoutedEventArgs e)
    {
      var editorView = (ScriptEditorView)sender;
      var ds = container.Resolve<IModalDialogService>();
      var vm = container.Resolve<ScriptSaveDialogViewModel>();

      // Pre-fills the dialog with the current file's name without folder or extension, so saving
      // again proposes the same script name.
      vm.Name = System.IO.Path.GetFileNameWithoutExtension(editorView.editor.Document.FileName);

      // The callback runs after the dialog closes and reads the result from vm, not from its vtm
      // argument; vm is disposed whether or not the user confirmed.
      ds.ShowDialog(vm, new Action<ScriptSaveDialogViewModel>(vtm =>
        {
          if (vm.DialogResult == true)
          {
            var path = GetFullScriptPath(vm.Name);
            editorView.editor.Document.SaveFile(path, LineTerminator.CarriageReturnNewline);
            editorView.editor.Document.IsModified = false;
            ((ScriptEditorViewModel)editorView.DataContext).FileName = path;
          }

          vm.Dispose();
        }));
    }

    #endregion

    #region Private Helpers

    private string GetFullScriptPath(string name)
    {
      // "BasePath" must be registered in the container as a named string instance, or Resolve
      // fails here.
      var baseDirectory = container.Resolve<string>(@"BasePath");
      // Keeps only the last path segment of the entered name, so the file always lands directly in
      // the base folder; for example "..\tools\calc.txt" becomes "calc.txt", then "calc.cs" after
      // the extension change below.
      var fileName = System.IO.Path.GetFileName(name);
      var path = Path.Combine(baseDirectory, fileName);
      path = System.IO.Path.ChangeExtension(path, @".cs");
      return path;
    }

    #endregion
  }
}
