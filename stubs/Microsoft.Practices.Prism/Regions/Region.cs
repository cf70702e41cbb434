// Stand-in for Prism 4's regions (Microsoft.Practices.Prism.Regions): IRegion, Region and the views
// collections, written from the LandeVio and Composite.Wpf.Quanenia callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
	/// <summary>Read-only view of a region's views or active views; raises CollectionChanged.</summary>
	public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
	{
		bool Contains(object value);
	}

	public interface IRegion
	{
		string Name { get; set; }
		IViewsCollection Views { get; }
		IViewsCollection ActiveViews { get; }
		IRegionManager RegionManager { get; set; }
		IRegionManager Add(object view);
		IRegionManager Add(object view, string viewName);
		void Remove(object view);
		void Activate(object view);
		void Deactivate(object view);
	}

	internal sealed class ViewsCollection : ObservableCollection<object>, IViewsCollection
	{
	}

	/// <summary>
	/// A named region: an ordered set of views, some of them active. Views that are dependency
	/// objects get the region manager attached so regions nested in them find it.
	/// </summary>
	public class Region : IRegion
	{
		private readonly ViewsCollection views = new ViewsCollection();
		private readonly ViewsCollection activeViews = new ViewsCollection();
		private readonly Dictionary<object, string> viewNames = new Dictionary<object, string>();

		public string Name { get; set; }

		public IRegionManager RegionManager { get; set; }

		public IViewsCollection Views
		{
			get { return views; }
		}

		public IViewsCollection ActiveViews
		{
			get { return activeViews; }
		}

		public IRegionManager Add(object view)
		{
			return Add(view, null);
		}

		/// <summary>Adds a view; a name, when given, must be unique in the region.</summary>
		public IRegionManager Add(object view, string viewName)
		{
			if (view == null)
				throw new ArgumentNullException("view");
			if (views.Contains(view))
				throw new InvalidOperationException("The view is already in region '" + Name + "'.");
			if (viewName != null)
			{
				if (viewNames.ContainsValue(viewName))
					throw new InvalidOperationException("Region '" + Name + "' already holds a view named '" + viewName + "'.");
				viewNames[view] = viewName;
			}
			var element = view as DependencyObject;
			if (element != null && RegionManager != null && Regions.RegionManager.GetRegionManager(element) == null)
				Regions.RegionManager.SetRegionManager(element, RegionManager);
			views.Add(view);
			return RegionManager;
		}

		/// <summary>Deactivates and removes a view the region holds.</summary>
		public virtual void Remove(object view)
		{
			if (!views.Contains(view))
				throw new ArgumentException("The view is not in region '" + Name + "'.", "view");
			if (activeViews.Contains(view))
				activeViews.Remove(view);
			views.Remove(view);
			viewNames.Remove(view);
			var element = view as DependencyObject;
			if (element != null && RegionManager != null && Regions.RegionManager.GetRegionManager(element) == RegionManager)
				element.ClearValue(Regions.RegionManager.RegionManagerProperty);
		}

		public virtual void Activate(object view)
		{
			if (!views.Contains(view))
				throw new ArgumentException("The view is not in region '" + Name + "'.", "view");
			if (!activeViews.Contains(view))
				activeViews.Add(view);
		}

		public virtual void Deactivate(object view)
		{
			if (!views.Contains(view))
				throw new ArgumentException("The view is not in region '" + Name + "'.", "view");
			if (activeViews.Contains(view))
				activeViews.Remove(view);
		}
	}

	/// <summary>A region in which activating a view deactivates the others (one content at a time).</summary>
	public class SingleActiveRegion : Region
	{
		public override void Activate(object view)
		{
			foreach (object other in ActiveViews.Where(v => v != view).ToList())
				Deactivate(other);
			base.Activate(view);
		}
	}
}
