/*
 * Rebuilds a Unity container's extension list. It snapshots the current extensions, removes them
 * all, and then adds the strategy-clearing extension, UnitySafeBehaviorExtension, and the earlier
 * extensions in their original order. Any UnityDefaultBehaviorExtension among the earlier ones is
 * left out.
 */
namespace LandeVio.UI.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Practices.Unity;

    public static class UnityExtensions
    {
        #region Public Methods

        public static void ReplaceBehaviourExtensionsWithSafeExtension(this IUnityContainer container)
        {
            // This reads the container's private "extensions" field. If the container type has no
            // such field, fieldInfo is null and the next line throws.
            FieldInfo fieldInfo = container.GetType().GetField("extensions", BindingFlags.Instance | BindingFlags.NonPublic);

            List<UnityContainerExtension> extensions = (List<UnityContainerExtension>)fieldInfo.GetValue(container);

            // The extensions are copied to an array first, because RemoveAllExtensions changes the
            // list being read.
            UnityContainerExtension[] currentExtensions = extensions.ToArray();

            container.RemoveAllExtensions();

            container.AddExtension(new UnityClearBuildPlanStrategies());
            container.AddExtension(new UnitySafeBehaviorExtension());

            // UnitySafeBehaviorExtension derives from UnityDefaultBehaviorExtension, so on a
            // repeat call the earlier safe extension is dropped and not added twice.
            foreach (UnityContainerExtension currentExtension in currentExtensions)
            {
                if (!(currentExtension is UnityDefaultBehaviorExtension))
                {
                    container.AddExtension(currentExtension);
                }
            }
        }
        #endregion
    }
}
