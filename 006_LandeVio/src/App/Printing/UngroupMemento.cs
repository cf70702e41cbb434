using System.Collections.Generic;
using System.Linq;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Containers;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace App.Printing
{
    /// <summary>
    /// Splits the given group (else the one at the end of the collection) back into its members,
    /// using the dictionary of grouped elements.
    /// </summary>
    sealed class UngroupMemento : CollectionMemento
    {
        private DesignerElementGroupDictionary _dict;
        private IDesignerElement _group;

        public UngroupMemento(DesignerElementGroupDictionary dict, IDesignerElement group = null)
        {
            _dict = dict;
            _group = group;
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            // A group just made is the last element; a regrouped one is found where it was put back.
            int index = _group == null ? target.Count - 1 : target.IndexOf(_group);
            IDesignerElement element = target[index];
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
