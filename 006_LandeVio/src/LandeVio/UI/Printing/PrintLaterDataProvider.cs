/*
 * Gives the print-later screens their print jobs, groups and group-to-job links, using three
 * repositories resolved once from a Unity container and kept for the provider's lifetime. The
 * collection methods wrap a repository query in an EfObservableCollection that is also handed the
 * repository it came from. Each write method changes the entity or repository, then calls
 * SaveChanges on that same repository, so every call is persisted at once. A group's links refer
 * to print jobs only by JobId, and GetGroupJobs resolves those ids back to jobs. DeleteGroup
 * removes only the group row; its links are removed separately through DeleteGroupJobs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Unity;
using LandeVio.Data;
using LandeVio.Data.Model;

namespace LandeVio.UI.Printing
{
    public sealed class PrintLaterDataProvider : IPrintLaterDataProvider
    {
        private readonly PrintJobRepository _printJobRepository;
        private readonly PrintGroupRepository _printGroupRepository;
        private readonly PrintGroupJobRepository _printGroupJobRepository;

        /// <summary>
        /// UpdateGroupJob and UpdateJob only set properties and then call SaveChanges, so the
        /// entity passed to them has to come from these same repository instances for the change to
        /// be saved.
        /// </summary>
        public PrintLaterDataProvider(IUnityContainer container)
        {
            _printJobRepository = container.Resolve<PrintJobRepository>();
            _printGroupRepository = container.Resolve<PrintGroupRepository>();
            _printGroupJobRepository = container.Resolve<PrintGroupJobRepository>();
        }

        public ObservableCollection<PrintJob> AllPrintJobs()
        {
            // The collection is given the repository as well as the rows, so it stays bound to the
            // repository that produced them.
            var collection = new EfObservableCollection<PrintJob>(_printJobRepository.GetAll(), _printJobRepository);
            return collection;
        }

        public ObservableCollection<Group> AllGroups()
        {
            var collection = new EfObservableCollection<Group>(_printGroupRepository.GetAll(), _printGroupRepository);
            return collection;
        }

        public ObservableCollection<GroupJob> AllJobsForGroup(int id)
        {
            // Only links whose GroupId equals the given id are included.
            var collection = new EfObservableCollection<GroupJob>(_printGroupJobRepository.Find(x => x.GroupId == id), _printGroupJobRepository);
            return collection;
        }

        public Group GetGroupByName(string name)
        {
            // The match ignores case under the invariant culture, so "Labels" finds a group stored
            // as "LABELS".
            return _printGroupRepository.First(x => x.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        public void CreateGroup(Group group)
        {
            _printGroupRepository.Add(group);
            _printGroupRepository.SaveChanges();
        }

        /// <summary>
        /// These three values drive PrintLaterPrintEngine: Sets is how many times the job is
        /// printed, Prompt asks for that count before printing, and Pause asks for confirmation
        /// first.
        /// </summary>
        public void UpdateGroupJob(GroupJob job, short sets, bool prompt, bool pause)
        {
            job.Sets = sets;
            job.Prompt = prompt;
            job.Pause = pause;
            _printGroupJobRepository.SaveChanges();
        }

        public void DeleteGroup(Group group)
        {
            _printGroupRepository.Delete(group);
            _printGroupRepository.SaveChanges();
        }

        public void DeleteGroupJobs(Group group)
        {
            var groupJobs = _printGroupJobRepository.Find(x => x.GroupId == group.Id);
            
            // Every link is marked for deletion, and one SaveChanges after the loop commits them
            // all together.
            foreach (var groupJob in groupJobs)
            {
                _printGroupJobRepository.Delete(groupJob);
            }

            _printGroupJobRepository.SaveChanges();
        }

        public void AddJobToGroup(GroupJob groupJob)
        {
            _printGroupJobRepository.Add(groupJob);
            _printGroupJobRepository.SaveChanges();
        }

        public void DeleteJobFromGroup(GroupJob job)
        {
            _printGroupJobRepository.Delete(job);
            _printGroupJobRepository.SaveChanges();
        }

        public PrintJob FetchJobById(int id)
        {
            // Null when the job was deleted while a group still names it.
            var job = _printJobRepository.Find(x => x.Id == id).FirstOrDefault();
            return job;
        }

        public void UpdateJob(PrintJob job, string name, string description, string printer)
        {
            job.Name = name;
            job.Description = description;
            job.Printer = printer;
            _printJobRepository.SaveChanges();
        }

        public void DeleteJob(PrintJob job)
        {
            _printJobRepository.Delete(job);
            _printJobRepository.SaveChanges();
        }

        /// <summary>
        /// A null group returns an empty dictionary. Otherwise each link is looked up by JobId, and
        /// links whose job no longer exists are skipped. For example, three links where one job was
        /// deleted give two entries.
        /// </summary>
        public IDictionary<GroupJob, PrintJob> GetGroupJobs(Group group)
        {
            var result = new Dictionary<GroupJob, PrintJob>();

            if (group == null)
            {
                return result;
            }

            var groupJobs = _printGroupJobRepository.Find(x => x.GroupId == group.Id);

            foreach (var groupJob in groupJobs)
            {
                var job = _printJobRepository.Find(x => x.Id == groupJob.JobId).FirstOrDefault();
                if (job != null)
                {
                    result.Add(groupJob, job);   
                }
            }

            return result;
        }
    }
}
