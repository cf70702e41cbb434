/*
 * Drives a zoom dialog in which the user picks a percentage, keeps it in step with a fractional
 * scale and with the view's six preset radio buttons, and on OK publishes the scale through the
 * Prism event aggregator before closing. Value and Scale each set the other. Value stores the
 * percent and derives the scale as percent / 100, while Scale converts back to a whole percent and
 * goes through Value. Every Value change rechecks the radio buttons, so only the button whose
 * preset matches the percent, if any, ends up checked.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Common.Logging;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Xmt;

namespace App.Printing
{
    /// <summary>
    /// Manages the actions and bound data of a <see cref="ZoomPickerView"/> instance.
    /// </summary>
    internal sealed class ZoomPickerViewModel : DialogViewModelBase2<ZoomPickerView>
    {
        /// <summary>
        /// Held only to resolve the event aggregator when OK is pressed.
        /// </summary>
        private readonly IUnityContainer _container;

        // Fields
        private int _value;
        private double _scale;

        /// <summary>Initializes a new instance of <see cref="ZoomPickerViewModel"/> class.</summary>
        /// <param name="container">Valid <see cref="IUnityContainer"/> instance.</param>
        public ZoomPickerViewModel(IUnityContainer container) : base(new ZoomPickerView())
        {
            if (container == null)
            {
                const string message = "Argument 'container' cannot be null.";
                throw new System.ArgumentNullException(message);
            }

            _container = container;

            // Sets the field directly, skipping the radio-button update, since the view's buttons
            // carry their own initial state; scale starts at the matching 1.0.
            _value = 100;
            _scale = 1d;
            // The command parameter is the percent: 200 sets Value to 200 and the scale to 2.0,
            // and the radio buttons are rechecked.
            SetZoomPercentCommand = new RelayCommand<int>(value => Value = value);
            OkCommand = new RelayCommand(p => PublishScaleAndClose(), p => true);
            CancelCommand = new RelayCommand(p => Close(), p => true);
        }

        protected void PublishScaleAndClose()
        {
            // Subscribers receive Scale, not the percent, for example 0.5 for 50%. Publishing
            // happens before Close.
            var ea = _container.Resolve<IEventAggregator>();
            var e = ea.GetEvent<ZoomScaleChangedEvent>();
            e.Publish(Scale);

            Close();
        }

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Casting to double before dividing makes 75 give 0.75 rather than the 0 of
                // integer division.
                _scale = (double)value / 100d;
                OnPropertyChanged("Value");
                // A percent outside 50, 75, 100, 200, 400 and 800, such as 150, leaves every
                // button unchecked.
                UpdateRadioButtonsCheckedState(value);
            }
        }

        private void UpdateRadioButtonsCheckedState(int newValue)
        {
            SetRadioButtonChecked(View.ZoomRadioButton1, newValue == 50);
            SetRadioButtonChecked(View.ZoomRadioButton2, newValue == 75);
            SetRadioButtonChecked(View.ZoomRadioButton3, newValue == 100);
            SetRadioButtonChecked(View.ZoomRadioButton4, newValue == 200);
            SetRadioButtonChecked(View.ZoomRadioButton5, newValue == 400);
            SetRadioButtonChecked(View.ZoomRadioButton6, newValue == 800);
        }

        private static void SetRadioButtonChecked(RadioButton radioButton, bool predicate)
        {
            // A null (indeterminate) state is simply overwritten. Otherwise true is written only
            // when the button is not already checked, while false is written every time.
            if (radioButton.IsChecked == null)
            {
                radioButton.IsChecked = predicate;
            }
            else
            {
                bool currentState = radioButton.IsChecked.Value;

                if (predicate)
                {
                    if (currentState == false)
                    {
                        radioButton.IsChecked = true;
                    }
                }
                else
                {
                    radioButton.IsChecked = false;
                }
            }
        }

        public double Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                // Going through decimal keeps values like 0.29 exact, where a double product would
                // truncate to 28. The cast truncates, so 0.755 becomes 75, and setting Value then
                // overwrites _scale with 0.75.
                Value = (int)((decimal)_scale * 100m);
            }
        }

        #region Commands
        
        /// <summary>The requested command.</summary>
        /// <returns>An instance of <see cref="ICommand"/>.</returns>
        public ICommand SetZoomPercentCommand { get; private set; }

        /// <summary>The requested command.</summary>
        /// <returns>An instance of <see cref="ICommand"/>.</returns>
        public ICommand OkCommand { get; private set; }

        /// <summary>The requested command.</summary>
        /// <returns>An instance of <see cref="ICommand"/>.</returns>
        public ICommand CancelCommand { get; private set; }

        #endregion
    }
}
