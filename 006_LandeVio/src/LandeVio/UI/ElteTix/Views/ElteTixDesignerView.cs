using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Core.ElteTix;
using LandeVio.UI.ElteTix;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Printing;
using LandeVio.UI.Table;

namespace LandeVio.UI.Modules.Core.Views
{
    /// <summary>
    /// The embossing design document: a tag chooser (tagSelector) and one text line per line of
    /// the chosen tag, each line an ElteTixElement of its kind (constant, table, date,
    /// incremental). Lines beyond the tag's count are kept hidden.
    /// </summary>
    public sealed class ElteTixDesignerView : DocumentWindow
    {
        private const double LineTop = 12d;
        private const double LineHeight = 32d;
        private const double LineLeft = 12d;

        internal readonly ComboBox tagSelector;

        private readonly IUnityContainer _container;
        private readonly Canvas _canvas;
        private readonly List<IMBossElement> _elements = new List<IMBossElement>();
        private IMBossElement _selected;

        public ElteTixDesignerView(IUnityContainer container, DockSite dockSite)
            : base(dockSite)
        {
            _container = container.CreateChildContainer();
            _canvas = new Canvas { Background = Brushes.White, MinWidth = 400, MinHeight = 200, Margin = new Thickness(12) };
            tagSelector = new ComboBox { MinWidth = 200, Margin = new Thickness(4) };

            var top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(tagSelector);
            var panel = new DockPanel();
            DockPanel.SetDock(top, Dock.Top);
            panel.Children.Add(top);
            panel.Children.Add(new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, Background = Brushes.LightGray, Content = _canvas });
            Content = panel;

            _container.RegisterInstance<ElteTixDesignerView>(this);
            _container.RegisterInstance<Panel>(_canvas);
            // The line shapes give their host this style (ElteTixShapeBase resolves Style).
            var lineStyle = TryFindResource("ElteTixElementContentControlStyle") as Style;
            if (lineStyle != null) _container.RegisterInstance(lineStyle);

            DataContextChanged += OnDataContextChanged;
            tagSelector.SelectionChanged += (s, e) => ApplyTag(tagSelector.SelectedItem as ElteTixTag);
        }

        public IMBossDesignerViewModel ViewModel
        {
            get { return DataContext as IMBossDesignerViewModel; }
        }

        /// <summary>
        /// The lines of the design, top to bottom.
        /// </summary>
        public IList<IMBossElement> Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// Printing gets a child of the view's container, so what it registers there (its own
        /// canvas) does not replace the designer's.
        /// </summary>
        public PrintTemplateData PrintTemplateData
        {
            get { return new PrintTemplateData(this, _container.CreateChildContainer()); }
        }

        public bool IsDirty
        {
            get { return _elements.Any(e => e.IsDirty); }
            set
            {
                foreach (var element in _elements)
                {
                    element.IsDirty = value;
                }
            }
        }

        private IEnumerable<IMBossElement> UsedElements
        {
            get
            {
                var tag = tagSelector.SelectedItem as ElteTixTag;
                return tag == null ? _elements : _elements.Take(tag.Lines);
            }
        }

        public bool AnyElementsRequireTable()
        {
            return UsedElements.Any(e => e.Shape.IsTableElement);
        }

        public void ChangeTableViewModel(ITableViewModel tableViewModel)
        {
            _container.Resolve<ITableDataFactory>().GetDefaultTableDataProvider(this).ChangeLinkedTableViewModel(tableViewModel);
        }

        public void SelectElement(IMBossElement element)
        {
            if (_selected != null && _selected != element)
            {
                _selected.Unselect();
            }
            _selected = element;
            element.Select();
            // The properties window shows the selected line (PropertiesViewModel).
            _container.Resolve<IEventAggregator>().GetEvent<global::App.Printing.ElteTixElementEvent>().Publish(element);
        }

        /// <summary>
        /// Changes the kind of a line, keeping its place and settings.
        /// </summary>
        public void ReplaceElement(IMBossElement element, ElteTixModes mode)
        {
            var index = _elements.IndexOf(element);
            if (index < 0)
            {
                return;
            }

            var replacement = element.CopyAndChangeShape(mode);
            if (_selected == element)
            {
                _selected = null;
            }
            element.Delete();
            element.Dispose();
            _elements[index] = replacement;
            replacement.IsDirty = true;
            SelectElement(replacement);
        }

        /// <summary>
        /// Shows as many lines as the tag has, each as long as the tag's characters.
        /// </summary>
        private void ApplyTag(ElteTixTag tag)
        {
            if (tag == null)
            {
                return;
            }

            while (_elements.Count < tag.Lines)
            {
                _elements.Add(new ElteTixElement(ElteTixModes.Constant, new Point(LineLeft, LineTop + _elements.Count * LineHeight), _container));
            }

            for (int i = 0; i < _elements.Count; i++)
            {
                _elements[i].IsVisible(i < tag.Lines);
                _elements[i].SetMaxLength(tag.Characters);
            }
        }

        /// <summary>
        /// Writes the lines of the design (count, then each line's bytes).
        /// </summary>
        public void SerializeToStream(BinaryWriter writer)
        {
            writer.Write(_elements.Count);
            foreach (var element in _elements)
            {
                var bytes = element.CopyTo();
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }
        }

        public void DeserializeFromStream(BinaryReader reader)
        {
            foreach (var element in _elements)
            {
                element.Delete();
                element.Dispose();
            }
            _elements.Clear();
            _selected = null;

            var count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var bytes = reader.ReadBytes(reader.ReadInt32());
                _elements.Add(ElteTixElement.RestoreFrom(bytes, _container));
            }

            ApplyTag(tagSelector.SelectedItem as ElteTixTag);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as IMBossDesignerViewModel;
            if (viewModel == null)
            {
                return;
            }

            SetBinding(TitleProperty, new Binding("Title") { Source = viewModel });
            tagSelector.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("AvailableTags") { Source = viewModel });
            tagSelector.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedTag") { Source = viewModel, Mode = BindingMode.TwoWay });
        }
    }
}
