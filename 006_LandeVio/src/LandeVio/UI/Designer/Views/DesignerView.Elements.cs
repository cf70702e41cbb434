using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Unity;
using LandeVio.Controls;
using LandeVio.Core;
using LandeVio.Core.Helpers;
using LandeVio.Core.Label;
using LandeVio.Import.LegacyObjects;
using Rect = System.Windows.Rect;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Designer.Containers;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Table;

namespace LandeVio.UI.Modules.Core.Views
{
    public sealed partial class DesignerView
    {
        /// <summary>
        /// Text elements whose text starts with this marker are automation variables, filled in
        /// before an automation print (GetDynamicElements).
        /// </summary>
        private const string DynamicElementPrefix = "@";

        private const double DuplicateSpacing = 10d;

        #region Selection

        public void SelectElement(IDesignerElement element, bool clearSelection)
        {
            // Pressing one of several selected elements keeps the others (to move them together).
            if (clearSelection && !_selectedElements.Contains(element))
            {
                foreach (var selected in _selectedElements.Where(e => e != element).ToList())
                {
                    selected.Unselect();
                    _selectedElements.Remove(selected);
                }
            }

            if (!_selectedElements.Contains(element))
            {
                if (!element.IsSelected)
                {
                    element.Select();
                }
                _selectedElements.Add(element);
            }

            RaiseSelectionChanged();
        }

        /// <summary>
        /// Selects every element that the rubber band rectangle touches.
        /// </summary>
        public void SelectElements(Rect selection)
        {
            foreach (var element in _elements.Where(e => e.IsSelectable && e.IntersectsWith(selection)))
            {
                if (!_selectedElements.Contains(element))
                {
                    element.Select();
                    _selectedElements.Add(element);
                }
            }

            RaiseSelectionChanged();
        }

        public void UnselectAllElements()
        {
            foreach (var element in _selectedElements.ToList())
            {
                if (element.IsSelected)
                {
                    element.Unselect();
                }
            }
            _selectedElements.Clear();
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Called by an element entering its Deleted state: drops it from the selection and the
        /// design, recording the re-insert as undo step.
        /// </summary>
        public void UnselectElementAndDelete(IDesignerElement element)
        {
            _selectedElements.Remove(element);

            var index = _elements.IndexOf(element);
            if (index >= 0)
            {
                _elements.RemoveAt(index);
                if (!_suppressUndo)
                {
                    _undoRedo.Do(new global::App.Printing.InsertElementMemento(index, element));
                    SetDirty();
                }
            }

            RaiseSelectionChanged();
        }

        public void DeleteSelectedElements()
        {
            var selected = _selectedElements.ToList();
            if (selected.Count == 0)
            {
                return;
            }

            _undoRedo.BeginCompoundDo();
            try
            {
                foreach (var element in selected)
                {
                    if (!element.IsSelected)
                    {
                        element.Select();
                    }
                    element.Delete();
                }
            }
            finally
            {
                _undoRedo.EndCompoundDo();
            }
        }

        private void RaiseSelectionChanged()
        {
            if (ViewModel != null)
            {
                ViewModel.RaiseSelectedElementsChanged(new DesignerElementCollection(_selectedElements));
            }
        }

        #endregion

        #region Element commands

        /// <summary>
        /// Replaces the element by a new one of the given mode at the same place (element type
        /// change); undoable.
        /// </summary>
        public void ReplaceElement(IDesignerElement element, DrawingModes mode)
        {
            var index = _elements.IndexOf(element);
            if (index < 0)
            {
                return;
            }

            _undoRedo.Do(new global::App.Printing.ReplaceElementMemento(index, element, _container));

            var origin = element.Shape.Origin;
            var size = element.Size;
            var replacement = new DesignerElement(mode, origin, _container);
            replacement.Complete();
            replacement.Shape.SetWidthHeight(size.Width, size.Height);
            replacement.Unselect();

            _elements[index] = replacement;
            _suppressUndo = true;
            if (!element.IsSelected)
            {
                element.Select();
            }
            element.Delete();
            _suppressUndo = false;

            SelectElement(replacement, true);
            SetDirty();
        }

        public void FormatDrawingElement(FormatOptions option, object value)
        {
            if (_selectedElements.Count == 0)
            {
                return;
            }

            AddUndoPoint();
            foreach (var element in _selectedElements.ToList())
            {
                element.Format(option, value);
                element.IsDirty = true;
            }
            // Bring to front / send to back reorder the canvas; the design keeps that z-order.
            _elements.Sort((a, b) => a.Shape.ZIndex.CompareTo(b.Shape.ZIndex));
            SetDirty();
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Aligns the selected elements to the edge (or centre) of the selection's bounds; with a
        /// single element selected, to the label.
        /// </summary>
        public void AlignDrawingElement(AlignmentOptions alignment, object context)
        {
            if (_selectedElements.Count == 0)
            {
                return;
            }

            double left, top, right, bottom;
            if (_selectedElements.Count == 1)
            {
                left = 0;
                top = 0;
                right = _labelControl.ActualWidth;
                bottom = _labelControl.ActualHeight;
            }
            else
            {
                left = _selectedElements.Min(e => e.LeftEdge);
                top = _selectedElements.Min(e => e.TopEdge);
                right = _selectedElements.Max(e => e.RightEdge);
                bottom = _selectedElements.Max(e => e.BottomEdge);
            }

            AddUndoPoint();
            _suppressUndo = true;
            foreach (var element in _selectedElements.ToList())
            {
                var delta = AlignmentDelta(alignment, element.LeftEdge, element.TopEdge, element.RightEdge, element.BottomEdge, left, top, right, bottom);
                if (delta.X != 0 || delta.Y != 0)
                {
                    element.QuickMove(delta);
                }
            }
            _suppressUndo = false;
            SetDirty();
        }

        internal static Point AlignmentDelta(AlignmentOptions alignment, double elementLeft, double elementTop, double elementRight, double elementBottom, double left, double top, double right, double bottom)
        {
            switch (alignment)
            {
                case AlignmentOptions.Left:
                    return new Point(left - elementLeft, 0);
                case AlignmentOptions.Right:
                    return new Point(right - elementRight, 0);
                case AlignmentOptions.Center:
                    return new Point((left + right) / 2 - (elementLeft + elementRight) / 2, 0);
                case AlignmentOptions.Top:
                    return new Point(0, top - elementTop);
                case AlignmentOptions.Bottom:
                    return new Point(0, bottom - elementBottom);
                case AlignmentOptions.Middle:
                    return new Point(0, (top + bottom) / 2 - (elementTop + elementBottom) / 2);
                default:
                    return new Point();
            }
        }

        public void ScaleTransformElement(Orientation orientation)
        {
            AddUndoPoint();
            foreach (var element in _selectedElements.Where(e => e.IsTransformable).ToList())
            {
                element.ScaleTransform(orientation);
                element.Complete();
                element.IsDirty = true;
            }
            SetDirty();
        }

        public void RotateElement(RotationOptions direction)
        {
            AddUndoPoint();
            foreach (var element in _selectedElements.Where(e => e.IsRotatable).ToList())
            {
                element.Rotate(direction);
                element.IsDirty = true;
            }
            SetDirty();
        }

        /// <summary>
        /// Spaces three or more selected elements evenly between the outermost ones, along the
        /// axis in which the selection is wider (AutoAlign).
        /// </summary>
        public void DistributeDrawingElement(DistributionOptions option)
        {
            if (_selectedElements.Count < 3)
            {
                return;
            }

            var width = _selectedElements.Max(e => e.RightEdge) - _selectedElements.Min(e => e.LeftEdge);
            var height = _selectedElements.Max(e => e.BottomEdge) - _selectedElements.Min(e => e.TopEdge);
            var horizontal = width >= height;

            var ordered = horizontal
                ? _selectedElements.OrderBy(e => e.LeftEdge).ToList()
                : _selectedElements.OrderBy(e => e.TopEdge).ToList();
            var starts = ordered.Select(e => horizontal ? e.LeftEdge : e.TopEdge).ToList();
            var sizes = ordered.Select(e => horizontal ? e.RightEdge - e.LeftEdge : e.BottomEdge - e.TopEdge).ToList();
            var targets = DistributedStarts(starts, sizes);

            AddUndoPoint();
            _suppressUndo = true;
            for (int i = 1; i < ordered.Count - 1; i++)
            {
                var shift = targets[i] - starts[i];
                if (shift != 0)
                {
                    ordered[i].QuickMove(horizontal ? new Point(shift, 0) : new Point(0, shift));
                }
            }
            _suppressUndo = false;
            SetDirty();
        }

        /// <summary>
        /// New start positions giving equal gaps between items that keep their sizes; the first
        /// and the last item stay where they are.
        /// </summary>
        internal static IList<double> DistributedStarts(IList<double> starts, IList<double> sizes)
        {
            var count = starts.Count;
            var result = new List<double>(starts);
            if (count < 3)
            {
                return result;
            }

            var span = starts[count - 1] + sizes[count - 1] - starts[0];
            var gap = (span - sizes.Sum()) / (count - 1);
            var position = starts[0];
            for (int i = 0; i < count; i++)
            {
                result[i] = position;
                position += sizes[i] + gap;
            }
            result[count - 1] = starts[count - 1];
            return result;
        }

        /// <summary>
        /// Copies the selected elements to the right of or below the selection.
        /// </summary>
        public void DuplicateElement(AlignmentOptions side)
        {
            var selected = _elements.Where(e => _selectedElements.Contains(e)).ToList();
            if (selected.Count == 0)
            {
                return;
            }

            var offset = side == AlignmentOptions.Bottom
                ? new Point(0, selected.Max(e => e.BottomEdge) - selected.Min(e => e.TopEdge) + DuplicateSpacing)
                : new Point(selected.Max(e => e.RightEdge) - selected.Min(e => e.LeftEdge) + DuplicateSpacing, 0);

            UnselectAllElements();
            _undoRedo.BeginCompoundDo();
            try
            {
                foreach (var element in selected)
                {
                    var copy = DesignerElement.RestoreFrom(element.CopyTo(), _container);
                    _suppressUndo = true;
                    copy.QuickMove(offset);
                    _suppressUndo = false;
                    copy.Unselect();
                    _elements.Add(copy);
                    _undoRedo.Do(new RemoveElementMemento(_elements.Count - 1));
                    SelectElement(copy, false);
                }
            }
            finally
            {
                _undoRedo.EndCompoundDo();
            }
            SetDirty();
        }

        public void GroupUngroupElement(GroupOption option)
        {
            if (option == GroupOption.Group)
            {
                GroupSelectedElements();
            }
            else
            {
                UngroupSelectedElements();
            }
        }

        private void GroupSelectedElements()
        {
            var members = _elements.Where(e => _selectedElements.Contains(e) && e.IsGroupable).ToList();
            if (members.Count < 2)
            {
                return;
            }

            UnselectAllElements();
            var origin = new Point(members.Min(e => e.LeftEdge), members.Min(e => e.TopEdge));
            var group = new DesignerElement(DrawingModes.GroupObject, origin, _container);
            group.Complete();
            group.Unselect();

            var groupShape = (IGroupShape)group.Shape;
            groupShape.AddToGroup(members);
            _elements.RemoveRange(members);
            _elements.Add(group);
            _groups.Add(group, new DesignerElementCollection(members));
            groupShape.ApplyChildren();

            _undoRedo.Do(new global::App.Printing.UngroupMemento(_groups));
            SelectElement(group, true);
            SetDirty();
        }

        private void UngroupSelectedElements()
        {
            var groups = _elements.Where(e => _selectedElements.Contains(e) && e.IsGrouped).ToList();
            if (groups.Count == 0)
            {
                return;
            }

            UnselectAllElements();
            _undoRedo.BeginCompoundDo();
            try
            {
                foreach (var group in groups)
                {
                    var index = _elements.IndexOf(group);
                    if (!_groups.ContainsKey(group))
                    {
                        // Groups restored from a file or an undo step know their members only
                        // through their shape.
                        _groups.Add(group, new DesignerElementCollection(((IGroupShape)group.Shape).ChildElements));
                    }
                    _undoRedo.Do(new global::App.Printing.RegroupMemento(index, group, _groups));

                    var members = _groups[group];
                    ((IGroupShape)group.Shape).RemoveAllFromGroup();
                    _groups.Remove(group);

                    _suppressUndo = true;
                    group.Select();
                    group.Delete();
                    _suppressUndo = false;

                    _elements.AddRange(members);
                    foreach (var member in members)
                    {
                        SelectElement(member, false);
                    }
                }
            }
            finally
            {
                _suppressUndo = false;
                _undoRedo.EndCompoundDo();
            }
            SetDirty();
        }

        #endregion

        #region Creation

        /// <summary>
        /// Adds a finished element of the given mode (wizard designs, RFID elements).
        /// </summary>
        private IDesignerElement AddElement(DrawingModes mode, Rect bounds, object modeState = null)
        {
            var element = new DesignerElement(mode, bounds.TopLeft, _container, modeState);
            element.Complete();
            element.Shape.SetWidthHeight(bounds.Width, bounds.Height);
            element.Unselect();
            element.IsDirty = true;
            _elements.Add(element);
            return element;
        }

        /// <summary>
        /// RFID elements (data, block, page, unblock) are RFID text elements at the label's top
        /// left corner.
        /// </summary>
        public void CreateRfidElement(DrawingModes mode)
        {
            var element = AddElement(DrawingModes.RfidConstantObject, new Rect(0, 0, 96, 24), mode.ToString());
            _undoRedo.Do(new RemoveElementMemento(_elements.Count - 1));
            SelectElement(element, true);
            SetDirty();
        }

        /// <summary>
        /// Builds the label wizard's design: the elements stacked (or side by side) over the
        /// label, optionally inside a border.
        /// </summary>
        public void CreateInitialElements(IList<WizardElement> elements, bool showBorder, bool isSideBySide)
        {
            var width = Math.Max(ViewModel.LabelTemplate.LabelData.Width.UomToDip(), 1d);
            var height = Math.Max(ViewModel.LabelTemplate.LabelData.Height.UomToDip(), 1d);
            var margin = Math.Min(width, height) * 0.05;
            var items = elements.Where(e => e.ElementType != LabelWizardElements.Border).ToList();

            if (showBorder || elements.Any(e => e.ElementType == LabelWizardElements.Border))
            {
                AddElement(DrawingModes.RectangleObject, new Rect(margin / 2, margin / 2, width - margin, height - margin));
            }

            var count = Math.Max(items.Count, 1);
            for (int i = 0; i < items.Count; i++)
            {
                var bounds = isSideBySide
                    ? new Rect(margin + i * (width - 2 * margin) / count, margin, (width - 2 * margin) / count, height - 2 * margin)
                    : new Rect(margin, margin + i * (height - 2 * margin) / count, width - 2 * margin, (height - 2 * margin) / count);
                var element = AddElement(WizardMode(items[i].ElementType), bounds);

                var textTable = element.Shape.Properties as Designer.Properties.TextTableProperties;
                if (textTable != null && items[i].TableColumn >= 0)
                {
                    textTable.TableColumn1 = items[i].TableColumn.ToBase26();
                }
            }

            SetDirty();
        }

        private static DrawingModes WizardMode(LabelWizardElements element)
        {
            switch (element)
            {
                case LabelWizardElements.TableText: return DrawingModes.TextTableObject;
                case LabelWizardElements.DateText: return DrawingModes.TextDateObject;
                case LabelWizardElements.IncrementalText: return DrawingModes.TextIncrementalObject;
                case LabelWizardElements.FileImage: return DrawingModes.ImageFileObject;
                case LabelWizardElements.TableImage: return DrawingModes.ImageTableObject;
                case LabelWizardElements.Border: return DrawingModes.RectangleObject;
                default: return DrawingModes.TextConstantObject;
            }
        }

        /// <summary>
        /// A grid of table text fields (rows x columns) for a streamlined design; a double sided
        /// design may print its reverse side rotated.
        /// </summary>
        public void CreateStreamlinedDoubleSidedDesign(int rows, int columns, bool doubleSided, bool rotateReverseSide)
        {
            rows = Math.Max(rows, 1);
            columns = Math.Max(columns, 1);
            var width = Math.Max(ViewModel.LabelTemplate.LabelData.Width.UomToDip(), 1d);
            var height = Math.Max(ViewModel.LabelTemplate.LabelData.Height.UomToDip(), 1d);
            var cellWidth = width / columns;
            var cellHeight = height / rows;

            var column = 0;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    var element = AddElement(DrawingModes.TextTableObject, new Rect(c * cellWidth, r * cellHeight, cellWidth, cellHeight));
                    var textTable = element.Shape.Properties as Designer.Properties.TextTableProperties;
                    if (textTable != null)
                    {
                        textTable.TableColumn1 = (column++).ToBase26();
                    }
                }
            }

            if (doubleSided)
            {
                DoubleSidedLabelType.LabelType = LabelType.DoubleSided;
                DoubleSidedLabelType.RotateDuplexPrint = rotateReverseSide ? ReverseSide.Rotated : ReverseSide.Normal;
            }

            SetDirty();
        }

        #endregion

        #region Queries

        /// <summary>
        /// The design's elements with the members of its groups (and of groups within them).
        /// </summary>
        public IEnumerable<IDesignerElement> AllElements()
        {
            return _elements.SelectMany(WithMembers);
        }

        private static IEnumerable<IDesignerElement> WithMembers(IDesignerElement element)
        {
            var group = element.Shape as IGroupShape;
            return group == null ? new[] { element } : new[] { element }.Concat(group.ChildElements.SelectMany(WithMembers));
        }

        public bool AnyElementsRequireTable()
        {
            return AllElements().Any(e => e.Shape.IsTableElement);
        }

        public bool AnyElementsIncremental()
        {
            return AllElements().Any(e => e.Shape.IsIncremental);
        }

        public bool AnyElementsSequential()
        {
            return AllElements().Any(e => e.Shape.IsSequence);
        }

        public IEnumerable<TextConstantShape> GetDynamicElements()
        {
            return AllElements().Select(e => e.Shape).OfType<TextConstantShape>()
                .Where(s => s.TextBox != null && s.TextBox.Text != null && s.TextBox.Text.StartsWith(DynamicElementPrefix, StringComparison.Ordinal) && s.TextBox.Text.Length > 1)
                .ToList();
        }

        /// <summary>
        /// Links the design's table elements to another table.
        /// </summary>
        public void ChangeTableViewModel(ITableViewModel tableViewModel)
        {
            var provider = _container.Resolve<ITableDataFactory>().GetDefaultTableDataProvider(this);
            provider.ChangeLinkedTableViewModel(tableViewModel);
        }

        #endregion

        #region Files

        /// <summary>
        /// Writes the design part of a .dsnx file: side settings, attached table and the elements.
        /// </summary>
        public void SerializeToStream(Stream stream, IFormatter formatter)
        {
            formatter.Serialize(stream, DoubleSidedLabelType);
            formatter.Serialize(stream, AttachedTablePath ?? string.Empty);
            formatter.Serialize(stream, _elements.Select(e => e.CopyTo()).ToList());
        }

        public void DeserializeFromStream(Stream stream, IFormatter formatter, LabelFileIdentifier fileIdentifier, bool offset)
        {
            DoubleSidedLabelType = (DoubleSidedLabelType)formatter.Deserialize(stream);
            AttachedTablePath = (string)formatter.Deserialize(stream);
            var elements = (List<byte[]>)formatter.Deserialize(stream);

            foreach (var bytes in elements)
            {
                var element = DesignerElement.RestoreFrom(bytes, _container, offset);
                element.Unselect();
                _elements.Add(element);
            }

            _undoRedo.Clear();
            IsDirty = false;
        }

        public void RestoreLegacyObjects(IEnumerable<GrObject> objects)
        {
            if (objects == null)
            {
                return;
            }

            foreach (var legacy in objects)
            {
                var element = DesignerElement.FromLegacy(legacy, _container);
                element.Unselect();
                _elements.Add(element);
            }
        }

        /// <summary>
        /// Legacy help lines become guide lines over the design (positions in legacy units).
        /// </summary>
        public void RestoreHelpLines(IEnumerable<HelpLineBase> helpLines)
        {
            if (helpLines == null)
            {
                return;
            }

            foreach (var helpLine in helpLines)
            {
                var vertical = helpLine is VerticalHelpLine;
                var guideLine = new GuideLine(vertical ? Orientation.Vertical : Orientation.Horizontal, 0);
                var position = UoMHelper.UomToDip(helpLine.Position);
                guideLine.UpdatePosition(new Point(position, position));
                guideLine.SetBinding(vertical ? HeightProperty : WidthProperty,
                    new System.Windows.Data.Binding(vertical ? "ActualHeight" : "ActualWidth") { Source = _canvas });
                _canvas.AddChild(guideLine);
            }
        }

        /// <summary>
        /// Saves the label with its elements as a JPEG image.
        /// </summary>
        public void SaveCanvasToFile(string path)
        {
            UnselectAllElements();
            _surface.UpdateLayout();
            var width = (int)Math.Ceiling(Math.Max(_surface.ActualWidth, 1));
            var height = (int)Math.Ceiling(Math.Max(_surface.ActualHeight, 1));
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(_surface);

            var encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = File.Create(path))
            {
                encoder.Save(stream);
            }
        }

        #endregion
    }
}
