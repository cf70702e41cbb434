namespace LandeVio.Data
{
    using System;
    using System.Configuration;

    using App.EmbeddedAssemblies;

    using LandeVio.Data.Model;

    /// <summary>
    /// Repository over group-to-job links in the PrintLaterContainer model, alongside print jobs
    /// and groups.
    /// </summary>
    public sealed class PrintGroupJobRepository : RepositoryBase<GroupJob>
    {
        private const string EntityName = "Model.GroupJob";
        private static readonly Type ContainerType = typeof(PrintLaterContainer);

        /// <summary>
        /// The base receives the entity set name from the resource table, not from the EntityName
        /// constant.
        /// </summary>
        public PrintGroupJobRepository(ConnectionStringSettings settings) : base(settings, ContainerType, ResourceStrings.GetString(3704))
        {
        }
    }
}
