/*
 * Docking-window view model for an XMT file: load with a success flag, save, save as and print
 * with a PrintOperation.
 */
using System;
using LandeVio.UI.Printing;
using System.ComponentModel;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public interface IXmtEditorViewModel : IDockingWindowViewModel, IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool LoadFile(string path);
        void Save();
        void SaveAs();
        void Print(PrintOperation operation);
        string FileName { get; }
    }
}
