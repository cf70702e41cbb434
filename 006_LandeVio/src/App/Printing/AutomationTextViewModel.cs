/*
 * Backs a dialog that pairs an Original text with a Replace text and can fill the replacement from
 * a generated sequence. GenerateSequenceCommand opens AutomationSequenceViewModel through the
 * modal dialog service. When that dialog ends with a true result, its Parmeters are turned into a
 * SequenceBase of the chosen base, whose generated values become Fill, with IsSequence set and a
 * resource text placed in Replace. Close and Cancel end this dialog with true and false.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    internal sealed class AutomationTextViewModel : DialogViewModelBase2<AutomationVariableTextView>
    {
        private readonly IUnityContainer container;

        public AutomationTextViewModel(IUnityContainer container)
            : base(new AutomationVariableTextView())
        {
            this.container = container;

            CloseCommand = new RelayCommand(_ => CloseWithResult(true));
            CancelCommand = new RelayCommand(_ => CloseWithResult(false));
            GenerateSequenceCommand = new RelayCommand(_ => GenerateSequence());
        }

        private string original;

        public string Original { get { return original; } set { original = value; OnPropertyChanged("Original"); } }

        private string replace;
        public string Replace { get { return replace; } set { replace = value; OnPropertyChanged("Replace"); } }

        private IEnumerable<object> fill;
        /// <summary>
        /// Values from the last successful generation; a failed attempt leaves it unchanged.
        /// </summary>
        public IEnumerable<object> Fill { get { return fill; } private set { fill = value; OnPropertyChanged("Fill"); } }

        private bool isSequence;
        public bool IsSequence { get { return isSequence; } private set { isSequence = value; } }

        private ICommand generateSequenceCommand;
        public ICommand GenerateSequenceCommand { get { return generateSequenceCommand; } private set { generateSequenceCommand = value; } }

        private ICommand closeCommand;
        public ICommand CloseCommand { get { return closeCommand; } private set { closeCommand = value; } }

        private ICommand cancelCommand;
        public ICommand CancelCommand { get { return cancelCommand; } private set { cancelCommand = value; } }

        /// <summary>
        /// Resolves a new sequence view model from the container and shows it modally; the callback
        /// reads that dialog's result and Parmeters, and the view model is disposed when the using
        /// block ends.
        /// </summary>
        private void GenerateSequence()
        {
            var d = container.Resolve<IModalDialogService>();
            using (var sequenceDialog = container.Resolve<AutomationSequenceViewModel>())
            {
                d.ShowDialog<AutomationSequenceViewModel>(sequenceDialog, _ =>
                {
                    if (sequenceDialog.DialogResult == true)
                    {
                        var parameters = sequenceDialog.Parmeters;
                        GenerateFill(parameters);
                        // Fill is only replaced on success, so after an earlier success a later
                        // failed attempt still leaves IsSequence true.
                        IsSequence = Fill != null;
                    }
                });
            }
        }

        /// <summary>
        /// Copies the fill settings into SequenceParameters, including prefix and suffix, which the
        /// sequence dialog leaves empty for its own parsing; Skip has no slot there and is only
        /// checked below.
        /// </summary>
        private void GenerateFill(FillSequenceParameters parameters)
        {
            var sequenceParameters = new LandeVio.Core.Sequences.SequenceParameters()
            {
                Increment = parameters.Increment,
                Repeat = parameters.Repeat,
                Sets = parameters.Sets,
                IsFillLeadingZeros = parameters.IsLeadingZeros,
                IsReverseOrder = parameters.IsReverseOrder,
                Prefix = parameters.Prefix,
                Suffix = parameters.Suffix,
                Start = parameters.Start,
                Stop = parameters.Stop
            };

            LandeVio.Core.Sequences.SequenceBase d = null;
            // Same mapping as the sequence dialog: 0 Base08Sequence, 1 Base10Sequence, 2 and 3
            // Base16Sequence with the flag false or true, 4 Base36Sequence.
            switch (parameters.Type)
            {
                case 0:
                    d = new LandeVio.Core.Sequences.Base08Sequence(sequenceParameters);
                    break;
                case 1:
                    d = new LandeVio.Core.Sequences.Base10Sequence(sequenceParameters);
                    break;
                case 2:
                    d = new LandeVio.Core.Sequences.Base16Sequence(sequenceParameters, false);
                    break;
                case 3:
                    d = new LandeVio.Core.Sequences.Base16Sequence(sequenceParameters, true);
                    break;
                case 4:
                    d = new LandeVio.Core.Sequences.Base36Sequence(sequenceParameters);
                    break;
            }
            // An unknown type, a sequence that did not initialise from start and stop or yields
            // no value (the printed text would have none to show), or a skip of zero or less
            // shows a message and keeps the previous Fill and Replace.
            if (d == null || d.IsInitialized == false || parameters.Skip <= 0 || !d.Generate().Any())
            {
                var message = Strings.General.TableFillSequenceInvalidParameters;
                var result = MessageBox.Show(message);
                return;
            }
            // Generate is called again here after the emptiness check above, and this second
            // result is what Fill holds.
            Fill = d.Generate();
            Replace = Strings.General.ReplaceWithSequence;
        }
    }
}
