/*
 * Plain mutable record holding an id, job id, group id and name, with no behavior.
 */
namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class AutomationFamilyMember
    {
        public int Id { get; set; }
        public int JobId { get; set; }
        public int GroupId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Leaves every id at zero and Name null until the properties are set.
        /// </summary>
        public AutomationFamilyMember()
        {
            
        }
    }
}
