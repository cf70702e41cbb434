/*
 * Reads THorHelpLine elements using only the attributes inherited from HelpLineBase.
 */
using System.Xml.Serialization;

namespace LandeVio.Import.LegacyObjects
{
    [XmlRoot("THorHelpLine")]
    public sealed class HorizontalHelpLine : HelpLineBase
    {
    }
}
