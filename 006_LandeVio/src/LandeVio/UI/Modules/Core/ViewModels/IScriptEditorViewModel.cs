namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// The C# macro editor document.
    /// </summary>
    public interface IScriptEditorViewModel : IDockingWindowViewModel
    {
        void LoadFile(string path);
    }
}
