using LandeVio.UI.Converters;

namespace App.Printing
{
    /// <summary>
    /// Convert int value to true when it is at least the minimum value given as parameter
    /// </summary>
    internal sealed class MinValueToBoolConverter : ToWithParameter<int, bool, string>
    {
        protected override bool Convert(int from, string parameter)
        {
            // Inclusive check: with parameter "3", 3 gives true and 2 gives false.
            var minVal = int.Parse(parameter);
            return from >= minVal;
        }
    }
}
