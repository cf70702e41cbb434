using System.Collections;
using System.Collections.Specialized;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides a disposable list collection view.
	/// </summary>
	internal class DisposableListCollectionView : ListCollectionView, System.IDisposable {
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DisposableListCollectionView"/> class.
		/// </summary>
		public DisposableListCollectionView(IList collection) : base(collection) { }

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		///    <see cref="DisposableListCollectionView"/> is reclaimed by garbage collection.
		/// </summary>
		~DisposableListCollectionView() {
			this.Dispose(false);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Releases all unmanaged resources used by an instance of the <see cref="DisposableListCollectionView"/> class.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases all unmanaged resources used by an instance of the <see cref="DisposableListCollectionView"/> class.
		/// </summary>
		/// <param name="disposing">Whether to dispose the managed objects.</param>
		#pragma warning disable CC0068
		protected virtual void Dispose(bool disposing) {
			var notifyCollection = this.SourceCollection as INotifyCollectionChanged;
			if (notifyCollection != null)
				notifyCollection.CollectionChanged -= this.OnCollectionChanged;
		}
		#pragma warning restore CC0068

		#endregion
	}
}
