namespace LandeVio.Data
{
    using System;
    using System.Configuration;

    using App.EmbeddedAssemblies;

    using LandeVio.Data.Model;

    /// <summary>
    /// Repository over deferred print jobs, stored in the PrintLaterContainer model rather than the
    /// automation model.
    /// </summary>
    public sealed class PrintJobRepository : RepositoryBase<PrintJob>
    {
        private const string EntityName = "Model.PrintJob";
        private static readonly Type ContainerType = typeof(PrintLaterContainer);

        /// <summary>
        /// The base receives the entity set name from the resource table, not from the EntityName
        /// constant.
        /// </summary>
        public PrintJobRepository(ConnectionStringSettings settings) : base(settings, ContainerType, ResourceStrings.GetString(3652))
        {
        }
    }
}
