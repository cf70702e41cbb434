/*
 * TextConstantShape with the same drawing; its constructor overwrites the properties with
 * TextIncrementalProperties.
 */
using LandeVio.UI.Elements.Designer.Properties;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a text incremental shape.
    public class TextIncrementalShape : TextConstantShape
    {
        public TextIncrementalShape()
        {
            this.properties = new TextIncrementalProperties();
        }

    }
}
