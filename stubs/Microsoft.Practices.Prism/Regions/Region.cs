// Stand-in for Prism 4's regions (Microsoft.Practices.Prism.Regions): IRegion, Region, the views
// collections and region behaviours, written from the LandeVio and Composite.Wpf.Quanenia callers.
using System;
using System.Collections;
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
		IRegionBehaviorCollection Behaviors { get; }
		IRegionManager Add(object view);
		IRegionManager Add(object view, string viewName);
		void Remove(object view);
		void Activate(object view);
		void Deactivate(object view);
	}

	/// <summary>A piece of logic attached to a region by a region adapter.</summary>
	public interface IRegionBehavior
	{
		IRegion Region { get; set; }
		void Attach();
	}

	public interface IRegionBehaviorCollection : IEnumerable<KeyValuePair<string, IRegionBehavior>>
	{
		void Add(string key, IRegionBehavior regionBehavior);
		bool ContainsKey(string key);
		IRegionBehavior this[string key] { get; }
	}

	internal sealed class ViewsCollection : ObservableCollection<object>, IViewsCollection
	{
	}

	internal sealed class RegionBehaviorCollection : IRegionBehaviorCollection
	{
		private readonly IRegion region;
		private readonly Dictionary<string, IRegionBehavior> behaviors = new Dictionary<string, IRegionBehavior>();

		public RegionBehaviorCollection(IRegion region)
		{
			this.region = region;
		}

		/// <summary>Adds the behaviour under a unique key, gives it the region and attaches it.</summary>
		public void Add(string key, IRegionBehavior regionBehavior)
		{
			if (regionBehavior == null)
				throw new ArgumentNullException("regionBehavior");
			behaviors.Add(key, regionBehavior);
			regionBehavior.Region = region;
			regionBehavior.Attach();
		}

		public bool ContainsKey(string key)
		{
			return behaviors.ContainsKey(key);
		}

		public IRegionBehavior this[string key]
		{
			get { return behaviors[key]; }
		}

		public IEnumerator<KeyValuePair<string, IRegionBehavior>> GetEnumerator()
		{
			return behaviors.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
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
		private IRegionBehaviorCollection behaviors;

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

		public IRegionBehaviorCollection Behaviors
		{
			get { return behaviors ?? (behaviors = new RegionBehaviorCollection(this)); }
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
