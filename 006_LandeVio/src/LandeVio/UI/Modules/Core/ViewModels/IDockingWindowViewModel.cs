/*
 * Base contract for any view model shown in a docking window: open, close, activate with or
 * without focus, dock to a target in a direction, and report IsOpen and IsReadOnly.
 */
using System;
using System.ComponentModel;
using QuaneniaSoftware.Windows.Controls.Docking;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public interface IDockingWindowViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool IsOpen { get; }

        void Activate(bool focus);

        void Close();

        void Dock(IDockTarget target, Direction direction);

        void Open();

        bool IsReadOnly { get; }
    }
}
