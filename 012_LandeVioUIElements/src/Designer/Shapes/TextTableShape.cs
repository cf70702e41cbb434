/*
 * TextConstantShape with the same drawing; its constructor overwrites the properties with
 * TextTableProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a text Table shape.
    public class TextTableShape : TextConstantShape
    {
        public TextTableShape()
        {
            this.properties = new TextTableProperties();
        }
    }
}
