/*
 * Drives a dialog in which the user builds a label layout from a list of wizard elements. The
 * constructor resolves the selected label from the Unity container, falling back to the
 * application's default label, and wires commands for adding elements, undo, clearing, choosing a
 * layout and closing. Each add goes through AddElement, which snapshots the list onto an undo
 * stack before changing it, then recomputes the border flag and raises change notifications.
 * Elements and AllElements build a fresh filtered copy of the private list on every read.
 * Accepting the dialog re-registers the current label in the container before closing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using App.Printing;
using Microsoft.Practices.Unity;
using LandeVio.Core;
using LandeVio.Data.Model;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Dialogs.Views;
using System.Windows.Input;

namespace App.Printing
{
    internal sealed class LabelWizardViewModel : DialogViewModelBase2<LabelWizardView>
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IApplicationServices _applicationService;
        private Label _label;
        /// <summary>
        /// Created over the same list instance as _elements, and code after Undo reads _elements
        /// directly, so that list is cleared and mutated in place, never replaced.
        /// </summary>
        private readonly UndoRedoStack<IList<WizardElement>> _stack;
        /// <summary>
        /// Column index handed to the next new element; UpdateTableColumn recomputes it before
        /// every add.
        /// </summary>
        private int _tableColumn;
        private WizardLayout _layout;
        private readonly List<WizardElement> _elements;
        private double _canvasWidth;
        private bool _showBorder;
        private bool _shouldCreateNewTable;

        public LabelWizardViewModel(IUnityContainer unityContainer)
            : base(new LabelWizardView())
        {
            if (unityContainer == null)
                throw new ArgumentNullException("unityContainer");

            _unityContainer = unityContainer;
            _applicationService = _unityContainer.Resolve<IApplicationServices>();

            var label = _unityContainer.Resolve<Label>("SelectedLabel");
            // A registered label whose name is null or empty is replaced by the application's
            // default label.
            CurrentLabel = string.IsNullOrEmpty(label.Name) ? _applicationService.GetDefaultLabel() : label;

            // Re-registers so later resolves of "SelectedLabel" see the label chosen here,
            // including the default fallback.
            _unityContainer.RegisterInstance("SelectedLabel", CurrentLabel);

            LabelSelectorCommand = new RelayCommand(OnSelectLabel);
            CloseCommand = new RelayCommand(OnClose);
            CancelCommand = new RelayCommand(OnCancel);
            UndoCommand = new RelayCommand(OnUndo, CanExecuteUndo);

            AddConstantTextCommand = new RelayCommand(OnAddConstantText);
            AddTableTextCommand = new RelayCommand(OnAddTableText);
            AddDateTextCommand = new RelayCommand(OnAddDateText);
            AddIncrementalTextCommand = new RelayCommand(OnAddIncrementalText);
            AddFileImageCommand = new RelayCommand(OnAddFileImage);
            AddTableImageCommand = new RelayCommand(OnAddTableImage);
            AddBorderCommand = new RelayCommand(OnAddBorder);
            ClearAllCommand = new RelayCommand(OnClearAll);

            // Generic command: CanChangeLayout gates it per WizardLayout value.
            LayoutCommand = new RelayCommand<WizardLayout>(OnLayout, CanChangeLayout);


            // The list must exist before the undo stack, which is constructed over it on the next
            // line.
            _elements = new List<WizardElement>();
            _stack = new UndoRedoStack<IList<WizardElement>>(_elements);
        }

        #region Commands
        #region Undo and Redo
        protected bool CanUndo
        {
            get { return _stack.UndoCount > 0; }
        }
        #endregion

        #region Clear

        /// <summary>
        /// Empties both the list and the undo history, so a clear cannot itself be undone.
        /// </summary>
        private void ClearAll()
        {
            _elements.Clear();
            _stack.Clear();
            ShowBorder = false;
            // Same two notification keys that AddElement raises, in the opposite order.
            OnPropertyChanged(StringLookup.Get(22910));
            OnPropertyChanged(StringLookup.Get(22943));
        }
        #endregion

        #region AddElement

        /// <summary>
        /// At most one FileImage is kept; a repeat request returns before the snapshot, so it adds
        /// no empty undo step. The snapshot is taken before any change so Undo restores the prior
        /// list.
        /// </summary>
        private void AddElement(LabelWizardElements elementType)
        {
            if (elementType == LabelWizardElements.FileImage)
            {
                if (_elements.Any(c => c.ElementType == LabelWizardElements.FileImage))
                    return;
            }

            _stack.Do(new WizardElementsMemento(_elements));
            // Computed from the list before the new element is added, and every kind of element
            // receives it, not only table ones.
            UpdateTableColumn();
            var element = new WizardElement(elementType, _tableColumn);

            if (elementType == LabelWizardElements.FileImage)
            {
                // The file image always goes to the front of the list, ahead of elements added
                // earlier.
                _elements.Insert(0, element);
            }
            else
            {
                _elements.Add(element);
            }

            // The border is not drawn as an element; its presence only drives this flag.
            ShowBorder = _elements.Any(c => c.ElementType == LabelWizardElements.Border);
            OnPropertyChanged(StringLookup.Get(22943));
            OnPropertyChanged(StringLookup.Get(22910));
        }

        /// <summary>
        /// Enumerable.Last with a predicate throws InvalidOperationException when nothing matches,
        /// which is caught and leaves 0. Example: table elements with columns 0 and 2, last one 2,
        /// give 3; no table elements give 0.
        /// </summary>
        private void UpdateTableColumn()
        {
            _tableColumn = 0;
            try
            {
                _tableColumn = _elements.Last(c => c.ElementType == LabelWizardElements.TableText || c.ElementType == LabelWizardElements.TableImage).TableColumn + 1;
            }
            catch (InvalidOperationException) { }
        }
        #endregion

        #region Undo
        /// <summary>
        /// The restored list may have gained or lost a Border, so the flag is recomputed; only one
        /// notification key is raised here.
        /// </summary>
        private void Undo()
        {
            _stack.Undo();
            ShowBorder = _elements.Any(c => c.ElementType == LabelWizardElements.Border);
            OnPropertyChanged(StringLookup.Get(22943));
        }
        #endregion
        #endregion

        #region Properties

        public bool CanFinish
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a new collection on each read, so edits to it never reach _elements and views
        /// refresh only through change notifications. Example: [FileImage, ConstantText, Border]
        /// yields [ConstantText] in side-by-side layout and [FileImage, ConstantText] otherwise.
        /// </summary>
        public ObservableCollection<WizardElement> Elements
        {
            get
            {
                var elements = _elements.Where(c => c.ElementType != LabelWizardElements.Border).ToList();
                if (IsSideBySide)
                {
                    if (elements.Any(c => c.ElementType == LabelWizardElements.FileImage))
                        elements.Remove(elements.First(c => c.ElementType == LabelWizardElements.FileImage));
                }

                return new ObservableCollection<WizardElement>(elements);
            }
        }

        /// <summary>
        /// Drops only borders; unlike Elements, the file image stays whatever the layout.
        /// </summary>
        public IList<WizardElement> AllElements
        {
            get
            {
                return new List<WizardElement>(_elements.Where(c => c.ElementType != LabelWizardElements.Border));
            }
        }

        public bool IsSideBySide
        {
            get { return Layout == WizardLayout.SideBySide; }
        }
        #endregion

        #region Commands
        public ICommand LabelSelectorCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand UndoCommand { get; private set; }
        public ICommand AddConstantTextCommand { get; private set; }
        public ICommand AddTableTextCommand { get; private set; }
        public ICommand AddDateTextCommand { get; private set; }
        public ICommand AddIncrementalTextCommand { get; private set; }
        public ICommand AddFileImageCommand { get; private set; }
        public ICommand AddTableImageCommand { get; private set; }
        public ICommand AddBorderCommand { get; private set; }
        public ICommand ClearAllCommand { get; private set; }
        public ICommand LayoutCommand { get; private set; }
        /// <summary>
        /// No equality check, so setting the same layout again still raises all three
        /// notifications; one key is shared with AddElement and Undo.
        /// </summary>
        public WizardLayout Layout
        {
            get { return _layout; }
            set
            {
                _layout = value;
                OnPropertyChanged(StringLookup.Get(22960));
                OnPropertyChanged(StringLookup.Get(22973));
                OnPropertyChanged(StringLookup.Get(22943));
            }
        }
        #endregion

        public Label CurrentLabel
        {
            get { return _label; }
            set
            {
                _label = value;
                OnPropertyChanged("CurrentLabel");
            }
        }

        public double ContentSectionWidth
        {
            get { return _canvasWidth; }
            set
            {
                _canvasWidth = value;
                OnPropertyChanged(StringLookup.Get(22998));
            }
        }

        public bool ShowBorder
        {
            get { return _showBorder; }
            // Private: the value is only ever derived from whether the list holds a Border.
            private set
            {
                _showBorder = value;
                OnPropertyChanged(StringLookup.Get(23037));
            }
        }

        public bool ShouldCreateNewTable
        {
            get { return _shouldCreateNewTable; }
            set
            {
                _shouldCreateNewTable = value;
                OnPropertyChanged(StringLookup.Get(6193));
            }
        }

        /// <summary>
        /// Builds a copy of Elements on each call; borders never count and the file-image removal
        /// cannot change the result.
        /// </summary>
        public bool HasTableElements
        {
            get { return Elements.Any(c => c.ElementType == LabelWizardElements.TableText || c.ElementType == LabelWizardElements.TableImage); }
        }

        #region Command functions

        private void OnSelectLabel(object parameter)
        {
            var modalDialogService = _unityContainer.Resolve<IModalDialogService>();
            // The selector view model is disposed when the using block exits, right after
            // ShowDialog returns.
            using (var labelSelector = _unityContainer.Resolve<LabelSelectorViewModel>())
            {
                modalDialogService.ShowDialog(labelSelector, OnLabelSelectorClosed);
            }
        }

        private void OnLabelSelectorClosed(LabelSelectorViewModel labelSelector)
        {
            // Comparing with true leaves the label unchanged when the result is false (or null, if
            // nullable).
            if (labelSelector.DialogResult == true)
            {
                // Reads the key "CurrentLabel", not the "SelectedLabel" key the constructor uses.
                CurrentLabel = _unityContainer.Resolve<Label>("CurrentLabel");
            }
        }

        /// <summary>
        /// Only an accepted close updates the container; a cancel leaves the registrations made in
        /// the constructor.
        /// </summary>
        private void CloseDialog(bool accepted)
        {
            if (accepted)
            {
                RegisterSelectedLabel();
            }

            CloseWithResult(accepted);
        }

        private void RegisterSelectedLabel()
        {
            // Overwrites the constructor's registration with whatever label is current at close
            // time.
            _unityContainer.RegisterInstance("SelectedLabel", CurrentLabel);
            // The new design takes its template from here when it opens.
            _unityContainer.RegisterInstance("CurrentLabelTemplate", CurrentLabel);
        }


        private void OnClose(object parameter)
        {
            CloseDialog(true);
        }

        private void OnCancel(object parameter)
        {
            CloseDialog(false);
        }

        private void OnUndo(object parameter)
        {
            Undo();
        }
        /// <summary>
        /// Mirrors CanUndo, so the Undo command is disabled while the stack is empty.
        /// </summary>
        private bool CanExecuteUndo(object parameter)
        {
            return CanUndo;
        }

        private void OnAddConstantText(object parameter)
        {
            AddElement(LabelWizardElements.ConstantText);
        }

        private void OnAddTableText(object parameter)
        {
            AddElement(LabelWizardElements.TableText);
        }

        private void OnAddDateText(object parameter)
        {
            AddElement(LabelWizardElements.DateText);
        }

        private void OnAddIncrementalText(object parameter)
        {
            AddElement(LabelWizardElements.IncrementalText);
        }

        private void OnAddFileImage(object parameter)
        {
            AddElement(LabelWizardElements.FileImage);
        }

        private void OnAddTableImage(object parameter)
        {
            AddElement(LabelWizardElements.TableImage);
        }

        private void OnAddBorder(object parameter)
        {
            AddElement(LabelWizardElements.Border);
        }

        private void OnClearAll(object parameter)
        {
            ClearAll();
        }

        private void OnLayout(WizardLayout layout)
        {
            Layout = layout;
        }

        /// <summary>
        /// Disallowed unless a FileImage exists. Then, with [FileImage, ConstantText] stacked,
        /// Elements has 2 entries: allowed; side by side, Elements drops the image to 1 but
        /// IsSideBySide holds: allowed; [FileImage] alone, stacked, gives 1: refused. Borders never
        /// count.
        /// </summary>
        private bool CanChangeLayout(WizardLayout layout)
        {
            if (_elements.Any(c => c.ElementType == LabelWizardElements.FileImage))
            {
                return Elements.Count > 1 || IsSideBySide;
            }
            return false;
        }
        #endregion
    }
}
