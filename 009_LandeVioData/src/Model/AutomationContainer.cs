using System.Data.EntityClient;
using System.Data.Objects;

namespace LandeVio.Data.Model
{
    /// <summary>
    /// Entity Framework object context over automation jobs, groups and the group-job links
    /// (embedded model AutomationContainer.csdl/.ssdl/.msl). The repositories create their object
    /// sets on it by entity type.
    /// </summary>
    public sealed class AutomationContainer : ObjectContext
    {
        public AutomationContainer(EntityConnection connection)
            : base(connection, "AutomationContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    }
}
