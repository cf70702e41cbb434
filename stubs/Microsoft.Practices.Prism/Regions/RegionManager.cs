// Stand-in for Prism 4's region manager (Microsoft.Practices.Prism.Regions): attached RegionName /
// RegionManager properties, region collection, view registration, written from the LandeVio callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Microsoft.Practices.Prism.Regions
{
	public interface IRegionManager
	{
		IRegionCollection Regions { get; }
	}

	public interface IRegionCollection
	{
		IRegion this[string regionName] { get; }
		bool ContainsRegionWithName(string regionName);
	}

	/// <summary>
	/// Holds the regions of one application. An element given a RegionName gets its region when a
	/// region manager is found on it or up its logical/visual tree: at once, when it loads, or on the
	/// next UpdateRegions (which every Regions lookup runs first).
	/// </summary>
	public class RegionManager : IRegionManager
	{
		public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
			"RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

		public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
			"RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null, OnRegionManagerChanged));

		private static readonly DependencyProperty RegionCreatedProperty = DependencyProperty.RegisterAttached(
			"RegionCreated", typeof(bool), typeof(RegionManager), new PropertyMetadata(false));

		private static readonly List<WeakReference> pendingTargets = new List<WeakReference>();

		private readonly RegionAdapterMappings adapterMappings;
		private readonly RegionCollection regions;

		/// <summary>Builds regions with the adapters of the given mappings.</summary>
		public RegionManager(RegionAdapterMappings adapterMappings)
		{
			this.adapterMappings = adapterMappings;
			regions = new RegionCollection(this);
		}

		public IRegionCollection Regions
		{
			get { return regions; }
		}

		public static string GetRegionName(DependencyObject regionTarget)
		{
			return (string)regionTarget.GetValue(RegionNameProperty);
		}

		public static void SetRegionName(DependencyObject regionTarget, string regionName)
		{
			regionTarget.SetValue(RegionNameProperty, regionName);
		}

		public static IRegionManager GetRegionManager(DependencyObject target)
		{
			return (IRegionManager)target.GetValue(RegionManagerProperty);
		}

		public static void SetRegionManager(DependencyObject target, IRegionManager value)
		{
			target.SetValue(RegionManagerProperty, value);
		}

		/// <summary>Creates the regions of all named elements that have found their region manager since.</summary>
		public static void UpdateRegions()
		{
			List<DependencyObject> targets;
			lock (pendingTargets)
			{
				pendingTargets.RemoveAll(w => !w.IsAlive);
				targets = pendingTargets.Select(w => w.Target as DependencyObject).Where(t => t != null).ToList();
			}
			foreach (var target in targets)
				TryCreateRegion(target);
		}

		private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue == null || (bool)d.GetValue(RegionCreatedProperty))
				return;
			lock (pendingTargets)
				pendingTargets.Add(new WeakReference(d));
			var element = d as FrameworkElement;
			if (element != null)
				element.Loaded += OnTargetLoaded;
			TryCreateRegion(d);
		}

		private static void OnRegionManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
				UpdateRegions();
		}

		private static void OnTargetLoaded(object sender, RoutedEventArgs e)
		{
			TryCreateRegion((DependencyObject)sender);
		}

		private static void TryCreateRegion(DependencyObject target)
		{
			if ((bool)target.GetValue(RegionCreatedProperty))
				return;
			string regionName = GetRegionName(target);
			var manager = FindRegionManager(target) as RegionManager;
			if (regionName == null || manager == null)
				return;
			IRegionAdapter adapter = manager.adapterMappings.GetMapping(target.GetType());
			target.SetValue(RegionCreatedProperty, true);
			lock (pendingTargets)
				pendingTargets.RemoveAll(w => !w.IsAlive || w.Target == target);
			var element = target as FrameworkElement;
			if (element != null)
				element.Loaded -= OnTargetLoaded;
			if (GetRegionManager(target) == null)
				SetRegionManager(target, manager);
			manager.regions.Add(adapter.Initialize(target, regionName));
		}

		private static IRegionManager FindRegionManager(DependencyObject element)
		{
			while (element != null)
			{
				var manager = GetRegionManager(element);
				if (manager != null)
					return manager;
				DependencyObject parent = LogicalTreeHelper.GetParent(element);
				if (parent == null && (element is Visual || element is System.Windows.Media.Media3D.Visual3D))
					parent = VisualTreeHelper.GetParent(element);
				element = parent;
			}
			return null;
		}

		internal sealed class RegionCollection : IRegionCollection
		{
			private readonly RegionManager owner;
			private readonly List<IRegion> items = new List<IRegion>();
			private readonly List<KeyValuePair<string, Func<object>>> viewFactories = new List<KeyValuePair<string, Func<object>>>();

			public RegionCollection(RegionManager owner)
			{
				this.owner = owner;
			}

			public IRegion this[string regionName]
			{
				get
				{
					UpdateRegions();
					IRegion region = items.FirstOrDefault(r => r.Name == regionName);
					if (region == null)
						throw new KeyNotFoundException("The region manager does not contain the region '" + regionName + "'.");
					return region;
				}
			}

			public bool ContainsRegionWithName(string regionName)
			{
				UpdateRegions();
				return items.Any(r => r.Name == regionName);
			}

			/// <summary>Adds a region with a unique name and fills it with the views registered for that name.</summary>
			public void Add(IRegion region)
			{
				if (region == null)
					throw new ArgumentNullException("region");
				if (region.Name == null)
					throw new InvalidOperationException("A region added to a region manager must have a name.");
				if (items.Any(r => r.Name == region.Name))
					throw new ArgumentException("The region manager already contains the region '" + region.Name + "'.");
				items.Add(region);
				region.RegionManager = owner;
				foreach (var factory in viewFactories.Where(f => f.Key == region.Name).ToList())
					region.Add(factory.Value());
			}

			/// <summary>Runs the factory for the named region now if it exists and for every region of that name added later.</summary>
			public void RegisterViewFactory(string regionName, Func<object> getContentDelegate)
			{
				UpdateRegions();
				viewFactories.Add(new KeyValuePair<string, Func<object>>(regionName, getContentDelegate));
				IRegion region = items.FirstOrDefault(r => r.Name == regionName);
				if (region != null)
					region.Add(getContentDelegate());
			}
		}
	}

	public static class RegionManagerExtensions
	{
		/// <summary>
		/// Registers a view factory for a region name: the view is created and added now if the
		/// region exists, and for every region of that name that appears later.
		/// </summary>
		public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
		{
			((RegionManager.RegionCollection)regionManager.Regions).RegisterViewFactory(regionName, getContentDelegate);
			return regionManager;
		}
	}
}
