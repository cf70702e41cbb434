/*
 * Rebuilds a group that was split apart. The stored members go back into the group shape, are
 * recorded in the shared group dictionary, and leave the collection, and the group element returns
 * at its old index. The returned ungroup memento points at the group's new place, so the two
 * mementos alternate.
 */
using System;
using System.Linq;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Containers;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace App.Printing
{
    sealed class RegroupMemento : CollectionMemento
    {
        private int _indexOfElement;
        private IDesignerElement _element;
        private DesignerElementGroupDictionary _dict;
        private DesignerElementCollection _groupElements;

        public RegroupMemento(int indexOfElement,
            IDesignerElement element,
            DesignerElementGroupDictionary dict)
        {
            _indexOfElement = indexOfElement;
            _element = element;
            _dict = dict;
            // Members are read at construction, so the dictionary must already hold this element.
            _groupElements = dict[element];
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            IGroupShape grpShape = _element.Shape as IGroupShape;
            // Members rebuilt by an undo point in between are the last ones, where the ungroup put them.
            if (!_groupElements.All(target.Contains)) _groupElements = new DesignerElementCollection(target.Skip(target.Count - _groupElements.Count));
            grpShape.AddToGroup(_groupElements);

            _dict.Add(_element, new DesignerElementCollection(_groupElements));

            int result2 = target.RemoveRange(_groupElements);

            if (_indexOfElement >= target.Count)
            {
                target.Add(_element);
            }
            else
            {
                target.Insert(_indexOfElement, _element);
            }
            _element.Undelete();
            grpShape.ApplyChildren();

            // The index is searched for because an append leaves the group at the new last place
            // rather than at the stored index.
            return new UngroupMemento(_dict, target.IndexOf(_element));
        }
    }
}
