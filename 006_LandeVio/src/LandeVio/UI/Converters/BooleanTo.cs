/*
 * Generic converters that map a bool onto one of two configured values of any type. Convert picks
 * TrueValue or FalseValue; the brush and visibility subclasses only fix the type parameter, and
 * their two values are set in XAML.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace LandeVio.UI.Converters
{
    /// <summary>
    ///     <para>
    ///         This class provides an implementation for a value converter
    ///     that transforms Boolean values to any type.
    ///     </para>
    /// </summary>
    /// <typeparam name="TFrom"></typeparam>
    public class BooleanTo<TFrom> : To<bool, TFrom>
    {
        /// <summary>
        /// Both values stay default(TFrom) until they are set, which is null for Brush and
        /// Visibility.Visible for Visibility.
        /// </summary>
        private TFrom _trueValue;
        private TFrom _falseValue;

        /// <summary>
        ///     <para>
        ///         Value used when the value of the boolean is <code>True</code>.
        ///     </para>
        /// </summary>
        public TFrom TrueValue
        {
            get { return _trueValue; }
            set { _trueValue = value; }
        }

        /// <summary>
        ///     <para>
        ///         Value used when the value of the boolean is <code>False</code>
        ///     </para>
        /// </summary>
        public TFrom FalseValue
        {
            get { return _falseValue; }
            set { _falseValue = value; }
        }

        /// <summary>
        ///     Converts the boolean value.
        /// </summary>
        /// <param name="from"><see cref="bool"/>.</param>
        /// <param name="culture"><see cref="CultureInfo"/>.</param>
        /// <returns></returns>
        public override TFrom Convert(bool from, CultureInfo culture)
        {
            // Example: with TrueValue Visible and FalseValue Collapsed, false gives Collapsed.
            return from ? TrueValue : FalseValue;
        }
    }

    /// <summary>
    ///     <para>
    ///         This class transforms boolean values to instances of the <see cref="Brush"/>
    ///         class.  The <see cref="Brush"/> instances to use for boolean <code>True</code>
    ///         and boolean <code>False</code> values are set in XAML.
    ///     </para>
    /// </summary>
    public sealed class BooleanToBrushConverter : BooleanTo<Brush>
    {
    }

    /// <summary>
    ///     This value converter transforms Boolean values to <see cref="Visibility"/>
    ///     values.  The <see cref="Visibility"/> values to use for Boolean
    ///     <code>True</code> and Boolean <code>False</code> values are set in XAML.
    /// </summary>
    public sealed class BooleanToVisibilityConverter : BooleanTo<Visibility>
    {
    }
}
