/*
 * Group container contract: ChildElements lists members, AddToGroup and RemoveAllFromGroup change
 * membership, and ApplyChildren works on the current children.
 */
using System.Collections.Generic;

namespace LandeVio.UI.Designer.Containers
{
    public interface IGroupShape
    {
        IEnumerable<IDesignerElement> ChildElements { get; }
        void AddToGroup(IEnumerable<IDesignerElement> elements);
        void RemoveAllFromGroup();
        void ApplyChildren();
    }
}
