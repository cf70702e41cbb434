namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// The C# macro editor document.
    /// </summary>
    public interface IScriptEditorViewModel : IDockingWindowViewModel
    {
        string FileName { get; set; }

        void LoadFile(string path);
    }
}
