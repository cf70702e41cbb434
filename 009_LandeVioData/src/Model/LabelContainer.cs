using System.Data.EntityClient;
using System.Data.Objects;

namespace LandeVio.Data.Model
{
    /// <summary>
    /// Entity Framework object context over the label library (embedded model
    /// LabelContainer.csdl/.ssdl/.msl).
    /// </summary>
    public sealed class LabelContainer : ObjectContext
    {
        public LabelContainer(EntityConnection connection)
            : base(connection, "LabelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    }
}
