/*
 * Keeps a docking view in the application window container region. Open adds the view under
 * ViewName only when the region does not already hold it, so repeated calls add no duplicate.
 * Activate opens the view and then activates it; Dock opens the view and then docks it. Close
 * removes the view only when it is open. Docking and auto-hide act only on ToolWindow views.
 */
using System;
using QuaneniaSoftware.Windows.Controls.Docking;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Modules.Core.ViewModels
{
	public abstract class DockingWindowViewModelBase<T> : ViewModelBase<T>, IDockingWindowViewModel
	{
		/// <summary>
		/// Name under which Open and Dock add the view to the region.
		/// </summary>
		protected abstract string ViewName { get; }

		protected DockingWindowViewModelBase(IUnityContainer container, T view) : base(container, view)
		{
		}

		/// <summary>
		/// Resolves the application services from the container on each read instead of caching
		/// them.
		/// </summary>
		public bool IsReadOnly{get{return Container.Resolve<IApplicationServices>().DocumentsReadOnly;}}
		public bool IsOpen{get{var region = RegionManager.Regions[RegionNames.ApplicationWindowContainer];return region.Views.Contains(View);}}

		public void Activate(bool focus)
		{
			Open();

			if (focus)
			{
				RegionManager.Regions[RegionNames.ApplicationWindowContainer].Activate(View);
			}
		}

		public void Close()
		{
			var region = RegionManager.Regions[RegionNames.ApplicationWindowContainer];

			if (IsOpen)
				region.Remove(View);
		}

		public void Dock(IDockTarget target, Direction direction)
		{
			var window = View as ToolWindow;
			// Docking applies only to Quanenia ToolWindow views; any other view type is left
			// unopened and undocked.
			if (window == null)
				return;

			var region = RegionManager.Regions[RegionNames.ApplicationWindowContainer];
			if (!IsOpen)
				region.Add(View, ViewName);

			window.Dock(target, direction);
		}

		public void Open()
		{
			var region = RegionManager.Regions[RegionNames.ApplicationWindowContainer];
			if (!IsOpen)
				region.Add(View, ViewName);
		}

		public void AutoHide()
		{
			var window = View as ToolWindow;
			if (window != null)
				window.AutoHide();
		}
	}
}
