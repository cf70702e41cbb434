namespace LandeVio.Data
{
    using System;
    using System.Configuration;

    using App.EmbeddedAssemblies;

    using LandeVio.Data.Model;

    /// <summary>
    /// Repository over the automation group-to-job link entity set in the AutomationContainer
    /// model.
    /// </summary>
    public sealed class AutomationGroupJobsRepository : RepositoryBase<AutomationGroupJobs>
    {
        private const string EntityName = "Model.AutomationGroupJobs";
        private static readonly Type ContainerType = typeof(AutomationContainer);

        public AutomationGroupJobsRepository(ConnectionStringSettings settings) : base(settings, ContainerType, ResourceStrings.GetString(3399))
        {
            var entityName = ResourceStrings.GetString(3450);
            // The schema update runs on every construction, so each new instance repeats it before
            // the repository is first used.
            DoSchemaUpdate(ResourceStrings.GetString(2030), ResourceStrings.GetString(1782), entityName);
        }
    }
}
