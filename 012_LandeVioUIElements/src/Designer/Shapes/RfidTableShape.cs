/*
 * RfidConstantShape variant whose constructor overwrites the base properties with
 * RfidTableProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    public class RfidTableShape : RfidConstantShape
    {
        public RfidTableShape()
        {
            this.properties = new RfidTableProperties();
        }
    }
}
