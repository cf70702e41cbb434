/*
 * Lets the user enter a license key, check it against the license manager, and save it when the
 * dialog closes. The text box upper-cases its input and starts out with the saved key. Each edit
 * hides the indicators and allows a new test. Test shows the valid or invalid indicator. Close is
 * allowed when the box is empty or the last result was licensed. Closing hands the key to the
 * license manager, then stores it in settings.
 */
using System;
using System.Windows;
using System.Windows.Input;

using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Licensing;
using LandeVio.UI.Properties;

namespace App.Printing
{
    sealed class EnterLicenseKeyViewModel : DialogViewModelBase2<EnterLicenseKeyView>
    {
        private bool _isLicensed;
        private bool _canTest;
        private readonly ILicenseManager _licenseManager;

        public EnterLicenseKeyViewModel(ILicenseManager licenseManager)
            : base(new EnterLicenseKeyView())
        {
            _licenseManager = licenseManager;

            // Test is enabled only by _canTest, which each text edit sets and Test clears, so a
            // key is tested once and must be edited before it can be tested again.
            TestCommand = new RelayCommand(param => Test(), param => CanTest);
            CloseCommand = new RelayCommand(param => CloseWithResult(true), param => CanClose);

            // Starting from the manager's current state means a key that is already licensed can
            // be closed without testing it again.
            _isLicensed = licenseManager.IsLicensed;

            View.LicenseKeyText = Settings.Default.LicenseKey;
            View.LicenseKeyTextBox.TextChanged += OnLicenseKeyTextBoxTextChanged;
            View.LicenseKeyTextBox.TextChanging += OnLicenseKeyTextBoxTextChanging;
        }

        private void OnLicenseKeyTextBoxTextChanging(object sender, QuaneniaSoftware.Windows.StringPropertyChangingRoutedEventArgs e)
        {
            // The proposed text is upper-cased before it is applied, so typing "ab12" leaves
            // "AB12" in the box and in LicenseKeyText.
            e.NewValue = e.NewValue.ToUpper();
            e.Handled = true;
        }

        public ICommand TestCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }

        private void Test()
        {
            View.Cursor = System.Windows.Input.Cursors.Wait;
            // The result is reset before testing, so a failed test also revokes permission to
            // close with a non-empty key.
            _isLicensed = false;

            if (_licenseManager.TestLicenseKey(View.LicenseKeyText))
                _isLicensed = true;

            if (_isLicensed)
                View.ShowValidIndicator();
            else
                View.ShowInvalidIndicator();

            View.Cursor = null;
            _canTest = false;
        }

        public bool CanTest
        {
            get { return _canTest; }
        }

        public bool CanClose
        {
            // An empty key can always be closed; a non-empty key needs a licensed result, either
            // from the manager at startup or from the last Test.
            get { return string.IsNullOrEmpty(View.LicenseKeyText) || _isLicensed; }
        }

        private void OnLicenseKeyTextBoxTextChanged(object sender, QuaneniaSoftware.Windows.StringPropertyChangedRoutedEventArgs e)
        {
            View.HideAllIndicators();
            // A key of only spaces keeps Test disabled.
            _canTest = !string.IsNullOrWhiteSpace(View.LicenseKeyText);
        }

        protected override void CloseWithResult(bool? dialogResult)
        {
            // The key is saved even when empty, so clearing the box and closing stores an empty
            // key.
            _licenseManager.SetLicenseKey(View.LicenseKeyText);
            Settings.Default.LicenseKey = View.LicenseKeyText;
            base.CloseWithResult(dialogResult);
        }
    }
}
