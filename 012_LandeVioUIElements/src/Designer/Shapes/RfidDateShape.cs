/*
 * RfidConstantShape variant whose constructor replaces the base properties with
 * RfidDateProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    public class RfidDateShape : RfidConstantShape
    {
        public RfidDateShape()
        {
            this.properties = new RfidDateProperties();
        }
    }
}
