/*
 * Attached properties that give a PasswordBox a bindable Password value. Setting Attach to true
 * subscribes to PasswordChanged, so text the user types is copied into the attached Password
 * property. Setting the attached Password, for example from a binding, runs a callback that writes
 * the value into the box. A private IsUpdating flag on the box marks copies that come from the box
 * itself, so the callback does not write the same value straight back.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Printing
{
    internal static class PasswordBoxHelper
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached(@"Password", typeof(string), typeof(PasswordBoxHelper), new FrameworkPropertyMetadata(string.Empty,
            new PropertyChangedCallback(OnPasswordPropertyChanging)));
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordBoxHelper), new PropertyMetadata(false, new PropertyChangedCallback(OnAttachChanged)));
        private static readonly DependencyProperty IsUpdatingProperty = DependencyProperty.RegisterAttached(@"IsUpdating", typeof(bool), typeof(PasswordBoxHelper));

        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }

        private static void OnPasswordPropertyChanging(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = d as PasswordBox;
            // The handler is removed while Password is assigned so that the assignment's own
            // PasswordChanged event is not copied back; it is added again afterwards whether or
            // not Attach is set.
            passwordBox.PasswordChanged -= PasswordChanged;
            // True only while PasswordChanged is copying the box's value out, in which case the
            // box already holds e.NewValue.
            if (!GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }
            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = d as PasswordBox;

            if (passwordBox == null)
            {
                return;
            }

            // Removing the handler for the old true value and adding it for the new one keeps
            // exactly one subscription as Attach toggles.
            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;

            // The flag stays set only for the duration of SetPassword, which is when
            // OnPasswordPropertyChanging sees it.
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }


}
