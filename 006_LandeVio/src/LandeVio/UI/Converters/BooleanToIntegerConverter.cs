/*
 * All conversion behaviour is inherited from BooleanTo<Int32>, with Int32 as the target.
 */
using System;
using System.Windows.Media.Animation;

namespace LandeVio.UI.Converters
{
    public sealed class BooleanToIntegerConverter : BooleanTo<Int32>
    {
    }
}
