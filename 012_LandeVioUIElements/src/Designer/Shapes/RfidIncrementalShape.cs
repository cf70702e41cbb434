/*
 * RfidConstantShape variant whose constructor overwrites the base properties with
 * RfidIncrementalProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    public class RfidIncrementalShape : RfidConstantShape
    {
        public RfidIncrementalShape()
        {
            this.properties = new RfidIncrementalProperties();
        }
    }
}
