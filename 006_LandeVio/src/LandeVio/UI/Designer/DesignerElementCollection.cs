using System.Collections.Generic;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// The elements of a design in z-order (also used for the selection and group members).
    /// </summary>
    public sealed class DesignerElementCollection : List<IDesignerElement>
    {
        public DesignerElementCollection()
        {
        }

        public DesignerElementCollection(IEnumerable<IDesignerElement> elements)
            : base(elements)
        {
        }

        /// <summary>
        /// Removes each of the given elements; returns how many were removed.
        /// </summary>
        public int RemoveRange(IEnumerable<IDesignerElement> elements)
        {
            var removed = 0;
            foreach (var element in new List<IDesignerElement>(elements))
            {
                if (Remove(element))
                {
                    removed++;
                }
            }
            return removed;
        }
    }

    /// <summary>
    /// Group element to the member elements it holds.
    /// </summary>
    public sealed class DesignerElementGroupDictionary : Dictionary<IDesignerElement, DesignerElementCollection>
    {
    }
}
