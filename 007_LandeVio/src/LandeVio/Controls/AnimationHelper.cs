/*
 * Animates a double-valued dependency property of a UI element from its current value to a target
 * over a given number of seconds. On completion it writes the final value back as the property's
 * local value, removes the animation through CancelAnimation, then invokes an optional callback.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace LandeVio.Controls
{
    public static class AnimationHelper
    {
        /// <summary>
        /// Convenience overload with no completion callback; it forwards null, which the completion
        /// handler checks before invoking anything.
        /// </summary>
        public static void StartAnimation(UIElement animatableElement, DependencyProperty dependencyProperty, double toValue, double animationDurationSeconds)
        {
            StartAnimation(animatableElement, dependencyProperty, toValue, animationDurationSeconds, null);
        }

        public static void StartAnimation(UIElement animatableElement, DependencyProperty dependencyProperty, double toValue, double animationDurationSeconds, EventHandler completedEvent)
        {
            // Get the current value
            // (the value this dependency property was holding before an animation was applied)
            double nativeValueAsDouble = (double)animatableElement.GetValue(dependencyProperty);
            
            // Create the animation
            DoubleAnimation animation = new DoubleAnimation();

            // Set the animation
            animation.From = nativeValueAsDouble;
            animation.To = toValue;
            // Example: 0.5 gives a half-second animation. The property must be typed double, or
            // the cast of its current value above fails at run time.
            animation.Duration = TimeSpan.FromSeconds(animationDurationSeconds);

            // Add the completed event
            animation.Completed += delegate(object sender, EventArgs e)
            {
                // Keep the final value and release the animation.
                animatableElement.SetValue(dependencyProperty, animatableElement.GetValue(dependencyProperty));
                // The value is stored as a local value first because removing an animation returns
                // the property to its base value. Without that step the element would snap back to
                // where it started.
                CancelAnimation(animatableElement, dependencyProperty);

                if (completedEvent != null)
                {
                    completedEvent(sender, e);
                }
            };

            // Freeze the animation (make it unmodifiable)
            // for better performance.
            animation.Freeze();

            // Animate!
            animatableElement.BeginAnimation(dependencyProperty, animation);
        }

        public static void CancelAnimation(UIElement animatableElement, DependencyProperty dependencyProperty)
        {
            // Passing null as the animation parameter
            // will clear the animation and set the value of the
            // property to its native value.
            animatableElement.BeginAnimation(dependencyProperty, null);
        }
    }
}
