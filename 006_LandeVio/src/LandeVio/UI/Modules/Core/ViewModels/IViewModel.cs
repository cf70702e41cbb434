/*
 * Base view model contract giving access to the Unity container, the Prism region manager and the
 * event aggregator, together with change notification and disposal.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public interface IViewModel : INotifyPropertyChanged, IDisposable
    {
        IUnityContainer Container { get; }
        IRegionManager RegionManager { get; }
        IEventAggregator EventAggregator { get; }
    }
}
