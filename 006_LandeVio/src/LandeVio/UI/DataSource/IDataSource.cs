/*
 * Contract for anything that returns text, chosen by a set of DrawCodes flags.
 */
namespace LandeVio.UI.DataSource
{
    public interface IDataSource
    {
        string GetText(DrawCodes flags);
    }
}
