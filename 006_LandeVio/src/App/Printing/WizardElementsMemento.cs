using System.Collections.Generic;
using System.Linq;
using LandeVio.Core;
using LandeVio.UI;

namespace App.Printing
{
    /// <summary>
    /// Undo step of the label wizard: a copy of the element list as it was when the step was
    /// taken. Restoring puts that copy back and returns a step holding the list it replaced.
    /// </summary>
    internal sealed class WizardElementsMemento : IMemento<IList<WizardElement>>
    {
        private readonly List<WizardElement> elements;

        public WizardElementsMemento(IEnumerable<WizardElement> elements)
        {
            this.elements = elements.ToList();
        }

        public IMemento<IList<WizardElement>> Restore(IList<WizardElement> target)
        {
            var current = new WizardElementsMemento(target);

            target.Clear();
            foreach (var element in this.elements)
            {
                target.Add(element);
            }

            return current;
        }
    }
}
