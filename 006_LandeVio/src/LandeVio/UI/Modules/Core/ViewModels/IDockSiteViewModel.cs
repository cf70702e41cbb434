/*
 * View model of the dock site that holds the docking windows, exposing its DockSiteView.
 */
using System;
using System.ComponentModel;
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public interface IDockSiteViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        DockSiteView View { get; }
    }
}
