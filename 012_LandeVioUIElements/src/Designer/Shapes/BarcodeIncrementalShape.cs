/*
 * Reuses all of BarcodeConstantShape's behavior; the constructor only overwrites the properties
 * object the base constructor set, using BarcodeIncrementalProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    /// <summary>
    /// Barcode whose content is an incremental variable.
    /// </summary>
    public class BarcodeIncrementalShape : BarcodeConstantShape
    {
        public BarcodeIncrementalShape()
        {
            this.properties = new BarcodeIncrementalProperties();
        }
    }
}
