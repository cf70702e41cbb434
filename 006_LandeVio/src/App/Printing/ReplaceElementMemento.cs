/*
 * Swaps the element at a stored index for one rebuilt from bytes copied at construction. The
 * designer view's selection moves from the old element to the new one, and the old element is
 * deleted. The returned memento holds a copy of the replaced element, so applying it restores the
 * state from before this swap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Containers;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace App.Printing
{
    sealed class ReplaceElementMemento : CollectionMemento
    {
        private IUnityContainer _container;
        private byte[] _bytes;
        private IDesignerElement _element;
        private int _indexOfElement;

        public ReplaceElementMemento(int indexOfElement, IDesignerElement element, IUnityContainer container)
        {
            _container = container;
            _element = element;
            // Copying now means later edits to the element do not reach the one rebuilt from these
            // bytes.
            _bytes = element.CopyTo();
            _indexOfElement = indexOfElement;
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            DesignerView view = _container.Resolve<DesignerView>();

            ReplaceElementMemento result = new ReplaceElementMemento(_indexOfElement,
                target[_indexOfElement], _container);
            IDesignerElement oldElement = target[_indexOfElement];
            bool result2 = view.SelectedElements.Remove(oldElement);

            oldElement.Unselect();

            IDesignerElement newElement = DesignerElement.RestoreFrom(_bytes, _container, false);

            target[_indexOfElement] = newElement;

            // Unselect then Select gives the new element a known selected state before it joins
            // the view's selection.
            newElement.Unselect();
            newElement.Select();
            view.SelectedElements.Add(newElement);

            oldElement.Select();
            oldElement.Delete();

            return result;
        }
    }
}
