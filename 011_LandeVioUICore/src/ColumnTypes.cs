/*
 * Enumerates thirteen column kinds with fixed values 0 through 12, keeping all the Xmt members
 * together from 5 to 11.
 */
namespace LandeVio.UI.Core
{
    public enum ColumnTypes
    {
        Text = 0,
        Image = 1,
        Template = 2,
        Rfid = 3,
        Count = 4,
        XmtStandardProduct = 5,
        XmtUserDefinedProduct = 6,
        XmtElementCount = 7,
        XmtFontFamily = 8,
        XmtFontSize = 9,
        XmtReverseSideDataStart = 10,
        XmtReverseSideElementCount = 11,
        Cut = 12,
    }
}
