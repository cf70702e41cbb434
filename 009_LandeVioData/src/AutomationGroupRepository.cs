namespace LandeVio.Data
{
    using System;
    using System.Configuration;

    using App.EmbeddedAssemblies;

    using LandeVio.Data.Model;

    /// <summary>
    /// Repository over the automation group entity set, stored in the AutomationContainer model.
    /// </summary>
    public sealed class AutomationGroupRepository : RepositoryBase<AutomationGroup>
    {
        private const string EntityName = "Model.AutomationGroup";
        private static readonly Type ContainerType = typeof(AutomationContainer);

        /// <summary>
        /// The entity set name passed to the base comes from the resource table; the EntityName
        /// constant is not passed.
        /// </summary>
        public AutomationGroupRepository(ConnectionStringSettings settings) : base(settings, ContainerType, ResourceStrings.GetString(3356))
        {
        }
    }
}
