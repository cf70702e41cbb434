/*
 * Backs a dialog that manages print jobs saved for later printing and named groups of those jobs.
 * The constructor wires each command to a handler. The command's enable check looks at the current
 * selection (CurrentJob, CurrentGroup or CurrentGroupJob), while the handler acts on the
 * collection of selected items passed as the command parameter and keeps only items of the
 * expected type. Handlers write through the data provider and then reload the affected list,
 * replacing the whole ObservableCollection and raising a change notification. Selecting a group
 * reloads its entries. Creating and editing go through modal dialogs resolved from the container,
 * and each dialog is disposed in its own callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using LandeVio.Data.Model;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Printing;

namespace App.Printing
{
    /// <summary>
    /// ViewModel for <see cref="PrintLaterJobsView" />.
    /// </summary>
    internal sealed class PrintLaterJobsViewModel : DialogViewModelBase2<PrintLaterJobsView>
    {
        #region Private fields
        /// <summary>
        /// Every handler that opens a dialog or asks for confirmation resolves what it needs from
        /// this container at the time it runs; nothing resolved is kept between runs.
        /// </summary>
        private readonly IUnityContainer container;
        private readonly IPrintLaterPrintEngine printEngine;
        private readonly IPrintLaterDataProvider dataProvider;
        /// <summary>
        /// The view binds to these lists, and the Load methods replace them as a whole instead of
        /// editing them in place.
        /// </summary>
        private ObservableCollection<PrintJob> printJobs;
        private ObservableCollection<Group> groups;
        private ObservableCollection<GroupJob> groupJobs;
        /// <summary>
        /// The Current* selections drive the enable checks only. AddJobsToGroup also reads
        /// currentGroup and groupJobs directly, for the new entry's group Id and the duplicate
        /// check.
        /// </summary>
        private PrintJob currentJob;
        private Group currentGroup;
        private GroupJob currentGroupJob;
        private ICommand closeCommand;
        private ICommand printCommand;
        private ICommand changeJobCommand;
        private ICommand deleteJobCommand;
        private ICommand addGroupCommand;
        private ICommand deleteGroupCommand;
        private ICommand printGroupCommand;
        private ICommand addJobToGroupCommand;
        private ICommand deleteJobFromGroupCommand;
        private ICommand changeGroupJobCommand;
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="PrintLaterJobsViewModel" /> class.
        /// </summary>
        public PrintLaterJobsViewModel(IUnityContainer container, IPrintLaterDataProvider dataProvider, IPrintLaterPrintEngine printEngine) : base(new PrintLaterJobsView())
        {
            // Only the container is checked here. Every dialog and confirmation the handlers open
            // is resolved through it.
            if ((container == null)) {
                throw new ArgumentNullException(@"container");
            }
            this.container = container;
            this.dataProvider = dataProvider;
            this.printEngine = printEngine;
            // Close has no enable check and ends the dialog with a positive result.
            CloseCommand = new RelayCommand(delegate (object parameter) {
                        CloseWithResult(true);
                    });
            // The enable checks below ignore their parameter and test only the single current
            // item. A command can therefore be enabled while the passed selection holds no items
            // of the expected type; in that case the handler's loop finds nothing to process.
            PrintCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(PrintSelectedJobs), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentJob == null));
                    });
            ChangeJobCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(ChangeJobs), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentJob == null));
                    });
            DeleteJobCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(DeleteJobs), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentJob == null));
                    });
            // Adding a group needs no selection, so no enable check is given.
            AddGroupCommand = new RelayCommand(delegate (object parameter) {
                        AddGroup();
                    });
            DeleteGroupCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(DeleteGroups), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentGroup == null));
                    });
            PrintGroupCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(PrintSelectedGroups), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentGroup == null));
                    });
            // Both a group and a job must be current, since the handler builds every new entry
            // with the current group's Id.
            AddJobToGroupCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(AddJobsToGroup), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentGroup == null)) 
                                    && !((CurrentJob == null));
                    });
            DeleteJobFromGroupCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(DeleteJobsFromGroup), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentGroupJob == null));
                    });
            ChangeGroupJobCommand = new RelayCommand<System.Collections.IEnumerable>(new Action<System.Collections.IEnumerable>(ChangeGroupJobs), delegate (System.Collections.IEnumerable parameter) {
                        return !((CurrentGroupJob == null));
                    });
            // Load the data
            LoadPrintJobs();
            // No group is current yet at this point, so LoadGroupJobs sets GroupJobs to null until
            // a group is selected.
            LoadGroups();
            LoadGroupJobs();
        }
        
        /// <summary>
        /// Gets the close command.
        /// </summary>
        public ICommand CloseCommand
        {
            // Each command is assigned once in the constructor; the private setter keeps callers
            // outside the class from replacing it.
            get
            {
                return closeCommand;
            }
            private set
            {
                closeCommand = value;
            }
        }

        /// <summary>
        /// Gets the print command.
        /// </summary>
        public ICommand PrintCommand
        {
            get
            {
                return printCommand;
            }
            private set
            {
                printCommand = value;
            }
        }

        /// <summary>
        /// Gets the change job command.
        /// </summary>
        public ICommand ChangeJobCommand
        {
            get
            {
                return changeJobCommand;
            }
            private set
            {
                changeJobCommand = value;
            }
        }

        /// <summary>
        /// Gets the delete job command.
        /// </summary>
        public ICommand DeleteJobCommand
        {
            get
            {
                return deleteJobCommand;
            }
            private set
            {
                deleteJobCommand = value;
            }
        }

        /// <summary>
        /// Gets the add group command.
        /// </summary>
        public ICommand AddGroupCommand
        {
            get
            {
                return addGroupCommand;
            }
            private set
            {
                addGroupCommand = value;
            }
        }

        /// <summary>
        /// Gets the delete group command.
        /// </summary>
        public ICommand DeleteGroupCommand
        {
            get
            {
                return deleteGroupCommand;
            }
            private set
            {
                deleteGroupCommand = value;
            }
        }

        /// <summary>
        /// Gets the print group command.
        /// </summary>
        public ICommand PrintGroupCommand
        {
            get
            {
                return printGroupCommand;
            }
            private set
            {
                printGroupCommand = value;
            }
        }

        /// <summary>
        /// Gets the add job to group command.
        /// </summary>
        public ICommand AddJobToGroupCommand
        {
            get
            {
                return addJobToGroupCommand;
            }
            private set
            {
                addJobToGroupCommand = value;
            }
        }

        /// <summary>
        /// Gets the delete job from group command.
        /// </summary>
        public ICommand DeleteJobFromGroupCommand
        {
            get
            {
                return deleteJobFromGroupCommand;
            }
            private set
            {
                deleteJobFromGroupCommand = value;
            }
        }

        /// <summary>
        /// Gets the change group job command.
        /// </summary>
        public ICommand ChangeGroupJobCommand
        {
            get
            {
                return changeGroupJobCommand;
            }
            private set
            {
                changeGroupJobCommand = value;
            }
        }

        /// <summary>
        /// Open modal dialog for creating a group.
        /// </summary>
        private void AddGroup()
        {
            // A fresh dialog service and setup view model are resolved for each new group.
            var d = container.Resolve<IModalDialogService>();
            var viewModel = container.Resolve<PrintLaterGroupSetupViewModel>();
            // A group accepted without editing is named after its creation time, for example
            // 14:03:27.123456. The date is not part of the name, so groups made at the same time
            // of day on different days get the same name.
            viewModel.Name = System.DateTime.Now.ToString("HH:mm:ss.ffffff");
            d.ShowDialog(viewModel, vm =>
            {
                // Only a result of exactly true creates the group; false or an unset result leaves
                // the data unchanged.
                if ((viewModel.DialogResult == true))
                {
                    var group = new Group
                    {
                        Name = viewModel.Name,
                        Description = viewModel.Description
                    };
                    dataProvider
                        .CreateGroup(group);
                    // Reloading replaces Groups with the provider's list, which now includes the
                    // new group.
                    LoadGroups();
                }
                // Disposed whether or not the dialog was accepted.
                viewModel.Dispose();
            });
        }

        /// <summary>
        /// Executes the add job to group command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void AddJobsToGroup(System.Collections.IEnumerable parameter)
        {
            // Selected items that are not PrintJob are skipped.
            foreach (var job in parameter.OfType<PrintJob>())
            {
                // A job already in the current group, matched by job Id, is not added again.
                // groupJobs is the list loaded before this loop and is not refreshed between
                // iterations. It is null only when no group is current, which the enable check
                // rules out.
                if ((groupJobs != null)
                            && groupJobs.Any(existing => existing.JobId == job.Id))
                {
                    continue;
                }
                
                // New entries start with one set, no pause and no prompt, and take the job's name
                // and type. The printer stays on the job and is read from it when the entry is
                // edited.
                var groupJob = new GroupJob
                {
                    GroupId = currentGroup.Id,
                    JobId = job.Id,
                    Name = job.Name,
                    Type = job.Type,
                    Pause = false,
                    Sets = 1,
                    Prompt = false
                };
                    
                dataProvider
                    .AddJobToGroup(groupJob);
            }

            // Reloaded once after the loop, so the list shows every entry added in this run.
            LoadGroupJobs();
        }
        
        /// <summary>
        /// Executes the change job command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void ChangeJobs(System.Collections.IEnumerable parameter)
        {
            var d = container.Resolve<IModalDialogService>();
            foreach (var job in parameter.OfType<PrintJob>())
            {
                // A fresh view model per job, since each callback disposes the one it showed.
                var viewModel = container.Resolve<PrintLaterSetupViewModel>();
                // The dialog is pre-filled with the job's name, description and printer. These
                // three values are the ones passed to UpdateJob on acceptance.
                viewModel.Name = job.Name;
                viewModel.Description = job.Description;
                viewModel.Printer = job.Printer;
                
                d.ShowDialog(viewModel, vm =>
                {
                    // PrintJobs is not reloaded after an update.
                    if ((viewModel.DialogResult == true))
                    {
                        dataProvider
                            .UpdateJob(job, viewModel.Name, viewModel.Description, viewModel.Printer);
                    }
                    viewModel.Dispose();
                });
            }
        }
        
        /// <summary>
        /// Executes the delete job command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void DeleteJobs(System.Collections.IEnumerable parameter)
        {
            var applicationServices = container
                .Resolve<IApplicationServices>();
            // Confirmation is asked once for the whole selection. Declining deletes nothing and
            // skips the reload.
            if (applicationServices.ShowMessageBox(Strings.General.DeleteConfirmation, MessageBoxButton.YesNo))
            {
                foreach (var job in parameter.OfType<PrintJob>()) {
                    // Each job's files are removed before its record, one job at a time, using the
                    // path stored on the job.
                    DeletePrintAssetFiles(job.XpsPath);
                    dataProvider
                        .DeleteJob(job);
                }
                // A single reload after the loop refreshes the list for all deleted jobs.
                LoadPrintJobs();
            }
        }
        
        /// <summary>
        /// Deletes the print file and its data file.
        /// </summary>
        /// <param name="path">The path.</param>
        private static void DeletePrintAssetFiles(string path)
        {
            // Each file is deleted only if it exists, so a job whose files are already gone still
            // reaches the record deletion.
            if (System.IO.File.Exists(path)) {
                System.IO.File.Delete(path);
            }
            
            // The data file sits next to the print file and has the same base name with a .dat
            // extension; for example, jobs\report.xps pairs with jobs\report.dat. For a bare file
            // name, the data file is looked up relative to the current directory.
            var data =
                System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(path),
                    $"{System.IO.Path.GetFileNameWithoutExtension(path)}.dat");
            
            if (System.IO.File.Exists(data)) {
                System.IO.File.Delete(data);
            }
        }
        
        /// <summary>
        /// Executes the delete group command.
        /// </summary>
        /// <param name="selectedGroups">The parameter.</param>
        private void DeleteGroups(System.Collections.IEnumerable selectedGroups)
        {
            var applicationServices = container
                .Resolve<IApplicationServices>();
            // As with jobs, one confirmation covers all selected groups.
            if (applicationServices.ShowMessageBox(Strings.General.DeleteConfirmation, MessageBoxButton.YesNo))
            {
                foreach (var group in selectedGroups.OfType<Group>())
                {
                    // A group's entries are deleted before the group itself, so no entry is left
                    // referring to a group that has been removed.
                    DeleteRelatedData(group);
                    dataProvider
                        .DeleteGroup(group);
                }
                
                // Only Groups is reloaded here; GroupJobs changes when CurrentGroup is set.
                LoadGroups();
            }
        }
        
        /// <summary>
        /// Deletes the jobs that belong to the group.
        /// </summary>
        /// <param name="group">The group.</param>
        private void DeleteRelatedData(Group group)
        {
            // Called by DeleteGroups for each group, just before that group is deleted.
            dataProvider
                .DeleteGroupJobs(group);
        }
        
        /// <summary>
        /// Executes the delete job from group command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void DeleteJobsFromGroup(System.Collections.IEnumerable parameter)
        {
            var applicationServices = container
                .Resolve<IApplicationServices>();
            if (applicationServices.ShowMessageBox(Strings.General.DeleteConfirmation, MessageBoxButton.YesNo))
            {
                // Only GroupJob items in the selection are removed from their group.
                foreach (var job in parameter.OfType<GroupJob>())
                {
                    dataProvider
                        .DeleteJobFromGroup(job);
                }
            }

            // Runs whether or not the deletion was confirmed, so the entry list is refreshed from
            // the provider either way.
            LoadGroupJobs();
        }
        
        /// <summary>
        /// Executes the change group job command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void ChangeGroupJobs(System.Collections.IEnumerable parameter)
        {
            var d = container.Resolve<IModalDialogService>();

            foreach (var job in parameter.OfType<GroupJob>())
            {
                // As in ChangeJobs, a fresh view model is resolved for each entry, so disposing
                // it in the callback does not affect the next entry.
                var viewModel = container.Resolve<PrintLaterGroupJobPropertiesViewModel>();
                viewModel.Name = job.Name;
                // The printer is not stored on the group entry, so it is read from the underlying
                // job; an entry whose job was deleted shows no printer.
                viewModel.Printer = dataProvider.FetchJobById(job.JobId)?.Printer;
                viewModel.Type = job.Type;
                // Sets, prompt and pause are the values passed to UpdateGroupJob. Name, printer
                // and type are shown in the dialog but are not written back.
                viewModel.Sets = job.Sets;
                viewModel.Prompt = job.Prompt;
                viewModel.Pause = job.Pause;
                d.ShowDialog(viewModel, vm =>
                        {
                            if ((viewModel.DialogResult == true))
                            {
                                dataProvider
                                    .UpdateGroupJob(job, viewModel.Sets, viewModel.Prompt, viewModel.Pause);
                                // The entry list is reloaded only after a confirmed change.
                                LoadGroupJobs();
                            }
                            viewModel.Dispose();
                        });
            }
        }
        
        /// <summary>
        /// Executes the print command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void PrintSelectedJobs(System.Collections.IEnumerable parameter)
        {
            // Each selected job goes to the engine separately, in selection order, with no
            // confirmation.
            foreach (var job in parameter.OfType<PrintJob>())
            {
                printEngine
                    .PrintSingleJob(job);
            }
        }
        
        /// <summary>
        /// Executes the print group command.
        /// </summary>
        /// <param name="selectedGroups">The parameter.</param>
        private void PrintSelectedGroups(System.Collections.IEnumerable selectedGroups)
        {
            foreach (var group in selectedGroups.OfType<Group>())
            {
                // A group's entries are fetched from the provider when printing starts, so saved
                // changes to the group are included. Each group is handed to the engine as one
                // batch, one group after another.
                var jobs = dataProvider
                    .GetGroupJobs(group);
                printEngine
                    .PrintGroupJobs(jobs);
            }
        }
        #region Properties
        /// <summary>
        /// Gets or sets the print jobs.
        /// </summary>
        public ObservableCollection<PrintJob> PrintJobs
        {
            get
            {
                return printJobs;
            }
            // The setter raises the notification on every assignment, even for the same value; the
            // Load methods depend on this to refresh the view after replacing a list.
            set
            {
                printJobs = value;
                OnPropertyChanged(@"PrintJobs");
            }
        }
        
        /// <summary>
        /// Gets or sets the print job.
        /// </summary>
        public PrintJob CurrentJob
        {
            get
            {
                return currentJob;
            }
            set
            {
                // The job enable checks read this value.
                currentJob = value;
                OnPropertyChanged(@"CurrentJob");
            }
        }

        /// <summary>
        /// Loads the print jobs.
        /// </summary>
        private void LoadPrintJobs()
        {
            // The provider's list replaces the current one instead of being merged into it.
            PrintJobs = dataProvider
                .AllPrintJobs();
        }
        
        /// <summary>
        /// Loads the groups.
        /// </summary>
        private void LoadGroups()
        {
            Groups = dataProvider
                .AllGroups();
        }
        
        /// <summary>
        /// Loads the jobs of the current group.
        /// </summary>
        private void LoadGroupJobs()
        {
            // With no current group, the entry list becomes null rather than an empty collection.
            GroupJobs = CurrentGroup != null ? dataProvider
                .AllJobsForGroup(CurrentGroup.Id) : null;
        }
        
        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        public ObservableCollection<Group> Groups
        {
            get
            {
                return groups;
            }
            set
            {
                groups = value;
                OnPropertyChanged(@"Groups");
            }
        }
        
        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        public Group CurrentGroup
        {
            get
            {
                return currentGroup;
            }
            set
            {
                // The notification is raised before the entries are reloaded, so listeners of
                // CurrentGroup see the new group while GroupJobs still holds the old entries.
                // Setting null clears GroupJobs.
                currentGroup = value;
                OnPropertyChanged(@"CurrentGroup");
                LoadGroupJobs();
            }
        }
        
        /// <summary>
        /// Gets or sets the group jobs.
        /// </summary>
        public ObservableCollection<GroupJob> GroupJobs
        {
            get
            {
                return groupJobs;
            }
            set
            {
                groupJobs = value;
                OnPropertyChanged(@"GroupJobs");
            }
        }
        
        /// <summary>
        /// Gets or sets the group job.
        /// </summary>
        public GroupJob CurrentGroupJob
        {
            get
            {
                return currentGroupJob;
            }
            set
            {
                // This value enables the delete and change commands for group entries.
                currentGroupJob = value;
                OnPropertyChanged(@"CurrentGroupJob");
            }
        }
        #endregion

    }
}
