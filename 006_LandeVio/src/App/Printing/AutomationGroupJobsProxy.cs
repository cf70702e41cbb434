/*
 * Exposes one AutomationGroupJobs object as editable properties for a designer property grid:
 * Sets, Copies, Pause, Prompt and CustomPrompt, each with localized name, description and category
 * attributes. Every property reads and writes through a static DesignerProperty descriptor, which
 * is handed to the base class's GetProperty and SetProperty along with the wrapped object. Each
 * setter then runs the callback given at construction, so the owner hears about every edit made
 * through the proxy.
 */
using System;
using LandeVio.Data.Model;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace App.Printing
{
    [NotifyPropertyChanged]
    internal sealed class AutomationGroupJobsProxy : NotifyPropertyChangedTransparentProxyBase
    {
        /// <summary>
        /// The descriptors are static and shared by every proxy instance, so each lambda takes the
        /// wrapped object as a parameter instead of capturing one. Each descriptor gets a name
        /// looked up from the string table, a constant value (1 here, false or an empty string
        /// below), and a getter and setter over the model's matching property.
        /// </summary>
        private static readonly DesignerProperty<AutomationGroupJobs, int> SetsProperty =
            new DesignerProperty<AutomationGroupJobs, int>(StringTable.Get(4190), 1, job => job.Sets, (job, value) => job.Sets = value);

        private static readonly DesignerProperty<AutomationGroupJobs, int> CopiesProperty =
            new DesignerProperty<AutomationGroupJobs, int>(StringTable.Get(4199), 1, job => job.Copies, (job, value) => job.Copies = value);

        private static readonly DesignerProperty<AutomationGroupJobs, bool> PromptProperty =
            new DesignerProperty<AutomationGroupJobs, bool>(StringTable.Get(4212), false, job => job.Prompt, (job, value) => job.Prompt = value);

        private static readonly DesignerProperty<AutomationGroupJobs, bool> PauseProperty =
            new DesignerProperty<AutomationGroupJobs, bool>(StringTable.Get(4225), false, job => job.Pause, (job, value) => job.Pause = value);

        private static readonly DesignerProperty<AutomationGroupJobs, string> CustomPromptProperty =
            new DesignerProperty<AutomationGroupJobs, string>(StringTable.Get(4236), string.Empty, job => job.CustomPrompt, (job, value) => job.CustomPrompt = value);

        /// <summary>
        /// Set once in the constructor and never null afterwards. Every property accessor passes it
        /// to the base helpers.
        /// </summary>
        private readonly AutomationGroupJobs target;
        /// <summary>
        /// Not checked for null, so callers must pass a callback: every setter invokes it
        /// unconditionally, and a null delegate would throw at that point.
        /// </summary>
        private readonly Action onChanged;

        public AutomationGroupJobsProxy(AutomationGroupJobs target, Action onChanged)
        {
            // Only the target is validated; a null target fails here, before any property can be
            // used.
            if (target == null)
            {
                throw new ArgumentNullException(StringTable.Get(4173));
            }

            this.target = target;
            this.onChanged = onChanged;
        }

        [LocalizedDisplayName("PropertiesDictionary.NameSets")]
        [LocalizedDescription("PropertiesDictionary.DescSets")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        public int Sets
        {
            get
            {
                return this.GetProperty<AutomationGroupJobs, int>(SetsProperty, this.target);
            }
            set
            {
                // SetProperty runs before the callback, so the callback only runs once the base
                // helper has returned for the new value.
                this.SetProperty<AutomationGroupJobs, int>(SetsProperty, this.target, value);
                // This runs on every assignment, including one that sets the same value again,
                // because no comparison is made here.
                this.onChanged.Invoke();
            }
        }

        [LocalizedDescription("PropertiesDictionary.DescCopies")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        [LocalizedDisplayName("PropertiesDictionary.NameCopies")]
        public int Copies
        {
            get
            {
                return this.GetProperty<AutomationGroupJobs, int>(CopiesProperty, this.target);
            }
            set
            {
                this.SetProperty<AutomationGroupJobs, int>(CopiesProperty, this.target, value);
                this.onChanged.Invoke();
            }
        }

        [LocalizedDescription("PropertiesDictionary.DescPause")]
        [LocalizedDisplayName("PropertiesDictionary.NamePause")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        public bool Pause
        {
            get
            {
                return this.GetProperty<AutomationGroupJobs, bool>(PauseProperty, this.target);
            }
            set
            {
                this.SetProperty<AutomationGroupJobs, bool>(PauseProperty, this.target, value);
                this.onChanged.Invoke();
            }
        }

        /// <summary>
        /// Backed by PromptProperty and the model's Prompt flag. Its setter follows the same
        /// write-then-notify order as the others.
        /// </summary>
        [LocalizedDescription("PropertiesDictionary.DescQuantity")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        [LocalizedDisplayName("PropertiesDictionary.NameQuantity")]
        public bool Prompt
        {
            get
            {
                return this.GetProperty<AutomationGroupJobs, bool>(PromptProperty, this.target);
            }
            set
            {
                this.SetProperty<AutomationGroupJobs, bool>(PromptProperty, this.target, value);
                this.onChanged.Invoke();
            }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameCustomPrompt")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        [LocalizedDescription("PropertiesDictionary.DescCustomPrompt")]
        public string CustomPrompt
        {
            get
            {
                return this.GetProperty<AutomationGroupJobs, string>(CustomPromptProperty, this.target);
            }
            set
            {
                // The value goes to the base helper unchanged; nothing here turns null into an
                // empty string.
                this.SetProperty<AutomationGroupJobs, string>(CustomPromptProperty, this.target, value);
                this.onChanged.Invoke();
            }
        }
    }
}
