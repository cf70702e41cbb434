/*
 * RFID element that adds no drawing of its own and only installs RfidConstantProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    public class RfidConstantShape : SimpleRectangleBase
    {
        public RfidConstantShape()
        {
            this.properties = new RfidConstantProperties();
        }
    }
}
