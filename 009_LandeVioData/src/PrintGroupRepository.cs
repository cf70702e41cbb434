namespace LandeVio.Data
{
    using System;
    using System.Configuration;

    using App.EmbeddedAssemblies;

    using LandeVio.Data.Model;

    /// <summary>
    /// Qualified as Model.Group so the entity type is named explicitly.
    /// </summary>
    public sealed class PrintGroupRepository : RepositoryBase<Model.Group>
    {
        private const string EntityName = "Model.Group";
        private static readonly Type ContainerType = typeof(PrintLaterContainer);

        /// <summary>
        /// The base receives the entity set name from the resource table, not from the EntityName
        /// constant.
        /// </summary>
        public PrintGroupRepository(ConnectionStringSettings settings) : base(settings, ContainerType, ResourceStrings.GetString(3681))
        {
        }
    }
}
