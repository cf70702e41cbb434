/*
 * A BarcodeConstantShape whose constructor swaps the base properties for BarcodeTableProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    public class BarcodeTableShape : BarcodeConstantShape
    {
        public BarcodeTableShape()
        {
            this.properties = new BarcodeTableProperties();
        }
    }
}
