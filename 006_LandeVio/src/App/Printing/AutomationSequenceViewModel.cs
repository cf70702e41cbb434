/*
 * Backs a dialog that collects the settings for a number sequence: base, start and stop,
 * increment, repeat, sets, skip, prefix, suffix and two flags. Start and stop are held twice, once
 * as the text typed in the selected base and once as the integer parsed from it. A SequenceBase
 * object keeps the two in step, and UpdateSequence rebuilds it whenever the base or either text
 * changes. Spin buttons change the integer and write the text back through that object. The fill
 * command packs the text and settings into Parmeters and closes with a true result for the caller
 * to read, and LoadParameters fills the dialog from such a set.
 */
using Common.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Windows.Controls;
using System;
using System.Windows.Input;

using LandeVio.Core.Sequences;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    internal sealed class AutomationSequenceViewModel : DialogViewModelBase2<AutomationVariableSequenceView>
    {
        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        private SequenceParameters sequenceParameters;
        /// <summary>
        /// Parser and formatter for the selected base. Every text-to-number step (NormalizeValue)
        /// and number-to-text step (ConvertValue) in this class goes through it, so it must be
        /// rebuilt after the base or text changes.
        /// </summary>
        private SequenceBase sequence;

        public override string Title
        {
            get { return Strings.General.TableSequenceTitle; }
        }

        /// <summary>
        /// Builds a sequence from the current settings, with a null argument falling back to the
        /// stored display text, so a setter can try new text for one end while keeping the other.
        /// Prefix and suffix stay empty because within this class the sequence only parses and
        /// formats start and stop.
        /// </summary>
        private void UpdateSequence(string start = null, string stop = null)
        {
            start = start ?? StartDisplay;
            stop = stop ?? StopDisplay;

            var sequenceParameters = new SequenceParameters()
            {
                Increment = Increment,
                IsFillLeadingZeros = IsFillLeadingZeros,
                IsReverseOrder = IsReverseOrder,
                Prefix = string.Empty,
                Suffix = string.Empty,
                Repeat = Repeat,
                Sets = Sets,
                Start = start,
                Stop = stop,
            };

            this.sequenceParameters = sequenceParameters;

            // fillType picks the class: 0 Base08Sequence, 1 Base10Sequence, 2 and 3 Base16Sequence
            // with the flag false or true, 4 Base36Sequence; any other value leaves the previous
            // sequence in place.
            switch (fillType)
            {
                case 0:
                    sequence = new LandeVio.Core.Sequences.Base08Sequence(sequenceParameters);
                    break;
                case 1:
                    sequence = new LandeVio.Core.Sequences.Base10Sequence(sequenceParameters);
                    break;
                case 2:
                    sequence = new LandeVio.Core.Sequences.Base16Sequence(sequenceParameters, false);
                    break;
                case 3:
                    sequence = new Base16Sequence(sequenceParameters, true);
                    break;
                case 4:
                    sequence = new Base36Sequence(sequenceParameters);
                    break;
            }
        }
        
        private ICommand fillCommand;
        public ICommand FillCommand { get { return fillCommand; } private set { fillCommand = value; } }

        private ICommand closeCommand;
        public ICommand CloseCommand { get { return closeCommand; } private set { closeCommand = value; } }

        private readonly IUnityContainer container;

        /// <summary>
        /// Starts at fillType 1, matching the Base10Sequence built below, with start and stop both
        /// 1. The backing fields are written directly, so no setter parses text or raises
        /// notifications during construction; both commands are always enabled.
        /// </summary>
        public AutomationSequenceViewModel(IUnityContainer container)
            : base(new AutomationVariableSequenceView())
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            this.container = container;

            fillType = 1;

            StartValue = 1;
            StopValue = 1;
            startDisplay = StartValue.ToString();
            stopDisplay = StopValue.ToString();
            sequenceParameters = new SequenceParameters()
            {
                Increment = 1,
                IsFillLeadingZeros = false,
                IsReverseOrder = false,
                Prefix = string.Empty,
                Suffix = string.Empty,
                Repeat = 1,
                Sets = 1,
                Start = 1.ToString(),
                Stop = 1.ToString()
            };

            sequence = new LandeVio.Core.Sequences.Base10Sequence(sequenceParameters);

            FillCommand = new RelayCommand(_ => ApplyParameters(), _1 => true);
            CloseCommand = new RelayCommand(_ => Close(), _1 => true);

            Increment = 1;
            Repeat = 1;
            Sets = 1;
            // Skip has no slot in SequenceParameters; it only leaves through
            // FillSequenceParameters in ApplyParameters.
            Skip = 1;
        }

        private string prefix;
        public string Prefix { get { return prefix; } set { prefix = value; } }

        private string suffix;
        public string Suffix { get { return suffix; } set { suffix = value; } }

        private int startValue;
        public int StartValue { get { return startValue; } private set { startValue = value; } }

        private int stopValue;
        public int StopValue { get { return stopValue; } private set { stopValue = value; } }

        private int increment;
        public int Increment { get { return increment; } set { increment = value; } }

        private int repeat;
        public int Repeat { get { return repeat; } set { repeat = value; } }

        private int sets;
        public int Sets { get { return sets; } set { sets = value; } }

        private int skip;

        public int Skip { get { return skip; } set { skip = value; } }

        private bool isFillLeadingZeros;
        public bool IsFillLeadingZeros { get { return isFillLeadingZeros; } set { isFillLeadingZeros = value; } }

        private bool isReverseOrder;
        public bool IsReverseOrder { get { return isReverseOrder; } set { isReverseOrder = value; } }

        private string startDisplay;
        public string StartDisplay
        {
            get { return startDisplay; }
            // The display text is stored after parsing, so for text that NormalizeValue rejects
            // the old text and number are kept and the view is told to show the old text again.
            set
            {
                try
                {
                    // Rebuilds with the new start and the current stop text before parsing, so
                    // NormalizeValue reads the text in the selected base.
                    UpdateSequence(value);
                    StartValue = sequence.NormalizeValue(value);
                    startDisplay = value;

                    OnPropertyChanged("StartDisplay");
                    OnPropertyChanged("StartValue");
                }
                catch (Exception x)
                {
                    Log.Error(x);
                    // startDisplay still holds the old text here, so this rebuilds the sequence
                    // from it.
                    UpdateSequence();
                    OnPropertyChanged("StartDisplay");
                }
            }
        }

        private string stopDisplay;
        /// <summary>
        /// Mirrors StartDisplay for the stop end: new text is tried with the current start text,
        /// and rejected text leaves the old text, number and sequence in place.
        /// </summary>
        public string StopDisplay
        {
            get { return stopDisplay; }
            set
            {
                try
                {
                    UpdateSequence(null, value);
                    StopValue = sequence.NormalizeValue(value);
                    stopDisplay = value;

                    OnPropertyChanged("StopDisplay");
                    OnPropertyChanged("StopValue");
                }
                catch (Exception x)
                {
                    Log.Error(x);
                    UpdateSequence();
                    OnPropertyChanged("StopDisplay");
                }
            }
        }

        private int fillType;

        public int FillType
        {
            get { return fillType; }
            // Changing the base keeps the display strings, so UpdateSequence rebuilds with the old
            // text read in the new base and both numbers are read from that text; text not valid
            // in the new base resets its number and its text to 1.
            set
            {
                fillType = value;

                UpdateSequence();
                // The ref lets a failed parse replace the stored text.
                StartValue = NormalizeOrOne(ref startDisplay);
                StopValue = NormalizeOrOne(ref stopDisplay);

                OnPropertyChanged("FillType");

                OnPropertyChanged("StartDisplay");
                OnPropertyChanged("StartValue");

                OnPropertyChanged("StopDisplay");
                OnPropertyChanged("StopValue");
            }
        }

        /// <summary>
        /// Returns the number for text in the current base; if NormalizeValue throws, the error is
        /// logged and text becomes ConvertValue(1), so text and number agree again.
        /// </summary>
        private int NormalizeOrOne(ref string text)
        {
            try
            {
                return sequence.NormalizeValue(text);
            }
            catch (Exception x)
            {
                Log.Error(x);
                text = sequence.ConvertValue(1);
                return 1;
            }
        }

        /// <summary>
        /// Set only when the fill command runs; the caller reads it after a true dialog result.
        /// </summary>
        private FillSequenceParameters parameters;
        public FillSequenceParameters Parmeters { get { return parameters; } private set { parameters = value; } }

        private void ApplyParameters()
        {
            // Start and stop go out as typed text, not as parsed numbers, so they are meant to be
            // read in the base given by FillType.
            Parmeters = new FillSequenceParameters(Prefix, Suffix, FillType, StartDisplay, StopDisplay, Increment, Repeat, Sets, Skip, false, false, IsReverseOrder, IsFillLeadingZeros);
            CloseWithResult(true);
        }

        /// <summary>
        /// Spin buttons work on the integer value and write it back in the selected base, e.g. in
        /// hex 15 shows as "F".
        /// </summary>
        public void AdjustStartValue(SpinDirection direction)
        {
            switch (direction)
            {
                case SpinDirection.Increase:
                    StartValue++;
                    break;
                case SpinDirection.Decrease:
                    StartValue--;
                    break;
            }

            // Clamps at zero: at StartValue 0 a Decrease gives -1, which is set back to 0 and
            // shown as ConvertValue(0). Any other direction leaves the number and only rewrites
            // the text.
            if (StartValue < 0) { StartValue = 0; }

            // Writes the field directly to skip the StartDisplay setter and its parse; the value
            // is written in the selected base, as the setter reads it.
            startDisplay = sequence.ConvertValue(StartValue);

            OnPropertyChanged("StartDisplay");
            OnPropertyChanged("StartValue");
        }

        /// <summary>
        /// Same as AdjustStartValue for the stop end: step the integer, clamp below at 0, then
        /// format it in the current base.
        /// </summary>
        public void AdjustStopValue(SpinDirection direction)
        {
            switch (direction)
            {
                case SpinDirection.Increase:
                    StopValue++;
                    break;
                case SpinDirection.Decrease:
                    StopValue--;
                    break;
            }

            if (StopValue < 0) { StopValue = 0; }

            stopDisplay = sequence.ConvertValue(StopValue);

            OnPropertyChanged("StopDisplay");
            OnPropertyChanged("StopValue");
        }

        /// <summary>
        /// FillType is set first so the saved start and stop text are parsed in the saved base.
        /// Each display setter keeps its old value if the saved text is rejected, and while start
        /// is loaded the stop text it is built with is still the old one.
        /// </summary>
        public void LoadParameters(FillSequenceParameters parameters)
        {
            FillType = parameters.Type;

            Prefix = parameters.Prefix;
            Suffix = parameters.Suffix;

            Increment = parameters.Increment;
            Repeat = parameters.Repeat;
            Sets = parameters.Sets;
            Skip = parameters.Skip;

            StartDisplay = parameters.Start;
            StopDisplay = parameters.Stop;

            IsFillLeadingZeros = parameters.IsLeadingZeros;
            IsReverseOrder = parameters.IsReverseOrder;
        }
    }
}
