/*
 * Gives the printing UI read and write access to automation jobs, automation groups and the link
 * rows that join a job to a group, each held in its own repository. Lists come back as
 * EfObservableCollection instances built from a query result together with the repository it came
 * from. Each change is followed at once by SaveChanges on the repository it touched. Deleting a
 * job or a group saves that deletion first, then removes its link rows in a second save.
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
	/// <summary>
	/// This class handles saving and updating Automation data.
	/// </summary>
	public sealed class PrintAutomationDataProvider : IPrintAutomationDataProvider
	{
		/// <summary>
		/// Three separate repositories; each method saves only the repository it changed, so a call
		/// that touches two of them saves twice.
		/// </summary>
		private readonly AutomationJobsRepository _automationJobsRepository;
		private readonly AutomationGroupRepository _automationGroupRepository;
		private readonly AutomationGroupJobsRepository _automationGroupJobsRepository;

		/// <summary>
		/// Resolves the automation repositories from the container.
		/// </summary>
		/// <param name="container">The container that supplies the repositories.</param>
		public PrintAutomationDataProvider(IUnityContainer container)
		{
			_automationJobsRepository = container.Resolve<AutomationJobsRepository>();
			_automationGroupRepository = container.Resolve<AutomationGroupRepository>();
			_automationGroupJobsRepository = container.Resolve<AutomationGroupJobsRepository>();
		}

		public ObservableCollection<AutomationJob> AllAutomationJobs()
		{
			// The repository is passed along with the result so that the collection has the source
			// it was loaded from.
			return new EfObservableCollection<AutomationJob>(_automationJobsRepository.GetAll(), _automationJobsRepository);
		}

		public ObservableCollection<AutomationGroup> AllAutomationGroups()
		{
			return new EfObservableCollection<AutomationGroup>(_automationGroupRepository.GetAll(), _automationGroupRepository);
		}

		public ObservableCollection<AutomationGroupJobs> AllAutomationJobsForAutomationGroup(int groupId)
		{
			// Only link rows whose GroupId equals groupId are included; the jobs they point to are
			// not loaded.
			return new EfObservableCollection<AutomationGroupJobs>(
				_automationGroupJobsRepository.Find(c => c.GroupId == groupId), _automationGroupJobsRepository);
		}

		public AutomationGroup GetGroupByName(string name)
		{
			// InvariantCulture comparison is case-sensitive, so a stored "Nightly" does not match
			// "nightly".
			return _automationGroupRepository.First(c => c.Name.Equals(name, StringComparison.InvariantCulture));
		}

		public void CreateJob(AutomationJob job)
		{
			_automationJobsRepository.Add(job);
			_automationJobsRepository.SaveChanges();
		}

		public void UpdateJob(AutomationJob job)
		{
			// The argument is not read; this only saves whatever changes are pending in the jobs
			// repository, so edits must be made to an object that repository already holds.
			_automationJobsRepository.SaveChanges();
		}

		public void DeleteJob(int jobId)
		{
			AutomationJob job = _automationJobsRepository.First(c => c.Id == jobId);
			_automationJobsRepository.Delete(job);
			_automationJobsRepository.SaveChanges();
			// Link rows are removed after the job itself has been saved, in their own SaveChanges
			// call.
			DeleteJobFromAllGroups(jobId);
		}

		public void CreateGroup(AutomationGroup group)
		{
			_automationGroupRepository.Add(group);
			_automationGroupRepository.SaveChanges();
		}

		public void UpdateGroup(AutomationGroup group)
		{
			_automationGroupRepository.SaveChanges();
		}

		public void UpdateGroupJob(AutomationGroupJobs groupJob)
		{
			_automationGroupJobsRepository.SaveChanges();
		}

		public IDictionary<AutomationGroupJobs, AutomationJob> GetGroupJobs(AutomationGroup @group)
		{
			Dictionary<AutomationGroupJobs, AutomationJob> dict = new Dictionary<AutomationGroupJobs, AutomationJob>();

			// A null group yields an empty dictionary, not an exception.
			if (group == null) return dict;
			
			IEnumerable<AutomationGroupJobs> jobs = _automationGroupJobsRepository.Find(c => c.GroupId == group.Id);
			foreach (AutomationGroupJobs automationGroupJobse in jobs)
			{
				// One lookup per link row; a row whose JobId matches no job is left out of the
				// result.
				AutomationJob curJob = _automationJobsRepository.Find(c => c.Id == automationGroupJobse.JobId).FirstOrDefault();
				if (curJob != null)
				{
					dict.Add(automationGroupJobse, curJob);
				}
			}
			return dict;
		}

		public IDictionary<AutomationGroupJobs, AutomationJob> GetSingleGroupJob(int groupId, int jobId)
		{
			var dict = new Dictionary<AutomationGroupJobs, AutomationJob> ();

			// Result holds at most one pair: for groupId 3 and jobId 7 it is empty unless both the
			// link (3, 7) and job 7 exist.
			var groupJob =
				_automationGroupJobsRepository.Find(c => c.GroupId == groupId && c.JobId == jobId)
					.FirstOrDefault();
			if (groupJob != null)
			{
				var job = _automationJobsRepository.Find(c=>c.Id == jobId).FirstOrDefault();
				if (job != null)
				{
					dict.Add(groupJob, job);
				}
			}
			return dict;
		}

		public void DeleteGroup(int groupId) 
		{
			AutomationGroup group = _automationGroupRepository.First(c => c.Id == groupId);
			_automationGroupRepository.Delete(group);
			_automationGroupRepository.SaveChanges();
			// As with DeleteJob, the group is saved as deleted before its link rows go.
			DeleteGroupJobs(groupId);
		}

		public void DeleteGroupJobs(int groupId)
		{
			var list = _automationGroupJobsRepository.GetAll().Where(c => c.GroupId == groupId);
			foreach (var automationGroupJobse in list)
			{
				_automationGroupJobsRepository.Delete(automationGroupJobse);
			}
			// All matching rows are marked first, then saved together in one call.
			_automationGroupJobsRepository.SaveChanges();
		}

		public void AddJobToGroup(int jobId, int groupId)
		{
			var groupJobs = new AutomationGroupJobs
			                {
			                	JobId = jobId,
			                	GroupId = groupId
			                };
			// Adds a new link without looking for an existing one with the same pair.
			_automationGroupJobsRepository.Add(groupJobs);
			_automationGroupJobsRepository.SaveChanges();
		}

		/// <summary>
		/// Any exception is passed on to the caller, including when no link matches, so a missing
		/// link is reported.
		/// </summary>
		public void DeleteJobFromGroup(int jobId, int groupId)
		{
			var groupJob = _automationGroupJobsRepository
				.First(c => c.JobId == jobId && c.GroupId == groupId);
			_automationGroupJobsRepository.Delete(groupJob);
			_automationGroupJobsRepository.SaveChanges();
		}

		public void DeleteJobFromAllGroups(int jobId)
		{
			IEnumerable<AutomationGroupJobs> group = _automationGroupJobsRepository.GetAll().Where(c => c.JobId == jobId);

			// Returns without calling SaveChanges when no link row names the job.
			if (!group.Any()) return; // just return if we cannot find any groups containing the job

			foreach (var automationGroupJobse in group)
			{
				 _automationGroupJobsRepository.Delete(automationGroupJobse);
			}
			_automationGroupJobsRepository.SaveChanges();
		}
	}
}
