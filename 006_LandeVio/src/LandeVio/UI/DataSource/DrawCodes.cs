using System;

namespace LandeVio.UI
{
    /// <summary>
    /// How an element's data source renders its text. Show, Codes and ShowFieldCode are the names
    /// the shapes use for "show field codes"; DbValue is the printed database value.
    /// </summary>
    [Flags]
    public enum DrawCodes
    {
        None = 0,
        FieldCodes = 1,
        Show = FieldCodes,
        Codes = FieldCodes,
        ShowFieldCode = FieldCodes,
        Print = 2,
        DbValue = Print,
        ForceUpperCase = 4
    }
}
