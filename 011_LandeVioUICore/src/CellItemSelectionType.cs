/*
 * Enumerates two cell item selection kinds, image and template, numbered from zero.
 */
namespace LandeVio.UI.Core
{
    public enum CellItemSelectionType
    {
        Image = 0,
        Template = 1,
    }
}
