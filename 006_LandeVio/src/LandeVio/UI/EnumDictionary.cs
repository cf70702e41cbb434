/*
 * Looks up the display text for an enum value in the general string resources. If the key is
 * missing, it returns a not-found message instead.
 */
using System;
using System.Linq;
using System.Text;
using LandeVio.Core;
using LandeVio.UI.Core.Resources;
namespace LandeVio.UI
{
    //Retrieving enum strings from resource dictionary
    public static class EnumDictionary
    {
        public static string GetEnumString(this object enumerationValue)
        {
            Type type = enumerationValue.GetType();
            // The last dot segment of the type name plus the value's name forms the key: value Red
            // of type A.B.Colour gives Enum_ColourRed.
            string curValType = enumerationValue.GetType().ToString().Split('.').Last();
            curValType = curValType + enumerationValue;
                      
            string mem = LandeVio.UI.Core.Resources.Strings.General.ResourceManager.GetString("Enum_" + curValType);
            if(mem == null)
                mem = string.Format("Resource Key Enum_{0} not found", curValType);
            return mem;
        }
    }
}
