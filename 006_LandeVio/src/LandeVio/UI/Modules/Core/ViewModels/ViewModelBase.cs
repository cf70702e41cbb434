using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// Base of the view models that own their view: the view gets the view model as its data
    /// context, and the container, region manager and event aggregator come from the container.
    /// </summary>
    public abstract class ViewModelBase<T> : IViewModel, IEditableObject
    {
        private bool disposed;

        protected ViewModelBase(IUnityContainer container, T view)
        {
            Container = container;
            View = view;
            var element = view as FrameworkElement;
            if (element != null)
            {
                // The view binds here, before the derived constructor runs: what its first
                // bindings read (window numbers, tag lists) the derived classes set in field
                // initializers; what the constructor sets after (commands) the view reads again
                // once the constructor is done.
                element.DataContext = this;
                element.Dispatcher.BeginInvoke(new Action(() => OnPropertyChanged(string.Empty)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public T View { get; private set; }

        public IUnityContainer Container { get; private set; }

        public IRegionManager RegionManager
        {
            get { return Container.Resolve<IRegionManager>(); }
        }

        public IEventAggregator EventAggregator
        {
            get { return Container.Resolve<IEventAggregator>(); }
        }

        public bool IsDirty { get; set; }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public virtual void BeginEdit()
        {
        }

        public virtual void CancelEdit()
        {
        }

        public virtual void EndEdit()
        {
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            OnDispose();
            GC.SuppressFinalize(this);
        }

        protected virtual void OnDispose()
        {
        }
    }
}
