using QuaneniaSoftware.Windows.Controls.PropertyGrid;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace LandeVio.UI.Filters
{
    /// <summary>
    /// The properties panel's filter: a group of filters that a property must all pass; with no
    /// filters in the group every property passes.
    /// </summary>
    public sealed class MultiFilter : DataFilterGroup
    {
        public override bool Filter(IDataAccessor dataAccessor)
        {
            return DataFilters.Count == 0 ? IsEnabled : base.Filter(dataAccessor);
        }
    }
}
