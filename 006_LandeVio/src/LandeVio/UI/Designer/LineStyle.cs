/*
 * Line dash styles. Each DictionaryString attribute ties a member to a resource key given as a
 * literal, so renaming a member leaves its key unchanged.
 */
using LandeVio.Core;

namespace LandeVio.UI.Designer
{
    public enum LineStyle
    {
        [DictionaryString(ResourceKey = "LineStyleSolid")]
        Solid,
        [DictionaryString(ResourceKey = "LineStyleSmallDashed")]
        SmallDashed,
        [DictionaryString(ResourceKey = "LineStyleMediumDashed")]
        MediumDashed,
        [DictionaryString(ResourceKey = "LineStyleLargeDashed")]
        LargeDashed
    }
}
