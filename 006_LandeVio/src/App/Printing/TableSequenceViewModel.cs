using System;
using System.Windows.Input;
using Common.Logging;

using LandeVio.Core.Sequences;

using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.UI.Events;
namespace App.Printing
{
    /// <summary>
    /// View model for the table sequence dialog. It keeps the typed start and stop texts, their
    /// numeric values in the chosen base, and publishes a fill request.
    /// </summary>
    internal sealed class TableSequenceViewModel : DialogViewModelBase<TableSequenceView>
    {
        private static readonly ILog log = LogManager.GetCurrentClassLogger();
        private readonly IUnityContainer container;

        private SequenceParameters parameters;
        private SequenceBase sequence;

        private string startDisplay;
        private string stopDisplay;
        int fillType;


        private ICommand fillCommand;
        private ICommand closeCommand;
        private ICommand helpCommand;

        public TableSequenceViewModel(IUnityContainer container)
            : base(new TableSequenceView())
        {
            if(container == null)
            {
                throw new ArgumentNullException("container");
            }

            this.container = container;

            // Fill type 1 is decimal, matching the Base10Sequence built below.
            fillType = 1;
            StartValue = 1;
            StopValue = 1;
            startDisplay = StartValue.ToString();
            stopDisplay = StopValue.ToString();

            // Initial parameters mirror the defaults set at the end of the constructor so that
            // sequence is never null before the first edit.
            parameters = new SequenceParameters()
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
            sequence = new Base10Sequence(parameters);

            FillCommand = new RelayCommand(
                arg => DoFill(),
                arg => true);

            CloseCommand = new RelayCommand(
                arg => Close(),
                arg => true);

            HelpCommand = new RelayCommand(arg => DoHelp(), arg => true);

            // set default values
            Increment = 1;
            Repeat = 1;
            Sets = 1;
            Skip = 1;
        }

        public override string Title
        {
            get { return LandeVio.UI.Core.Resources.Strings.General.TableSequenceTitle; }
        }

        #region properties

        /// <summary>
        /// Null arguments fall back to the current display texts, so callers pass only the end that
        /// changed. Every call replaces both parameters and sequence.
        /// </summary>
        void UpdateSequence(string start = null, string stop = null)
        {
            start = start ?? StartDisplay;
            stop = stop ?? StopDisplay;

            // Prefix and suffix are always empty here; the user's Prefix and Suffix are sent only
            // with the fill request.
            parameters = new SequenceParameters()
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

            // An unknown fill type matches no case, so the previous sequence object is kept even
            // though parameters were replaced.
            switch (fillType)
            {
                case 0: // Octal
                    sequence = new Base08Sequence(parameters);  break;
                case 1: // Decimal
                    sequence = new Base10Sequence(parameters);  break;
                case 2: // Hex
                    // The flag separates short hex from full hex; both share Base16Sequence.
                    sequence = new Base16Sequence(parameters, false); break;
                case 3: // Short Hex
                    sequence = new Base16Sequence(parameters, true); break;
                case 4: // Base 36
                    sequence = new Base36Sequence(parameters); break;
            }
        }

        public ICommand FillCommand
        {
            get
            {
                return fillCommand;
            }
            private set
            {
                fillCommand = value;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return closeCommand;
            }
            private set
            {
                closeCommand = value;
            }
        }

        public ICommand HelpCommand
        {
            get
            {
                return helpCommand;
            }
             private set
            {
                helpCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        /// <value>The prefix.</value>
        public string Prefix { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        /// <value>The suffix.</value>
        public string Suffix { get; set; }

        /// <summary>
        /// Gets the start value.
        /// </summary>
        /// <value>The start value.</value>
        public int StartValue { get; private set; }

        /// <summary>
        /// Gets the stop value.
        /// </summary>
        /// <value>The stop value.</value>
        public int StopValue { get; private set; }

        /// <summary>
        /// Gets or sets the increment.
        /// </summary>
        /// <value>The increment.</value>
        public int Increment { get; set; }

        /// <summary>
        /// Gets or sets the repeat.
        /// </summary>
        /// <value>The repeat.</value>
        public int Repeat { get; set; }

        /// <summary>
        /// Gets or sets the sets.
        /// </summary>
        /// <value>The sets.</value>
        public int Sets { get; set; }

        /// <summary>
        /// Gets or sets the skip.
        /// </summary>
        /// <value>The skip.</value>
        public int Skip { get; set; }

        public bool IsInsertRows { get; set; }
        public bool IsLocateNextCell { get; set; }
        public bool IsFillLeadingZeros { get; set; }
        public bool IsReverseOrder { get; set; }

        public string StartDisplay
        {
            get
            {
                return startDisplay;
            }
            set
            {
                try {
                    // Rebuilds the sequence with the new start and the current stop display, so
                    // NormalizeValue below parses the text in the base currently selected. If
                    // parsing throws, the old text and number are kept and the view is told to
                    // show the old text again.
                    UpdateSequence(value);
                    StartValue = sequence.NormalizeValue ( value);
                     startDisplay = value;
                    OnPropertyChanged("StartDisplay");
                    OnPropertyChanged("StartValue");
                }
                catch (Exception ex) {
                    log.Error(ex);
                    UpdateSequence();
                    OnPropertyChanged("StartDisplay");
                }

                
            }
        }

        public string StopDisplay
        {
            get
            {
                return stopDisplay;
            }
            set
            {
                try{  
         
                    // Passing null as start keeps the current StartDisplay, so only the stop end
                    // of the sequence changes.
                    UpdateSequence(null, value);
                    // An exception here is logged, and the old stop text and value are kept and
                    // shown again in the view.
                    StopValue = sequence.NormalizeValue(value);
                    stopDisplay = value;
                    OnPropertyChanged("StopDisplay");
                    OnPropertyChanged("StopValue");

                }
                catch (Exception ex){
                    log.Error(ex);
                    UpdateSequence();
                    OnPropertyChanged("StopDisplay");
                }
            
            }
        }

        /// <summary>
        /// Gets or sets the type of the fill.
        /// </summary>
        /// <value>The type of the fill.</value>
        public int FillType
        {
            get
            {
                return fillType;
            }

            set
            {
                fillType = value;
                // Switching base leaves the display strings as typed, so the sequence is rebuilt
                // from the old text read in the new base, and the numeric values are read from that
                // text; text not valid in the new base resets its value and its text to 1.
                UpdateSequence(null, null);
                StartValue = NormalizeOrOne(ref startDisplay);
                StopValue = NormalizeOrOne(ref stopDisplay);
                OnPropertyChanged("FillType");
                OnPropertyChanged("StartDisplay");
                OnPropertyChanged("StopDisplay");
                OnPropertyChanged("StartValue");
                OnPropertyChanged("StopValue");
                
            }
        }
#endregion

        private int NormalizeOrOne(ref string text)
        {
            try
            {
                return sequence.NormalizeValue(text);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                text = sequence.ConvertValue(1);
                return 1;
            }
        }

#region Help
private static void DoHelp(){

}
#endregion
        #region operations
        void DoFill()
        {
            // The fill request carries the display strings, not the normalized numbers, so
            // receivers get the text as shown in the selected base.
            FillSequenceParameters e = new FillSequenceParameters(
                Prefix, Suffix,FillType,
                StartDisplay,StopDisplay,
                Increment, Repeat, Sets, Skip,
                IsInsertRows, IsLocateNextCell,
                IsReverseOrder,IsFillLeadingZeros);
            
            // The event aggregator is resolved on every fill; the dialog does not wait for
            // subscribers or get results back from them.
            container.Resolve<IEventAggregator>().GetEvent <FillSequenceEvent>().Publish(e);

        }

        /// <summary>
        /// Fire when user spin the values of the start value upper or lower control
        /// in the sequence user form.
        /// </summary>
        /// <param name="Direction">The spin direction.</param>
        public void SpinStartValue(Microsoft.Windows.Controls.SpinDirection Direction)
        {
            switch (Direction)
            {
                case Microsoft.Windows.Controls.SpinDirection.Increase:
                    StartValue = StartValue + 1;
                    break;

                case Microsoft.Windows.Controls.SpinDirection.Decrease:
                    StartValue = StartValue - 1;
                    break;
            }

            // Spinning below zero is clamped, so the start never goes negative from the spin
            // buttons. Spinning does not check the stop value.
            if (StartValue < 0)
                StartValue = 0;

            // Writes the backing field instead of StartDisplay, so UpdateSequence is not run. The
            // display is the value written in the selected base, e.g. in hex 15 shows as "F".
            startDisplay = sequence.ConvertValue(StartValue);
            OnPropertyChanged("StartDisplay");
            OnPropertyChanged("StartValue");
        }

        /// <summary>
        /// Fire when user spin the values of the stop value upper or lower control
        /// in the sequence user form.
        /// </summary>
        /// <param name="Direction">The spin direction.</param>
        public void SpinStopValue(Microsoft.Windows.Controls.SpinDirection Direction)
        {
            switch (Direction)
            {
                case Microsoft.Windows.Controls.SpinDirection.Increase:
                    StopValue = StopValue + 1;
                    break;

                case Microsoft.Windows.Controls.SpinDirection.Decrease:
                    StopValue = StopValue - 1;
                    break;
            }

            if (StopValue < 0)
                StopValue = 0;

            // As with the start spin, the stop display is written in the selected base without
            // rebuilding the sequence.
            stopDisplay = sequence.ConvertValue(StopValue);
            OnPropertyChanged("StopDisplay");
            OnPropertyChanged("StopValue");
        }

        /// <summary>
        /// Fire when user set the quick fill pattern
        /// </summary>
        /// <param name="p">The parameters of the quick fill.</param>
        public void LoadFromParameters(FillSequenceParameters p)
        {
            // FillType goes first because its setter rebuilds the sequence, and the start and stop
            // texts that follow must be normalized in the new base.
            FillType = p.Type;
            Prefix = p.Prefix;
            Suffix = p.Suffix;
            // Stop is loaded after start, so the start update rebuilds the sequence with the old
            // stop display.
            StartDisplay = p.Start;
            StopDisplay = p.Stop;
            IsFillLeadingZeros = p.IsLeadingZeros;
            IsReverseOrder = p.IsReverseOrder;
 
        }

        #endregion
    }
}
