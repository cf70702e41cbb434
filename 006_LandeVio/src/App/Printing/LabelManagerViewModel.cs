/*
 * Drives a dialog that edits one label definition, which it resolves from the Unity container, and
 * exposes that label's values and derived option lists for binding. The constructor resolves the
 * repository, the label and the unit of measure, fills in defaults when the label has no name, and
 * subscribes to the label's change notifications. OnCurrentLabelPropertyChanged turns each label
 * change into notifications for the view-model properties that depend on it, and recomputes the
 * bottom and right margins. Finishing asks for confirmation when the label already has a nonzero
 * Id, and ReleaseResources detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.Data;
using LandeVio.Data.Model;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Extensions;

namespace App.Printing
{
    internal sealed class LabelManagerViewModel : DialogViewModelBase2<LabelManagerView>
    {
        #region fields

        /// <summary>
        /// Kept after construction so TestPrintAction can resolve the PrinterDevice when it runs.
        /// </summary>
        private readonly Microsoft.Practices.Unity.IUnityContainer _container;
        /// <summary>
        /// Queried again on every read of Families.
        /// </summary>
        private readonly LabelRepository _labelRepository;
        private readonly RelayCommand _closeCommand;
        private readonly RelayCommand _cancelCommand;

        #endregion
        #region properties

        private Label _currentLabel;
        /// <summary>
        /// The setter only raises a notification; the change subscription is attached in the
        /// constructor, and ReleaseResources detaches it from whichever label is current at that
        /// time.
        /// </summary>
        public Label CurrentLabel
        {
            get { return _currentLabel; }
            set
            {
                _currentLabel = value;
                OnPropertyChanged("CurrentLabel");
            }
        }

        /// <summary>
        /// CurrentLabel is not null-checked here; this is re-raised whenever the label's Name or
        /// Family changes.
        /// </summary>
        public bool CanFinish
        {
            get { return !String.IsNullOrEmpty(CurrentLabel.Name) && !String.IsNullOrEmpty(CurrentLabel.Family); }
        }

        /// <summary>
        /// Spin step for the current unit: Cm gives 0.01, Mm gives 0.1, and every other unit gives
        /// 1.
        /// </summary>
        public double IncDecStep
        {
            get
            {
                switch (UnitOfMeasure)
                {
                    case Unit.Cm:
                        return 0.01;
                    case Unit.Mm:
                        return 0.1;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// MinSpeed, MaxSpeed and SpeedIncDec are fixed at 30, 300 and 10, whatever the unit.
        /// </summary>
        public double MinSpeed
        {
            get { return 30; }
        }

        public double MaxSpeed
        {
            get { return 300; }
        }

        public double SpeedIncDec
        {
            get { return 10; }
        }

        private Unit _unitOfMeasure;
        /// <summary>
        /// The setter also raises notifications for the step and speed properties so bound spinners
        /// pick up the new unit.
        /// </summary>
        public Unit UnitOfMeasure
        {
            get { return _unitOfMeasure; }
            set
            {
                _unitOfMeasure = value;
                OnPropertyChanged("UnitOfMeasure");
                OnPropertyChanged("IncDecStep");
                OnPropertyChanged("MinSpeed");
                OnPropertyChanged("MaxSpeed");
                OnPropertyChanged("SpeedIncDec");
            }
        }

        /// <summary>
        /// Builds a new collection of eleven fixed entries on every read; the last entry is the
        /// generic text-only choice.
        /// </summary>
        public ObservableCollection<string> AvailablePrinters
        {
            get
            {
                var printers = new List<string>();
                printers.Add("Tsc Tdp-225");
                printers.Add("Tsc Ttp-225");
                printers.Add("Tsc Tdp-243/4");
                printers.Add("Tsc Tdp-247/8");
                printers.Add("Tsc Ttp-243/4");
                printers.Add("Tsc Ttp-247/8");
                printers.Add("Ttp Tdp-323/4");
                printers.Add("Ttp Tdp-344/5");
                printers.Add("Ttp Ttp-323/4");
                printers.Add("Ttp Ttp-344/5");
                printers.Add("Generic / Text Only");
                return new ObservableCollection<string>(printers);
            }
        }


        /// <summary>
        /// Reads every label from the repository on each access, sorts by family and removes
        /// duplicate family names.
        /// </summary>
        public ObservableCollection<string> Families
        {
            get
            {
                var families = new List<string>();

                families.AddRange(_labelRepository.GetAll()
                    .OrderBy(ob => ob.Family)
                    .Select(item => item.Family)
                    .Distinct());

                return new ObservableCollection<string>(families);
            }
        }

        /// <summary>
        /// Lists the divisors of Columns that are smaller than Columns itself, so 6 columns give 1,
        /// 2 and 3; a value of 1 or less gives an empty list.
        /// </summary>
        public ObservableCollection<double> ColumnGroupOptions
        {
            get
            {
                var options = new List<double>();
                for (var i = 1; i < _currentLabel.Columns; i++)
                {
                    if (_currentLabel.Columns % i == 0)
                    {
                        options.Add(i);
                    }
                }
                return new ObservableCollection<double>(options);
            }
        }

        /// <summary>
        /// Same rule for Rows: 4 rows give 1 and 2.
        /// </summary>
        public ObservableCollection<double> RowGroupOptions
        {
            get
            {
                var options = new List<double>();
                for (var i = 1; i < _currentLabel.Rows; i++)
                {
                    if (_currentLabel.Rows % i == 0)
                    {
                        options.Add(i);
                    }
                }
                return new ObservableCollection<double>(options);
            }
        }

        /// <summary>
        /// Re-raised when TytonTT changes. A label whose TytonTT equals the fixed text below is
        /// offered only the user-defined and printer-selected sizes; any other label gets every
        /// display name of LabelPaperSizes.
        /// </summary>
        public ObservableCollection<string> FilteredSheetSizes
        {
            get
            {
                // The empty check runs first so Equals is never called on a null TytonTT.
                if (String.IsNullOrEmpty(CurrentLabel.TytonTT) || !CurrentLabel.TytonTT.Equals("Μέγεθος εργονομικής καταχώρισης χρήστη"))
                {
                    var paperSizes = new EnumDictionaryConverter(typeof (LabelPaperSizes)) {DictionaryName = "EnumDictionaryLabelPaperSizes"};
                    return new ObservableCollection<string>(paperSizes.DisplayNames);
                }
                else
                {
                    var paperSizes = new List<string>
                    {
                        LandeVio.UI.Core.Resources.Strings.General.EnumDictionary_LabelPaperSizesUserDefined,
                        LandeVio.UI.Core.Resources.Strings.General.EnumDictionary_LabelPaperSizesPrinterSelected
                    };
                    return new ObservableCollection<string>(paperSizes);
                }
                                                
            }
        }

        /// <summary>
        /// The setter stores the value divided by 100, so entering 500 stores 5. The getter reads
        /// through GetPaperWidth rather than the stored field.
        /// </summary>
        public double PaperWidth
        {
            get { return CurrentLabel.GetPaperWidth(); }
            set
            {
                CurrentLabel.PaperWidth = value/100;
                this.OnPropertyChanged("PaperWidth");
            }
        }

        /// <summary>
        /// Same scaling as PaperWidth: entering 250 stores 2.5.
        /// </summary>
        public double PaperLength
        {
            get { return CurrentLabel.GetPaperLength(); }
            set
            {
                CurrentLabel.PaperLength = value/100;
                this.OnPropertyChanged("PaperLength");
            }
        }

        public bool EnablePageSizeEditing
        {
            // Case-sensitive match against exactly these two paper-size strings; any other value,
            // including null, disables editing.
            get { return (_currentLabel.PaperSize == "User defined" || _currentLabel.PaperSize == "By Label"); }
        }

        public bool EnableGapSettings
        {
            get
            {
                if (_currentLabel == null)
                    return false;
                // A null TTMedia disables the gap settings; any value other than "Continuous"
                // enables them.
                return _currentLabel.TTMedia == null ? false : !_currentLabel.TTMedia.Equals("Continuous");
            }
        }

        public bool IsLabelShapeRectangle
        {
            get
            {
                // A null or empty Shape is treated as a rectangle.
                return string.IsNullOrEmpty(CurrentLabel.Shape);
            }
        }

        #endregion
        #region commands

        public ICommand CloseCommand
        {
            get { return _closeCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        private ICommand _testPrintCommand;
        public ICommand TestPrintCommand
        {
            get { return _testPrintCommand; }
            private set { _testPrintCommand = value; }
        }

        #endregion
        #region constructors

        public LabelManagerViewModel(Microsoft.Practices.Unity.IUnityContainer container) : base(new LabelManagerView())
        {
            // Rejects a null container before anything is resolved from it.
            if (container == null) throw new ArgumentNullException("container");
            _container = container;

            _labelRepository = container.Resolve<LabelRepository>();

            _closeCommand = new RelayCommand(param => this.CloseAction(true), param => true);
            _cancelCommand = new RelayCommand(param => this.CloseAction(false), param => true);
            TestPrintCommand = new RelayCommand(param => this.TestPrintAction());

            // The named registration is edited in place, so changes apply directly to the instance
            // the container hands out.
            var label = container.Resolve<Label>("AddOnLabel");

            // An empty name is taken to mean a new label, which gets its default values.
            if (String.IsNullOrEmpty(label.Name))
            {
                label.SetDefaultValues();
            }

            CurrentLabel = label;
            // Subscribed after the assignment so the handler is attached to the label that is
            // actually bound.
            CurrentLabel.PropertyChanged += this.OnCurrentLabelPropertyChanged;

            // Assigned through the property so the unit-dependent notifications fire.
            this.UnitOfMeasure = container.Resolve<IApplicationServices>().Units;
        }
        #endregion
        #region methods

        private void OnCurrentLabelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Columns")
            {
                OnPropertyChanged("ColumnGroupOptions");
            }
            if (e.PropertyName == "Rows")
            {
                OnPropertyChanged("RowGroupOptions");
            }
            if (e.PropertyName == "PaperSize")
            {
                OnPropertyChanged("PaperWidth");
                OnPropertyChanged("PaperLength");
                OnPropertyChanged("EnablePageSizeEditing");
            }
            if (e.PropertyName == "Shape")
            {
                OnPropertyChanged("IsLabelShapeRectangle");
            }
            if (e.PropertyName == "TytonTT")
            {
                OnPropertyChanged("FilteredSheetSizes");
            }
            if (e.PropertyName == "TTMedia")
            {
                OnPropertyChanged("EnableGapSettings");
            }
            // Any change to the sheet geometry recomputes the bottom and right margins.
            // MarginBottom and MarginRight are not in this list, so writing them here does not
            // re-enter this branch.
            if (e.PropertyName == "Width" || e.PropertyName == "Height" || e.PropertyName == "Rows" || e.PropertyName == "Columns" || e.PropertyName == "ColumnGap" || e.PropertyName == "RowGap" || e.PropertyName == "MarginLeft" || e.PropertyName == "MarginTop" || e.PropertyName == "PaperSize" || e.PropertyName == "PaperWidth" || e.PropertyName == "PaperLength")
            {
                CurrentLabel.MarginBottom = CurrentLabel.CalcBottomMargin();
                CurrentLabel.MarginRight = CurrentLabel.CalcRightMargin();
            }
            if (e.PropertyName == "Name" || e.PropertyName == "Family")
            {
                OnPropertyChanged("CanFinish");
            }

        }

        private void TestPrintAction()
        {
            // Builds a print job from a template of the current, possibly unsaved, label values.
            var label = CurrentLabel.ModelToLabelTemplate();
            var vm = new LabelPrintJob(label);

            // The finally block disposes the job even when PrintTest throws, and the exception
            // still propagates to the caller.
            try
            {
                vm.PrintTest(_container.Resolve<PrinterDevice>());
            }
            finally
            {
                vm.Dispose();
            }
        }

        private void CloseAction(bool finish)
        {
            if (finish)
            {
                // A nonzero Id marks an existing label, so finishing asks before overwriting it.
                // Choosing Cancel returns and leaves the dialog open, while a new label closes
                // without a prompt.
                if (CurrentLabel.Id != 0)
                {
                    var result = MessageBox.Show(LandeVio.UI.Core.Resources.Strings.General.LabelManagerConfirmOverwriteLabel, LandeVio.UI.Core.Resources.Strings.General.ApplicationName, MessageBoxButton.OKCancel);
                    if (result != MessageBoxResult.OK)
                        return;
                }                
            }

            // Reached on cancel without any prompt, and on finish once it is confirmed or not
            // needed.
            base.CloseWithResult(finish);
        }


        protected override void ReleaseResources()
        {
            // Detaches the handler before the base cleanup so the label holds no reference back to
            // this view model.
            if (CurrentLabel != null)
            {
                CurrentLabel.PropertyChanged -= this.OnCurrentLabelPropertyChanged;
            }

            base.ReleaseResources();
        }

        #endregion
    }
}
