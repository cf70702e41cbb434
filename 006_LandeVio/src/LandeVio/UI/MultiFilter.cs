using QuaneniaSoftware.Windows.Controls.PropertyGrid;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace LandeVio.UI.Filters
{
    /// <summary>
    /// The properties panel's filter: a group of filters, where true leaves a property out of the
    /// grid; with no filters in the group every property is kept.
    /// </summary>
    public sealed class MultiFilter : DataFilterGroup
    {
        public override bool Filter(IDataAccessor dataAccessor)
        {
            return DataFilters.Count != 0 && base.Filter(dataAccessor);
        }
    }
}
