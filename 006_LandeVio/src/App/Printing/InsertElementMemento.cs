/*
 * Puts one designer element back into a collection at its stored index and returns a remove
 * memento for that same index, so undo and redo can alternate.
 */
using System;
using System.Linq;
using LandeVio.UI.Designer;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace App.Printing
{
    sealed class InsertElementMemento : CollectionMemento
    {
        private int _indexOfElement;
        private IDesignerElement _element;

        public InsertElementMemento(int indexOfElement, IDesignerElement element)
        {
            _indexOfElement = indexOfElement;
            _element = element;
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            RemoveElementMemento result = new RemoveElementMemento(_indexOfElement);

            // An index past the end, for example 5 in a three-element collection, appends the
            // element instead of failing.
            if (_indexOfElement >= target.Count)
            {
                target.Add(_element);
            }
            else
            {
                target.Insert(_indexOfElement, _element);
            }
            _element.Undelete();

            return result;
        }
    }
}
