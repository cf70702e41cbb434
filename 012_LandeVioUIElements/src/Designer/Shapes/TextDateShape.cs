/*
 * TextConstantShape with the same drawing, whose constructor replaces the properties with
 * TextDateProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a text date shape.
    public class TextDateShape : TextConstantShape
    {
        public TextDateShape()
        {
            this.properties = new TextDateProperties();
        }

    }
}
