/*
 * Unity container extension that empties the context's build plan strategy list when it
 * initialises. ReplaceBehaviourExtensionsWithSafeExtension adds it ahead of every other extension.
 */
namespace LandeVio.UI.Extensions
{
    using Microsoft.Practices.Unity;

    public sealed class UnityClearBuildPlanStrategies : UnityContainerExtension
    {
        #region Protected Methods

        protected override void Initialize()
        {
            Context.BuildPlanStrategies.Clear();
        }

        #endregion
    }
}
