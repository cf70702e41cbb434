using System.Collections.Generic;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// An undo/redo step on a design's element collection; Restore returns the inverse step.
    /// </summary>
    public abstract class CollectionMemento : IMemento<DesignerElementCollection>
    {
        public abstract IMemento<DesignerElementCollection> Restore(DesignerElementCollection target);
    }

    /// <summary>
    /// Undoes an insert: removes the element at the index and deletes it from the canvas.
    /// </summary>
    sealed class RemoveElementMemento : CollectionMemento
    {
        private readonly int _indexOfElement;

        public RemoveElementMemento(int indexOfElement)
        {
            _indexOfElement = indexOfElement;
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            var element = target[_indexOfElement];
            var result = new global::App.Printing.InsertElementMemento(_indexOfElement, element);

            target.RemoveAt(_indexOfElement);
            element.Unselect();
            element.Delete();

            return result;
        }
    }

    /// <summary>
    /// Undo point of move, resize, rotate and format: the serialized state (CopyTo) of every
    /// element. Restoring rebuilds the elements from it and returns a snapshot of the state it
    /// replaced.
    /// </summary>
    sealed class SnapshotMemento : CollectionMemento
    {
        private readonly IUnityContainer _container;
        private readonly List<byte[]> _elements = new List<byte[]>();

        public SnapshotMemento(DesignerElementCollection elements, IUnityContainer container)
        {
            _container = container;
            foreach (var element in elements)
            {
                _elements.Add(element.CopyTo());
            }
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            var result = new SnapshotMemento(target, _container);

            foreach (var element in new List<IDesignerElement>(target))
            {
                element.Unselect();
                element.Delete();
            }
            target.Clear();

            foreach (var bytes in _elements)
            {
                var element = DesignerElement.RestoreFrom(bytes, _container);
                element.Unselect();
                target.Add(element);
            }

            return result;
        }
    }
}
