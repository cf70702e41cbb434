using System;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for EnterLicenseKeyView.xaml: the key box and the valid/invalid marks
    /// the view model switches after each test.
    /// </summary>
    public sealed partial class EnterLicenseKeyView : UserControl
    {
        public EnterLicenseKeyView()
        {
            InitializeComponent();
        }

        public string LicenseKeyText
        {
            get { return this.LicenseKeyTextBox.Text; }
            set { this.LicenseKeyTextBox.Text = value ?? string.Empty; }
        }

        public void ShowValidIndicator()
        {
            this.ValidIndicator.Visibility = Visibility.Visible;
            this.InvalidIndicator.Visibility = Visibility.Collapsed;
        }

        public void ShowInvalidIndicator()
        {
            this.ValidIndicator.Visibility = Visibility.Collapsed;
            this.InvalidIndicator.Visibility = Visibility.Visible;
        }

        public void HideAllIndicators()
        {
            this.ValidIndicator.Visibility = Visibility.Collapsed;
            this.InvalidIndicator.Visibility = Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Text box that reports each edit twice: TextChanging first, whose handlers may replace the
    /// new text, then TextChanged with the text that was kept.
    /// </summary>
    public sealed class LicenseKeyTextBox : TextBox
    {
        public static readonly RoutedEvent TextChangingEvent = EventManager.RegisterRoutedEvent(
            "TextChanging", RoutingStrategy.Bubble, typeof(EventHandler<StringPropertyChangingRoutedEventArgs>), typeof(LicenseKeyTextBox));

        public static readonly RoutedEvent KeyTextChangedEvent = EventManager.RegisterRoutedEvent(
            "KeyTextChanged", RoutingStrategy.Bubble, typeof(EventHandler<StringPropertyChangedRoutedEventArgs>), typeof(LicenseKeyTextBox));

        private string lastText = string.Empty;
        private bool replacing;

        public event EventHandler<StringPropertyChangingRoutedEventArgs> TextChanging;

        public new event EventHandler<StringPropertyChangedRoutedEventArgs> TextChanged;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (this.replacing)
            {
                return;
            }

            var oldText = this.lastText;
            var changing = new StringPropertyChangingRoutedEventArgs(TextChangingEvent, oldText, this.Text);
            this.TextChanging?.Invoke(this, changing);

            if (changing.Handled && changing.NewValue != this.Text)
            {
                // The replacement keeps the caret where the user was typing.
                var caret = this.CaretIndex;
                this.replacing = true;
                this.Text = changing.NewValue ?? string.Empty;
                this.replacing = false;
                this.CaretIndex = Math.Min(caret, this.Text.Length);
            }

            this.lastText = this.Text;
            this.TextChanged?.Invoke(this, new StringPropertyChangedRoutedEventArgs(KeyTextChangedEvent, oldText, this.Text));
        }
    }
}
