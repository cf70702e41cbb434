/*
 * Prints one automation job with a context, or a sequence of group-job links each paired with its
 * job, a shape the data provider's dictionaries already fit.
 */
using System.Collections.Generic;
using LandeVio.Data.Model;

namespace LandeVio.UI.Printing
{
    public interface IPrintAutomationPrintEngine
    {
        void PrintSingleJob(AutomationJob job, PrintAutomationContext context);
        void PrintGroupJobs(IEnumerable<KeyValuePair<AutomationGroupJobs, AutomationJob>> jobs);
    }
}
