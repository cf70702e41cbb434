/*
 * Adds no members to Rect; only the XML root name TGrEllipseObject tells it apart.
 */
namespace LandeVio.Import.LegacyObjects
{
	using System.Xml.Serialization;

	/// <summary>
    /// Instance of 'TGrEllipseObject'
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("TGrEllipseObject")]
    public sealed class Ellipse : Rect
    {
        public Ellipse()
        { }
    }
}
