// Stand-in for Prism 4's region adapters and behaviour factory (Microsoft.Practices.Prism.Regions):
// RegionAdapterBase<T> as Composite.Wpf.Quanenia's DockSiteRegionAdapter derives from it, adapter
// mappings and a ContentControl adapter for the shell's region hosts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
	public interface IRegionAdapter
	{
		IRegion Initialize(object regionTarget, string regionName);
	}

	/// <summary>
	/// The factory of region behaviours that adapters are built with. No LandeVio file registers a
	/// behaviour, so it holds none and adapters attach their own (DockSiteRegionAdapter.AttachBehaviors).
	/// </summary>
	public interface IRegionBehaviorFactory
	{
	}

	public class RegionBehaviorFactory : IRegionBehaviorFactory
	{
	}

	/// <summary>Builds a region for a control of type T: create, name, adapt, attach behaviours.</summary>
	public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
	{
		protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
		{
		}

		public IRegion Initialize(T regionTarget, string regionName)
		{
			if (regionTarget == null)
				throw new ArgumentNullException("regionTarget");
			IRegion region = CreateRegion();
			region.Name = regionName;
			Adapt(region, regionTarget);
			AttachBehaviors(region, regionTarget);
			return region;
		}

		IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
		{
			var target = regionTarget as T;
			if (target == null)
				throw new InvalidOperationException("Adapter for " + typeof(T) + " cannot adapt " + regionTarget + ".");
			return Initialize(target, regionName);
		}

		/// <summary>Attaches the behaviours of the factory (none); adapters add their own.</summary>
		protected virtual void AttachBehaviors(IRegion region, T regionTarget)
		{
		}

		protected abstract void Adapt(IRegion region, T regionTarget);

		protected abstract IRegion CreateRegion();
	}

	/// <summary>Which adapter builds regions for which control type (the nearest base type wins).</summary>
	public class RegionAdapterMappings
	{
		private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

		public void RegisterMapping(Type controlType, IRegionAdapter adapter)
		{
			mappings[controlType] = adapter;
		}

		public IRegionAdapter GetMapping(Type controlType)
		{
			for (Type type = controlType; type != null; type = type.BaseType)
			{
				IRegionAdapter adapter;
				if (mappings.TryGetValue(type, out adapter))
					return adapter;
			}
			throw new KeyNotFoundException("No region adapter is registered for " + controlType + ".");
		}
	}

	/// <summary>
	/// A ContentControl shows the region's active view; a view added while none is active becomes
	/// active, and when the active view goes the next view (if any) takes its place.
	/// </summary>
	public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
	{
		public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
			: base(regionBehaviorFactory)
		{
		}

		protected override void Adapt(IRegion region, ContentControl regionTarget)
		{
			if (regionTarget.Content != null || System.Windows.Data.BindingOperations.IsDataBound(regionTarget, ContentControl.ContentProperty))
				throw new InvalidOperationException("A ContentControl region host must have no content of its own.");
			region.ActiveViews.CollectionChanged += (s, e) => regionTarget.Content = region.ActiveViews.FirstOrDefault();
			region.Views.CollectionChanged += (s, e) =>
			{
				if (!region.ActiveViews.Any() && region.Views.Any())
					region.Activate(region.Views.First());
			};
		}

		protected override IRegion CreateRegion()
		{
			return new SingleActiveRegion();
		}
	}
}
