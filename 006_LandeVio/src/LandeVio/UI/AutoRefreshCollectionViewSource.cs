using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace LandeVio.UI
{
	/// <summary>
	/// Refreshes view when items or properties that used for sorting/grouping have been changed.
	/// </summary>
	public sealed class AutoRefreshCollectionViewSource : CollectionViewSource
	{
		private readonly List<INotifyPropertyChanged> subscribedItems = new List<INotifyPropertyChanged>();
		/// <summary>
		/// Initializes a new instance of the <see cref="AutoRefreshCollectionViewSource"/> class.
		/// </summary>
		public AutoRefreshCollectionViewSource()
		{
		}

		/// <summary>
		/// Called when 'Source' property is changed.
		/// </summary>
		/// <param name="oldSource">Old source value.</param>
		/// <param name="newSource">New source value.</param>
		protected override void OnSourceChanged(object oldSource, object newSource)
		{
			// Handlers are removed from the old source first, so its items stop triggering
			// refreshes of this view.
			if (oldSource != null)
			{
				this.UpdateHandlers(oldSource, true);
			}

			if (newSource != null)
			{
				this.UpdateHandlers(newSource, false);
			}

			// The base call runs after the handlers are rewired, so the new view is built with
			// every item already subscribed.
			base.OnSourceChanged(oldSource, newSource);
		}

		/// <summary>
		/// Handles changes of items property.
		/// </summary>
		/// <param name="sender">Object that fires the event.</param>
		/// <param name="e">Event data.</param>
		private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// check if this property is used for grouping/sorting
			var updateView = this.SortDescriptions.Any(s => s.PropertyName == e.PropertyName);

			// Group descriptions are checked only when no sort description matched; only
			// property-based groups can match.
			if (!updateView)
			{
				foreach (var g in this.GroupDescriptions)
				{
					var pg = g as PropertyGroupDescription;
					if (pg != null)
					{
						if (pg.PropertyName == e.PropertyName)
						{
							updateView = true;
							break;
						}
					}
				}
			}

			if (updateView)
			{
				// A full refresh re-sorts and regroups every item, so that a changed key moves its
				// item.
				this.View.Refresh();
			}
		}

		/// <summary>
		/// Source collection is changed.
		/// </summary>
		/// <param name="sender">Object that fires the event.</param>
		/// <param name="e">Event data.</param>
		private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// On a Reset every tracked item is unsubscribed and the current items are subscribed again.
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				foreach (var item in this.subscribedItems.ToArray())
				{
					this.UpdateItemHandlers(item, true);
				}

				this.UpdateItemsHandlers((IEnumerable)sender, false);
				return;
			}

			if (e.OldItems != null)
			{
				this.UpdateItemsHandlers(e.OldItems, true);
			}

			if (e.NewItems != null)
			{
				this.UpdateItemsHandlers(e.NewItems, false);
			}
		}

		/// <summary>
		/// Adds or remove handler of properties for item.
		/// </summary>
		/// <param name="item">Item that raise the event.</param>
		/// <param name="remove">If <c>true</c> then remove event handler otherwise add one. </param>
		private void UpdateItemHandlers(object item, bool remove)
		{
			var notifyPropertyChanged = item as INotifyPropertyChanged;

			if (notifyPropertyChanged != null)
			{
				if (remove)
				{
					notifyPropertyChanged.PropertyChanged -= this.ItemPropertyChanged;
					this.subscribedItems.Remove(notifyPropertyChanged);
				}
				else
				{
					notifyPropertyChanged.PropertyChanged += this.ItemPropertyChanged;
					this.subscribedItems.Add(notifyPropertyChanged);
				}
			}
		}

		/// <summary>
		/// Adds or remove handler of properties for each item in the collection.
		/// </summary>
		/// <param name="collection">Collection of items.</param>
		/// <param name="remove">If <c>true</c> then remove event handler otherwise add one. </param>
		private void UpdateItemsHandlers(IEnumerable collection, bool remove)
		{
			// A null collection throws here.
			foreach (var item in collection)
			{
				this.UpdateItemHandlers(item, remove);
			}
		}

		/// <summary>
		/// Adds or removes event handlers for source.
		/// </summary>
		/// <param name="source">Source collection.</param>
		/// <param name="remove">If <c>true</c> then remove event handler otherwise add one. </param>
		private void UpdateHandlers(object source, bool remove)
		{
			// update source collection event handler
			var notifyCollectionChanged = source as INotifyCollectionChanged;

			if (notifyCollectionChanged != null)
			{
				if (remove)
				{
					notifyCollectionChanged.CollectionChanged -= this.SourceCollectionChanged;
				}
				else
				{
					notifyCollectionChanged.CollectionChanged += this.SourceCollectionChanged;
				}
			}

			// The cast throws if the source does not implement IEnumerable.
			this.UpdateItemsHandlers((IEnumerable)source, remove);
		}
	}
}
