using System.Collections.Generic;
using System.Linq;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Containers;
using LandeVio.Core;
using Microsoft.Practices.Unity;

namespace App.Printing
{
    /// <summary>
    /// Splits the group at the end of the collection back into its members, using the dictionary of
    /// grouped elements.
    /// </summary>
    sealed class UngroupMemento : CollectionMemento
    {
        private DesignerElementGroupDictionary _dict;

        public UngroupMemento(DesignerElementGroupDictionary dict)
        {
            _dict = dict;
        }

        public override IMemento<DesignerElementCollection> Restore(DesignerElementCollection target)
        {
            // Assumes the group is the last element; an empty collection makes this index -1 and
            // the lookup fails.
            int index = target.Count - 1;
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
