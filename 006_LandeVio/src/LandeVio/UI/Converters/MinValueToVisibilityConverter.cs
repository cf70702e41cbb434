using System.Windows;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Convert int value to System.Windows.Visibility based on whether the int value is at least the minimum value
    /// </summary>
    [ValueConversion(typeof(int), typeof(Visibility))]
    public sealed class MinValueToVisibilityConverter : ToWithParameter<int, Visibility, string>
    {
        protected override Visibility Convert(int from, string parameter)
        {
            // The parameter is parsed on every call; a missing or non-numeric parameter throws.
            // With parameter "2", a value of 1 collapses and 2 shows.
            var minVal = int.Parse(parameter);
            if (from < minVal)
                return Visibility.Collapsed;

            return Visibility.Visible;
        }
    }
}
