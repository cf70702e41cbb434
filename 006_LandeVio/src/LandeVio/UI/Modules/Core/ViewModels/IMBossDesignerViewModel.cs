/*
 * File-based view model for ElteTix designs. It loads a design file, saves or saves as, asks
 * before closing unsaved changes, prints, and offers a list of tags with one selected.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LandeVio.Core;
using LandeVio.Core.ElteTix;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// View model of an ElteTix design document.
    /// </summary>
    public interface IMBossDesignerViewModel : IDockingWindowViewModel, IViewModel, INotifyPropertyChanged, IDisposable
    {
        string FileName { get; set; }

        string Title { get; }

        SaveCloseCancel AskUserCanCloseDirtyView();

        void Save();

        void SaveAs();

        /// <summary>
        /// Returns a bool for success, like the other Load methods in these view models.
        /// </summary>
        bool LoadElteTixDesignFile(string path);

        ObservableCollection<ElteTixTag> AvailableTags { get; }

        ElteTixTag SelectedTag { get; set; }

        bool IsPrinting { get; set; }

        void Print();
    }
}
