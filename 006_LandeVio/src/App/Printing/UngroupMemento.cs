using System.Collections.Generic;
using System.Linq;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Containers;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace App.Printing
{
    /// <summary>
    /// Splits the group at the given index (else the one at the end of the collection) back into
    /// its members, using the dictionary of grouped elements.
    /// </summary>
    sealed class UngroupMemento : CollectionMemento
    {
        private DesignerElementGroupDictionary _dict;
        private int _index;

        public UngroupMemento(DesignerElementGroupDictionary dict, int index = -1)
        {
            _dict = dict;
            _index = index;
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            // A group just made is the last element; a regrouped one is where it was put back (found
            // by place, as an undo point in between rebuilds the elements).
            int index = _index < 0 ? target.Count - 1 : _index;
            IDesignerElement element = target[index];
            // A group rebuilt by an undo point (or a file) knows its members only through its shape.
            if (!_dict.ContainsKey(element)) _dict.Add(element, new DesignerElementCollection(((IGroupShape)element.Shape).ChildElements));
            // Built before anything changes so it captures the group's members while the
            // dictionary entry still exists.
            RegroupMemento result = new RegroupMemento(index, element, _dict);

            target.RemoveAt(index);
            DesignerElementCollection dec = _dict[element];
            IGroupShape grpShape = element.Shape as IGroupShape;
            grpShape.RemoveAllFromGroup();

            bool result2 = _dict.Remove(element);

            // Members go back at the end of the collection, not at the group's former position.
            target.AddRange(dec);

            element.Select();
            element.Delete();

            return result;
        }
    }
}
