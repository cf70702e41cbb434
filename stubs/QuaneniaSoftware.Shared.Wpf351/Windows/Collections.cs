// Stand-in for the vendor shared library's logical-parent collections (QuaneniaSoftware.Windows),
// written from the callers in 002 (PropertyGrid, DataFilter, PropertyGridItem and their collections).
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// An element that can take logical children added by one of its collections.
	/// </summary>
	public interface ILogicalParent
	{
		void AddLogicalChild(object child);
		void RemoveLogicalChild(object child);
	}

	/// <summary>
	/// An observable collection whose items become logical children of its owner.
	/// </summary>
	public class LogicalChildrenCollection<T> : ObservableCollection<T>
	{
		private readonly ILogicalParent owner;

		public LogicalChildrenCollection(ILogicalParent owner)
		{
			this.owner = owner;
		}

		public T[] ToArray()
		{
			var array = new T[Count];
			CopyTo(array, 0);
			return array;
		}

		private void Attach(T item)
		{
			if (owner != null && item != null) owner.AddLogicalChild(item);
		}

		private void Detach(T item)
		{
			if (owner != null && item != null) owner.RemoveLogicalChild(item);
		}

		protected override void ClearItems()
		{
			foreach (T item in this) Detach(item);
			base.ClearItems();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			Attach(item);
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			Detach(item);
		}

		protected override void SetItem(int index, T item)
		{
			T old = this[index];
			base.SetItem(index, item);
			Detach(old);
			Attach(item);
		}
	}

	/// <summary>
	/// An observable collection that can hold back its change notifications between BeginUpdate and
	/// EndUpdate, then reports one Reset.
	/// </summary>
	public class DeferrableObservableCollection<T> : ObservableCollection<T>
	{
		private int updateCount;
		private bool changedWhileDeferred;

		private bool IsUpdating
		{
			get { return updateCount > 0; }
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount == 0) return;
			if (--updateCount == 0 && changedWhileDeferred)
			{
				changedWhileDeferred = false;
				base.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
				base.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
				base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		public T[] ToArray()
		{
			var array = new T[Count];
			CopyTo(array, 0);
			return array;
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (IsUpdating)
				changedWhileDeferred = true;
			else
				base.OnCollectionChanged(e);
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (!IsUpdating)
				base.OnPropertyChanged(e);
		}
	}
}
