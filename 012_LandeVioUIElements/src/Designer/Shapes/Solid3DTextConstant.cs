/*
 * WordArt element that adds no drawing of its own and only installs WordArtTextProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a WordArt object.
    public class Solid3DTextConstant : SimpleRectangleBase
    {
        public Solid3DTextConstant()
        {
            this.properties = new WordArtTextProperties();
        }
    }
}
