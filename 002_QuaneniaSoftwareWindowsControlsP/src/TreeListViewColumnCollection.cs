using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid
{
    /// <summary>Represents a collection of display column objects.</summary>
    public class TreeListViewColumnCollection : DeferrableObservableCollection<TreeListViewColumn>
    {
        // Private fields
        private PropertyChangedEventHandler propertyChanged;
        private Double measureAvailableWidth = Double.NaN, arrangeAvailableWidth = Double.NaN;

        /// <summary>Occurs when a property value of an item in the collection changes.</summary>
        [Description("Occurs when a property value of an item in the collection changes")]
        public event PropertyChangedEventHandler ItemPropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        /// <summary>
        /// Updates the sort options of the columns; these columns do not sort.
        /// </summary>
        internal void UpdateSortOptions()
        {
        }

        /// <summary>
        /// Clears the available width cache.
        /// </summary>
        internal void ClearAvailableWidthCache()
        {
            this.measureAvailableWidth = Double.NaN;
            this.arrangeAvailableWidth = Double.NaN;
        }

        /// <summary>
        /// Implements the arrange pass logic for the columns.
        /// </summary>
        /// <param name="arrangeAvailableWidth">Indicates the arrange available width.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal void InternalPerformArrangeLogic(Double arrangeAvailableWidth)
        {
            var count = this.Count;
            if ((arrangeAvailableWidth == this.arrangeAvailableWidth) && !Double.IsInfinity(this.measureAvailableWidth))
            {
                return;
            }

            var fillLastColumn = false;
            if (Double.IsInfinity(this.measureAvailableWidth))
            {
                var totalWidth = 0.0;
                foreach (var column in this)
                {
                    if (column.IsArrangeWidthSet)
                    {
                        totalWidth += column.ArrangeWidth;
                    }
                    else
                    {
                        totalWidth += column.ArrangeMinWidth;
                    }
                }

                if (totalWidth < arrangeAvailableWidth)
                {
                    fillLastColumn = true;
                }
            }

            this.arrangeAvailableWidth = arrangeAvailableWidth;
            var availableWidth = arrangeAvailableWidth;
            var totalStars = 0.0;
            for (var index = 0; index < count; index++)
            {
                var column = this[index];
                column.IsArrangeWidthSet = false;
                if (column.Width.IsStar && ((fillLastColumn && (index == count - 1)) || !Double.IsInfinity(column.MeasureAvailableWidth)))
                {
                    totalStars += column.Width.Value;
                }
                else
                {
                    availableWidth -= column.ArrangeMinWidth;
                }
            }

            if (!Double.IsInfinity(this.measureAvailableWidth))
            {
                foreach (var column in this)
                {
                    if (!column.Width.IsStar)
                    {
                        continue;
                    }

                    var width = column.Width.Value * ((totalStars != 0.0) ? (Math.Max(0.0, availableWidth) / totalStars) : 0.0);
                    if (width < column.MinWidth)
                    {
                        totalStars -= column.Width.Value;
                        availableWidth -= column.MinWidth;
                        column.IsArrangeWidthSet = true;
                        column.ArrangeWidth = column.MinWidth;
                    }
                    else if (width > column.MaxWidth)
                    {
                        totalStars -= column.Width.Value;
                        availableWidth -= column.MaxWidth;
                        column.IsArrangeWidthSet = true;
                        column.ArrangeWidth = column.MaxWidth;
                    }
                }
            }

            var starWidth = (totalStars != 0.0) ? (Math.Max(0.0, availableWidth) / totalStars) : 0.0;
            var offset = 0.0;
            for (var index = 0; index < count; index++)
            {
                var column = this[index];
                var width = 0.0;
                if (column.IsArrangeWidthSet)
                {
                    width = column.ArrangeWidth;
                }
                else if (column.Width.IsStar && ((fillLastColumn && (index == count - 1)) || !Double.IsInfinity(column.MeasureAvailableWidth)))
                {
                    width = column.Width.Value * starWidth;
                }
                else
                {
                    width = column.ArrangeMinWidth;
                }

                column.ArrangeOffset = offset;
                column.ArrangeWidth = width;
                offset += width;
            }
        }

        /// <summary>
        /// Implements the measure pass logic for the columns.
        /// </summary>
        /// <param name="measureAvailableWidth">Indicates the measure available width.</param>
        internal void InternalPerformMeasureLogic(Double measureAvailableWidth)
        {
            if ((measureAvailableWidth == this.measureAvailableWidth) && !Double.IsInfinity(measureAvailableWidth))
            {
                return;
            }

            this.measureAvailableWidth = measureAvailableWidth;
            if (Double.IsPositiveInfinity(measureAvailableWidth))
            {
                foreach (var column in this)
                {
                    column.IsMeasureAvailableWidthSet = true;
                    if (column.Width.IsAbsolute)
                    {
                        column.MeasureAvailableWidth = column.Width.Value;
                    }
                    else
                    {
                        column.MeasureAvailableWidth = Double.PositiveInfinity;
                    }
                }
                return;
            }

            var availableWidth = measureAvailableWidth;
            var totalStars = 0.0;
            foreach (var column in this)
            {
                column.ArrangeMinWidth = 0.0;
                column.IsMeasureAvailableWidthSet = false;
                if (column.Width.IsStar)
                {
                    totalStars += column.Width.Value;
                }
                else if (column.Width.IsAbsolute)
                {
                    availableWidth -= column.Width.Value;
                }
                else
                {
                    availableWidth -= column.ArrangeMinWidth;
                }
            }

            foreach (var column in this)
            {
                if (!column.Width.IsStar)
                {
                    continue;
                }

                var width = column.Width.Value * ((totalStars != 0.0) ? (Math.Max(0.0, availableWidth) / totalStars) : 0.0);
                if (width < column.MinWidth)
                {
                    totalStars -= column.Width.Value;
                    availableWidth -= column.MinWidth;
                    column.IsMeasureAvailableWidthSet = true;
                    column.MeasureAvailableWidth = column.MinWidth;
                }
                else if (width > column.MaxWidth)
                {
                    totalStars -= column.Width.Value;
                    availableWidth -= column.MaxWidth;
                    column.IsMeasureAvailableWidthSet = true;
                    column.MeasureAvailableWidth = column.MaxWidth;
                }
            }

            var starWidth = (totalStars != 0.0) ? (Math.Max(0.0, availableWidth) / totalStars) : 0.0;
            foreach (var column in this)
            {
                if (column.IsMeasureAvailableWidthSet)
                {
                    continue;
                }

                column.IsMeasureAvailableWidthSet = true;
                if (column.Width.IsAbsolute)
                {
                    column.MeasureAvailableWidth = column.Width.Value;
                }
                else if (column.Width.IsStar)
                {
                    column.MeasureAvailableWidth = column.Width.Value * starWidth;
                }
                else
                {
                    column.MeasureAvailableWidth = Double.PositiveInfinity;
                }
            }
        }

        /// <summary>
        /// Called to clear the items collection.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// When <see cref="Collection{T}.Items">Collection.Items</see> is read-only.
        /// </exception>
        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.Reset();
                item.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            }

            this.ClearAvailableWidthCache();
            base.ClearItems();
        }

        /// <summary>
        /// Called to insert an item.
        /// </summary>
        /// <param name="index">The index to insert the item.</param>
        /// <param name="item">The item to insert.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// When <paramref name="index"/> is out of range.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// When <see cref="Collection{T}.Items">Collection.Items</see> is read-only.<br/>
        /// -or-<br/>
        /// When the item already belongs to a collection.
        /// </exception>
        protected override void InsertItem(Int32 index, TreeListViewColumn item)
        {
            TreeListViewColumn column;
            var count = this.Count;
            if ((index < 0) || (index > count))
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (-1 != item.Index)
            {
                throw new InvalidOperationException(Resources.GetString("Common_ItemAlreadyExistsInHostingCollection"));
            }

            this.BeginUpdate();
            try
            {
                this.ClearAvailableWidthCache();
                base.InsertItem(index, item);
                for (var index2 = index; index2 < this.Count; index2++)
                {
                    column = this[index2];
                    if (column != null)
                    {
                        column.Index = index2;
                    }
                }
                item.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Called to move an item.
        /// </summary>
        /// <param name="oldIndex">The old index of the item.</param>
        /// <param name="newIndex">The index to move the item.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// When <paramref name="oldIndex"/> or <paramref name="newIndex"/> are out of range.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// When <see cref="Collection{T}.Items">Collection.Items</see> is read-only.
        /// </exception>
        protected override void MoveItem(Int32 oldIndex, Int32 newIndex)
        {
            var count = this.Count;
            if ((oldIndex < 0) || (oldIndex > count))
            {
                throw new ArgumentOutOfRangeException("oldIndex");
            }
            if ((newIndex < 0) || (newIndex > count))
            {
                throw new ArgumentOutOfRangeException("newIndex");
            }
            if (oldIndex != newIndex)
            {
                TreeListViewColumn column;
                this.ClearAvailableWidthCache();
                base.MoveItem(oldIndex, newIndex);
                for (var index = Math.Min(oldIndex, newIndex); index <= Math.Max(oldIndex, newIndex); index++)
                {
                    column = this[index];
                    if (column != null)
                    {
                        column.Index = index;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemPropertyChanged"/> event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        protected virtual void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ClearAvailableWidthCache();
            propertyChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Called to remove an item.
        /// </summary>
        /// <param name="index">The index of the item to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// When <paramref name="index"/> is out of range.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// When <see cref="Collection{T}.Items">Collection.Items</see> is read-only.
        /// </exception>
        protected override void RemoveItem(Int32 index)
        {
            if ((index < 0) || (index > Count))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            var column = this[index];
            if (column != null)
            {
                column.Reset();
                column.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            }

            this.ClearAvailableWidthCache();
            base.RemoveItem(index);
            for (var index2 = index; index2 < this.Count; index2++)
            {
                column = this[index2];
                if (column != null)
                {
                    column.Index = index2;
                }
            }
        }

        /// <summary>
        /// Called to set an item.
        /// </summary>
        /// <param name="index">The index to set the item.</param>
        /// <param name="item">The item to set.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// When <paramref name="index"/> is out of range.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// When <see cref="Collection{T}.Items">Collection.Items</see> is read-only.<br/>
        /// -or-<br/>
        /// When the item already belongs to a collection.
        /// </exception>
        protected override void SetItem(Int32 index, TreeListViewColumn item)
        {
            var count = Count;
            if ((index < 0) || (index > count))
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (-1 != item.Index)
            {
                throw new InvalidOperationException(Resources.GetString("Common_ItemAlreadyExistsInHostingCollection"));
            }

            var treeListViewColumn = this[index];
            if (treeListViewColumn != null)
            {
                treeListViewColumn.Reset();
                treeListViewColumn.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            }
            this.ClearAvailableWidthCache();
            base.SetItem(index, item);
            item.Index = index;
            item.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
        }
    }
}
