/*
 * Text-on-a-path element that adds no drawing of its own and only installs
 * TextOnAPathConstantProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a text on a path.
    public class TextOnAPathShape : SimpleRectangleBase
    {
        public TextOnAPathShape()
        {
            this.properties = new TextOnAPathConstantProperties();
        }
    }
}
