namespace LandeVio.Data
{
    using System.Configuration;

    using LandeVio.Data.Model;

    /// <summary>
    /// Repository over the label library, stored in the LabelContainer model.
    /// </summary>
    public sealed class LabelRepository : RepositoryBase<Label>
    {
        public LabelRepository(ConnectionStringSettings settings) : base(settings, typeof(LabelContainer), null)
        {
        }
    }
}
