/*
 * Exposes the Name and Description of one AutomationGroup to a designer property grid, each
 * carrying localized display attributes. Reads and writes go through static DesignerProperty
 * descriptors passed to the base GetProperty and SetProperty together with the wrapped group. Each
 * setter then runs the callback supplied at construction.
 */
using System;
using LandeVio.Data.Model;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace App.Printing
{
    [NotifyPropertyChanged]
    internal sealed class AutomationGroupProxy : NotifyPropertyChangedTransparentProxyBase
    {
        /// <summary>
        /// Static and shared by every proxy instance, so the lambdas take the group as a parameter.
        /// Both descriptors use an empty string as their constant value.
        /// </summary>
        private static readonly DesignerProperty<AutomationGroup, string> NameProperty =
            new DesignerProperty<AutomationGroup, string>(StringTable.Get(4272), string.Empty, group => group.Name, (group, value) => group.Name = value);

        private static readonly DesignerProperty<AutomationGroup, string> DescriptionProperty =
            new DesignerProperty<AutomationGroup, string>(StringTable.Get(4281), string.Empty, group => group.Description, (group, value) => group.Description = value);

        private readonly AutomationGroup target;
        private readonly Action onChanged;

        /// <summary>
        /// A null group throws here. The callback is stored without a check, and both setters
        /// invoke it unconditionally.
        /// </summary>
        public AutomationGroupProxy(AutomationGroup target, Action onChanged)
        {
            if (target == null)
            {
                throw new ArgumentNullException(StringTable.Get(4261));
            }

            this.target = target;
            this.onChanged = onChanged;
        }

        [LocalizedDescription("PropertiesDictionary.DescName")]
        [LocalizedDisplayName("PropertiesDictionary.NameName")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        public string Name
        {
            get
            {
                return this.GetProperty<AutomationGroup, string>(NameProperty, this.target);
            }
            set
            {
                // The write happens first and the callback second, so the owner is told only after
                // SetProperty has returned.
                this.SetProperty<AutomationGroup, string>(NameProperty, this.target, value);
                this.onChanged.Invoke();
            }
        }

        [LocalizedDescription("PropertiesDictionary.DescDescription")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        [LocalizedDisplayName("PropertiesDictionary.NameDescription")]
        public string Description
        {
            get
            {
                return this.GetProperty<AutomationGroup, string>(DescriptionProperty, this.target);
            }
            set
            {
                this.SetProperty<AutomationGroup, string>(DescriptionProperty, this.target, value);
                this.onChanged.Invoke();
            }
        }
    }
}
