using System.Data.Objects;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using App.EmbeddedAssemblies;

namespace LandeVio.Data.Model
{
    /// <summary>
    /// Entity Framework object context over print jobs, groups and the group-job links. Construct
    /// it with the default connection, an explicit connection string, or an existing
    /// EntityConnection; all three use the same container name.
    /// </summary>
    public sealed class PrintLaterContainer : ObjectContext
    {
        private ObjectSet<PrintJob> _PrintJobs;
        private ObjectSet<Group> _Groups;
        private ObjectSet<GroupJob> _GroupJobs;
    
        #region Constructors
    
        public PrintLaterContainer()
            : base(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2913), ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2962))
        {
            // Lazy loading is turned on in every constructor, so navigation properties load
            // related rows when first read, and the context must stay undisposed until then.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public PrintLaterContainer(string connectionString)
            : base(connectionString, ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2962))
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public PrintLaterContainer(EntityConnection connection)
            : base(connection, ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2962))
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties
        public ObjectSet<PrintJob> PrintJobs
        {
            get
            {
                // The set is created on first access and then cached, so later calls return the
                // same ObjectSet instance. The check is not locked, so the context belongs to one
                // thread.
                if ((_PrintJobs == null))
                {
                    _PrintJobs = base.CreateObjectSet<PrintJob>(SetName<PrintJob>(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2862)));
                }
                return _PrintJobs;
            }
        }
        public ObjectSet<Group> Groups
        {
            get
            {
                if ((_Groups == null))
                {
                    _Groups = base.CreateObjectSet<Group>(SetName<Group>(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2881)));
                }
                return _Groups;
            }
        }
        public ObjectSet<GroupJob> GroupJobs
        {
            get
            {
                if ((_GroupJobs == null))
                {
                    _GroupJobs = base.CreateObjectSet<GroupJob>(SetName<GroupJob>(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2894)));
                }
                return _GroupJobs;
            }
        }
        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PrintJobs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPrintJobs(PrintJob printJob)
        {
            // The entity set name passed here has to match the one PrintJobs uses, or the object
            // is attached to a different set than the property exposes.
            base.AddObject(SetName<PrintJob>(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2862)), printJob);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Groups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToGroups(Group group)
        {
            base.AddObject(SetName<Group>(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2881)), group);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the GroupJobs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToGroupJobs(GroupJob groupJob)
        {
            base.AddObject(SetName<GroupJob>(ResourceStrings.c62a28f4a7f45dad9b7008c49fbe20072(2894)), groupJob);
        }

        #endregion

        /// <summary>
        /// The entity set names come from the hidden string table; without one the set is found by
        /// the entity type and named with its container.
        /// </summary>
        private string SetName<T>(string entitySetName) where T : class
        {
            if (!string.IsNullOrEmpty(entitySetName)) return entitySetName;
            var set = base.CreateObjectSet<T>().EntitySet;
            return set.EntityContainer.Name + "." + set.Name;
        }
    }
}
