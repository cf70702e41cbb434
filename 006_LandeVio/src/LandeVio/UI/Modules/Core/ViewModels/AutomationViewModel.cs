using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using App.Printing;
using Microsoft.Practices.Unity;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs;
using LandeVio.Data.Model;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// An automation group with the jobs it holds, shown as one node of the automation tree.
    /// </summary>
    public sealed class AutomationFamily
    {
        public AutomationFamily(AutomationGroup group)
        {
            Group = group;
            Members = new ObservableCollection<AutomationFamilyMember>();
        }

        public AutomationGroup Group { get; private set; }

        public string Name { get { return Group.Name; } }

        public ObservableCollection<AutomationFamilyMember> Members { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The automation document: the groups with their jobs on the left, all jobs on the right;
    /// dragging a job onto a group adds it to that group.
    /// </summary>
    public sealed class AutomationViewModel : DockingWindowViewModelBase<AutomationView>
    {
        private readonly IPrintAutomationDataProvider dataProvider;
        private readonly IPrintAutomationPrintEngine printEngine;
        private readonly ObservableCollection<AutomationFamily> families = new ObservableCollection<AutomationFamily>();

        public AutomationViewModel(IUnityContainer container, IDockSiteViewModel dockSiteViewModel)
            : base(container, new AutomationView(container, dockSiteViewModel.View))
        {
            dataProvider = container.Resolve<IPrintAutomationDataProvider>();
            printEngine = container.Resolve<IPrintAutomationPrintEngine>();
            AddGroupCommand = new RelayCommand(p => AddGroup());
            AddJobCommand = new RelayCommand(p => AddJob());
            PrintJobCommand = new RelayCommand(p => printEngine.PrintSingleJob(SelectedJob, new PrintAutomationContext(1, 1, false, false, SelectedJob.Name, SelectedJob.Printer)), p => SelectedJob != null);
            PrintGroupCommand = new RelayCommand(p => printEngine.PrintGroupJobs(dataProvider.GetGroupJobs(SelectedFamily.Group)), p => SelectedFamily != null);
            PrintGroupByNameCommand = new RelayCommand(p => PrintGroupByName());
            Jobs = dataProvider.AllAutomationJobs();
            foreach (var group in dataProvider.AllAutomationGroups())
            {
                var family = new AutomationFamily(group);
                foreach (var pair in dataProvider.GetGroupJobs(group))
                {
                    family.Members.Add(new AutomationFamilyMember { Id = pair.Key.Id, GroupId = group.Id, JobId = pair.Value.Id, Name = pair.Value.Name });
                }
                families.Add(family);
            }

            View.AutomationJobsGrid.IsReadOnly = true;
            View.AutomationJobsGrid.ItemsSource = Jobs;
            View.AutomationJobsGrid.SelectionChanged += (s, e) =>
            {
                var job = View.AutomationJobsGrid.SelectedItem as AutomationJob;
                View.DetailTextBox.Text = job == null ? string.Empty : job.Description;
                if (job != null)
                {
                    EventAggregator.GetEvent<SharedTypeEvent>().Publish(new AutomationJobProxy(job, () => dataProvider.UpdateJob(job)));
                }
            };
            // A group or one of its jobs chosen in the tree goes to the property grid; edits are saved.
            View.GroupTreeView.SelectedItemChanged += (s, e) =>
            {
                var member = e.NewValue as AutomationFamilyMember;
                var groupJob = member == null ? null : dataProvider.GetSingleGroupJob(member.GroupId, member.JobId).Keys.FirstOrDefault();
                if (groupJob != null)
                {
                    EventAggregator.GetEvent<ObjectEvent>().Publish(new AutomationGroupJobsProxy(groupJob, () => dataProvider.UpdateGroupJob(groupJob)));
                }
                else if (SelectedFamily != null)
                {
                    var group = SelectedFamily.Group;
                    EventAggregator.GetEvent<NamedTypeEvent>().Publish(new AutomationGroupProxy(group, () => dataProvider.UpdateGroup(group)));
                }
            };
            View.DetailTextBox.IsReadOnly = true;
            View.FilterTextBox.TextChanged += (s, e) => ShowFamilies(View.FilterTextBox.Text);
            ShowFamilies(string.Empty);
        }

        public ObservableCollection<AutomationJob> Jobs { get; private set; }

        public ICommand AddGroupCommand { get; private set; }
        public ICommand AddJobCommand { get; private set; }
        public ICommand PrintJobCommand { get; private set; }
        public ICommand PrintGroupCommand { get; private set; }
        public ICommand PrintGroupByNameCommand { get; private set; }

        private AutomationJob SelectedJob
        {
            get { return View.AutomationJobsGrid.SelectedItem as AutomationJob; }
        }

        private AutomationFamily SelectedFamily
        {
            get { var item = View.GroupTreeView.SelectedItem as TreeViewItem; return item == null ? null : item.Header as AutomationFamily; }
        }

        protected override string ViewName
        {
            get { return LandeVio.UI.Core.Resources.Strings.General.Automation; }
        }

        /// <summary>
        /// Adds the job to the group, in the database and in the tree; a job already in the group
        /// is not added twice.
        /// </summary>
        public void AddJobToGroup(AutomationFamily family, AutomationJob job)
        {
            if (family.Members.Any(m => m.JobId == job.Id))
            {
                return;
            }
            dataProvider.AddJobToGroup(job.Id, family.Group.Id);
            family.Members.Add(new AutomationFamilyMember { GroupId = family.Group.Id, JobId = job.Id, Name = job.Name });
        }

        private void AddGroup()
        {
            using (var dialog = new AddAutomationGroupViewModel())
            {
                Container.Resolve<IModalDialogService>().ShowDialog(dialog);
                if (dialog.DialogResult == true)
                {
                    var group = new AutomationGroup { Name = dialog.Name, Description = dialog.Description };
                    dataProvider.CreateGroup(group);
                    families.Add(new AutomationFamily(group));
                    ShowFamilies(View.FilterTextBox.Text);
                }
            }
        }

        private void AddJob()
        {
            using (var dialog = Container.Resolve<AddAutomationJobViewModel>())
            {
                Container.Resolve<IModalDialogService>().ShowDialog(dialog);
                if (dialog.DialogResult == true)
                {
                    var job = new AutomationJob { Name = dialog.Name, Description = dialog.Description, TemplatePath = dialog.TemplatePath, TablePath = dialog.TablePath, Printer = dialog.PrinterName };
                    dataProvider.CreateJob(job);
                    Jobs = dataProvider.AllAutomationJobs();
                    View.AutomationJobsGrid.ItemsSource = Jobs;
                }
            }
        }

        /// <summary>
        /// Asks for a group name (typed or scanned) and prints that group's jobs.
        /// </summary>
        private void PrintGroupByName()
        {
            using (var dialog = new InputAutomationGroupViewModel())
            {
                Container.Resolve<IModalDialogService>().ShowDialog(dialog);
                var family = families.FirstOrDefault(f => f.Name == dialog.GroupName);
                if (dialog.DialogResult == true && family != null)
                {
                    printEngine.PrintGroupJobs(dataProvider.GetGroupJobs(family.Group));
                }
            }
        }

        /// <summary>
        /// Shows the groups whose name contains the filter text (case-insensitive).
        /// </summary>
        private void ShowFamilies(string filter)
        {
            var tree = View.GroupTreeView;
            tree.Items.Clear();
            foreach (var family in families.Where(f => string.IsNullOrEmpty(filter) || (f.Name ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                tree.Items.Add(new TreeViewItem { Header = family, ItemsSource = family.Members, DisplayMemberPath = "Name" });
            }
        }
    }
}
