namespace LandeVio.Data
{
    using System;
    using System.Configuration;

    using App.EmbeddedAssemblies;

    using LandeVio.Data.Model;

    /// <summary>
    /// Repository over automation job entities, sharing the AutomationContainer model with the
    /// group repositories.
    /// </summary>
    public sealed class AutomationJobsRepository : RepositoryBase<AutomationJob>
    {
        private const string EntityName = "Model.AutomationJob";
        private static readonly Type ContainerType = typeof(AutomationContainer);

        /// <summary>
        /// The base receives the settings, the container type and a resource-table entity set name;
        /// EntityName is not passed.
        /// </summary>
        public AutomationJobsRepository(ConnectionStringSettings settings)
            : base(settings, ContainerType, ResourceStrings.GetString(3590))
        {
        }
    }
}
