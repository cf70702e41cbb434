/*
 * Storage contract for print automation: jobs, groups and the link records joining them, with
 * create, update and delete for each. It also offers lookups by id or group name, and reads that
 * pair each group-job link with its job.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LandeVio.Data.Model;

namespace LandeVio.UI.Printing
{
    public interface IPrintAutomationDataProvider
    {
        ObservableCollection<AutomationJob> AllAutomationJobs();

        ObservableCollection<AutomationGroup> AllAutomationGroups();
        /// <summary>
        /// Jobs and groups are addressed by integer ids, except GetGroupByName.
        /// </summary>
        ObservableCollection<AutomationGroupJobs> AllAutomationJobsForAutomationGroup(int groupId);
        AutomationGroup GetGroupByName(string name);
        void CreateJob(AutomationJob job);
        void UpdateJob(AutomationJob job);
        void DeleteJob(int jobId);
        void CreateGroup(AutomationGroup group);
        void UpdateGroup(AutomationGroup group);
        void DeleteGroup(int groupId);
        void DeleteGroupJobs(int groupId);
        void AddJobToGroup(int jobId, int groupId);
        void DeleteJobFromGroup(int jobId, int groupId);
        /// <summary>
        /// Removes a job's links to every group, while DeleteJobFromGroup removes just one.
        /// </summary>
        void DeleteJobFromAllGroups(int jobId);
        void UpdateGroupJob(AutomationGroupJobs groupJob);
        /// <summary>
        /// Both return dictionaries keyed by the link record, with the job as value.
        /// GetSingleGroupJob narrows this to one group and job.
        /// </summary>
        IDictionary<AutomationGroupJobs, AutomationJob> GetGroupJobs(AutomationGroup group);
        IDictionary<AutomationGroupJobs, AutomationJob> GetSingleGroupJob(int groupId, int jobId);
    }
}
