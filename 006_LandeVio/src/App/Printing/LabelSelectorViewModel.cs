/*
 * Drives a dialog for choosing, creating, editing, deleting and test-printing labels, with the
 * labels filtered by collection name. The constructor reads the stored collection, family and
 * label name from the application services. It then loads that collection's labels and their
 * families, and picks the current label from the container registration named "CurrentLabel" or
 * the default label. New and Edit register a label under "AddOnLabel" and open a label manager
 * dialog; an accepted result is saved and becomes current. Close writes the choice back to the
 * container and the application services, while Cancel writes nothing.
 */
namespace App.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using LandeVio.Core;
    using LandeVio.Data;
    using LandeVio.Data.Model;
    using LandeVio.UI;
    using LandeVio.UI.Core;
    using LandeVio.UI.Core.Resources;
    using LandeVio.UI.Dialogs;
    using LandeVio.UI.Extensions;
    using Microsoft.Practices.Unity;

    using LandeVio.UI.Dialogs.Views;

    internal sealed class LabelSelectorViewModel : DialogViewModelBase2<LabelSelectorView>
    {
        private readonly IUnityContainer _unityContainer;
        private readonly LabelRepository _labelRepository;
        private readonly IApplicationServices _appService;
        /// <summary>
        /// Holds only the labels of _selectedCollection and is replaced as a whole by
        /// PopulateLabels; DeleteLabel and ShowLabelEditor persist changes through it.
        /// </summary>
        private EfObservableCollection<Label> _labels;
        private ObservableCollection<string> _families;
        private readonly RelayCommand _closeCommand;
        private readonly RelayCommand _cancelCommand;
        private readonly RelayCommand _newLabelCommand;
        private readonly RelayCommand _editLabelCommand;
        private readonly RelayCommand _deleteLabelCommand;
        private readonly RelayCommand _testPrintCommand;
        /// <summary>
        /// These three start from the application services and are written back to them only by
        /// UpdateToolSettings.
        /// </summary>
        private string _selectedCollection;
        private string _selectedFamily;
        private string _selectedLabelName;
        private Unit _uom;

        /// <summary>
        /// Filter value bound through Family; it can differ from _selectedFamily, because an empty
        /// value shows AllFamilies without touching _selectedFamily.
        /// </summary>
        private string _family;
        private Label _label;

        public LabelSelectorViewModel(IUnityContainer unityContainer) : base(new LabelSelectorView())
        {
            if (unityContainer == null) throw new ArgumentNullException("unityContainer");
            _unityContainer = unityContainer;
            _appService = _unityContainer.Resolve<IApplicationServices>();
            _selectedCollection = _appService.GetLabelCollection();
            _selectedFamily = _appService.GetDefaultFamily();
            _selectedLabelName = _appService.GetDefaultLabelName();
            _labelRepository = _unityContainer.Resolve<LabelRepository>();

            // Labels must be filled before PopulateFamiles, which reads its families from Labels,
            // and before the lookup below that matches CurrentLabel by Id.
            PopulateLabels();
            PopulateFamiles();

            var currLable = _unityContainer.Resolve<Label>("CurrentLabel");

            // A registered label with an empty or null name counts as no selection, so the
            // application default is used instead.
            CurrentLabel = string.IsNullOrEmpty(currLable.Name) ? _appService.GetDefaultLabel() : currLable;
            // The listed label with the same Id is the current one, so Delete finds it.
            CurrentLabel = Labels.FirstOrDefault(l => l.Id == CurrentLabel.Id) ?? CurrentLabel;
            // Set after CurrentLabel so the filter starts on that label's family; an empty family
            // falls back to AllFamilies.
            Family = CurrentLabel.Family;

            // Close, Edit and Delete are enabled only while CanClose finds a stored label with the
            // current name and family.
            _closeCommand = new RelayCommand(o => WindowClose(true), o => CanClose());
            _cancelCommand = new RelayCommand(o => WindowClose(false), o => true);
            _newLabelCommand = new RelayCommand(delegate
            {
                // A new label carries only the collection name; it is registered as "AddOnLabel"
                // before the editor opens.
                var label = new Label
                                {
                                    CollectionName = _selectedCollection
                                };

                _unityContainer.RegisterInstance("AddOnLabel", label);

                ShowLabelEditor();
            }, o => true);

            _editLabelCommand = new RelayCommand(delegate
                                                     {
                                                         // The clone is registered rather than CurrentLabel
                                                         // itself, and ShowLabelEditor writes back only an
                                                         // accepted dialog result.
                                                         _unityContainer.RegisterInstance("AddOnLabel", CurrentLabel.Clone());
                                                         ShowLabelEditor();
                                                     }, o => CanClose());

            _deleteLabelCommand = new RelayCommand(DeleteLabel, o => CanClose());
            _testPrintCommand = new RelayCommand(delegate
                                                     {
                                                          // The current label is turned into a template and
                                                          // printed on the PrinterDevice resolved from the
                                                          // container; the finally block disposes the print
                                                          // job even when printing throws.
                                                          var template = CurrentLabel.ModelToLabelTemplate();
                                                          var printJob = new LabelPrintJob(template);

                                                          try
                                                          {
                                                              printJob.PrintTest(_unityContainer.Resolve<PrinterDevice>());
                                                          }
                                                          finally
                                                          {
                                                              printJob.Dispose();
                                                          }
                                                     }, o => (CurrentLabel != null));
            _uom = _appService.Units;
        }

        public EfObservableCollection<Label> Labels
        {
            get { return _labels; }
            set
            {
                _labels = value;
                OnPropertyChanged("Labels");
            }
        }

        public Label CurrentLabel
        {
            get { return _label; }
            set
            {
                _label = value;

                OnPropertyChanged("CurrentLabel");
            }
        }

        /// <summary>
        /// Label print unit of measure
        /// </summary>
        public Unit UnitOfMeasure 
        {
            get
            {
                return _uom;
            }
            set
            {
                _uom = value;
                OnPropertyChanged("UnitOfMeasure");
            }
        }

        public string CollectionName
        {
            get
            {
                return _selectedCollection;
            }
            set
            {
                _selectedCollection = value;
                // Switching collection reloads the labels and then the families, in that order;
                // CurrentLabel and Family are left as they were.
                PopulateLabels();
                PopulateFamiles();
                OnPropertyChanged("CollectionName");
            }
        }

        /// <summary>
        /// Selected families for filtering labels
        /// </summary>
        public string Family
        {
            get { return _family; }
            set
            {
                // Null or empty shows the AllFamilies entry and keeps _selectedFamily; an
                // unchanged value returns without notifying.
                if (string.IsNullOrEmpty(value))
                {
                    _family = Strings.General.AllFamilies;
                    OnPropertyChanged("Family");
                    return;
                }

                if (value.Equals(_family)) return;

                _family = value;
                _selectedFamily = value;
                OnPropertyChanged("Family");
            }
        }

        /// <summary>
        /// Gets all possible collection names
        /// </summary>
        public ObservableCollection<string> AvailableCollections
        {
            get
            {
                // Runs a repository query on every get and builds a new list each time; duplicate
                // names collapse, so "A", "A", "B" yields "A", "B".
                var source = _labelRepository.GetAll().Select(l => l.CollectionName).Distinct();
                var list = new ObservableCollection<string>(source);

                return list;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }
        }

        public ICommand CancelCommand 
        {
            get
            {
                return _cancelCommand;
            }
        }

        public ICommand NewLabelCommand
        {
            get
            {
                return _newLabelCommand;
            }
        }


        public ICommand EditLabelCommand
        {
            get
            {
                return _editLabelCommand;
            }
        }

        public ICommand DeleteLabelCommand
        {
            get
            {
                return _deleteLabelCommand;
            }
        }

        /// <summary>
        /// Used for printing a test label.
        /// </summary>
        public ICommand TestPrintCommand
        {
            get
            {
                return _testPrintCommand;
            }
        }

        public ObservableCollection<string> Families 
        {
            get
            {
                return _families;
            }
            set
            {
                _families = value;
                OnPropertyChanged("Families");
            }
        }

        /// <summary>
        /// True when at least one stored label matches both the name and the family of the current
        /// label (_label is the same object as CurrentLabel). Any exception, such as CurrentLabel
        /// being null, yields false, which disables the commands that use this check.
        /// </summary>
        private bool CanClose() 
        {
            try 
            {
                return
                    _labelRepository.Find(
                        l => l.Name == CurrentLabel.Name && l.Family == _label.Family).Any();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation first; anything other than OK leaves everything unchanged.
        /// </summary>
        private void DeleteLabel(object o)
        {
            var result = MessageBox.Show(
                string.Format(Strings.General.LabelManagerConfirmDeleteLabel, CurrentLabel.Name, CurrentLabel.Family),
                Strings.General.ApplicationName, MessageBoxButton.OKCancel);

            if (result != MessageBoxResult.OK) return;

            try
            {
                // Remove needs the very instance held in _labels, which is why the constructor and
                // ShowLabelEditor point CurrentLabel at the listed label with the same Id.
                _labels.Remove(_label);
                _labels.PersistToDataStore();
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                // Runs whether or not the delete succeeded: a blank label for the current
                // collection becomes current and is registered under both names.
                var label = new Label { CollectionName = _selectedCollection };

                _unityContainer.RegisterInstance("CurrentLabel", label);
                _unityContainer.RegisterInstance("AddOnLabel", label);

                CurrentLabel = label;
            }

            // Families are rebuilt so that a family whose last label was removed drops out of the
            // list.
            PopulateFamiles();
        }

        private void WindowClose(bool save)
        {
            // Only an accepted close stores the selection; cancelling closes with false and writes
            // nothing.
            if (save)
            {
                UpdateToolSettings();    
            }

            CloseWithResult(save);
        }

        private void UpdateToolSettings()
        {
            // Registering the current label lets a later instance of this dialog resolve it as
            // "CurrentLabel" in its constructor.
            _unityContainer.RegisterInstance("CurrentLabel", CurrentLabel);

            _selectedFamily = CurrentLabel.Family;
            _selectedLabelName = CurrentLabel.Name;

            _appService.SetLabelCollection(_selectedCollection);
            _appService.SetDefaultFamily(_selectedFamily);
            _appService.SetDefaultLabelName(_selectedLabelName);
        }

        private void PopulateLabels()
        {
            // The repository is passed along with the query result so the collection can persist
            // its changes through PersistToDataStore.
            Labels = new EfObservableCollection<Label>(_labelRepository.Find(l => l.CollectionName.Equals(_selectedCollection)), _labelRepository);
        }

        private void PopulateFamiles()
        {
            // AllFamilies always comes first, then the distinct families in sorted order; labels
            // with families "B", "A", "B" give AllFamilies, "A", "B".
            var families = new List<string> { Strings.General.AllFamilies };
            families.AddRange(Labels.Select(label => label.Family).Distinct().OrderBy(fn => fn));

            Families = new ObservableCollection<string>(families);
        }

        private void ShowLabelEditor()
        {
            var modalDialogService = _unityContainer.Resolve<IModalDialogService>();
            // The label manager is resolved from the container and disposed by the using block;
            // the callback runs with the dialog result.
            using (var dialog = _unityContainer.Resolve<LabelManagerViewModel>())
                modalDialogService.ShowDialog(dialog, r =>
                {
                    var isSuccess = r.DialogResult;

                    // DialogResult is nullable, so only an explicit true saves the result.
                    if (isSuccess != null && isSuccess.Value)
                    {
                        CurrentLabel = r.CurrentLabel;

                        //  Items need to be added if it's new, so it populates.
                        if (CurrentLabel.Id != 0) _labelRepository.AttachUpdated(CurrentLabel);
                        else Labels.Add(CurrentLabel);

                        Labels.PersistToDataStore();
                        // An edited copy has updated the listed label, which stays the current one,
                        // so Delete finds it.
                        CurrentLabel = Labels.FirstOrDefault(l => l.Id == CurrentLabel.Id) ?? CurrentLabel;
                        // The settings are stored right away, without waiting for Close, and the
                        // family list is rebuilt to include any new family.
                        UpdateToolSettings();
                        PopulateFamiles();

                        // The filter follows the saved label's family; if the family is unchanged,
                        // the setter returns without notifying.
                        Family = r.CurrentLabel.Family;
                    }

                    // The result is disposed whether or not it was accepted.
                    r.Dispose();
                });
        }
    }
}
