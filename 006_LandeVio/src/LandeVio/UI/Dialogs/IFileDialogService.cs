/*
 * Returns a path chosen in an open or save file dialog, given an extension, a filter and a folder
 * or default name.
 */
namespace LandeVio.UI.Dialogs
{
    public interface IFileDialogService
    {
        string OpenFileDialog(string ext, string filter, string folder);
        string SaveFileDialog(string defaultName, string defaultExt, string filter);
    }
}
