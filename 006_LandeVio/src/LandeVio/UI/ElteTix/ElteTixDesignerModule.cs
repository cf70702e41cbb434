/*
 * This Prism module registers, during Initialize, the designer context and the mode-specific shape
 * and property classes with the shared Unity container.
 */
using App.Printing;
using LandeVio.UI.ElteTix.Shapes;
using Microsoft.Practices.Unity;
using LandeVio.UI.ElteTix.Properties;
using Microsoft.Practices.Prism.Modularity;

namespace LandeVio.UI.ElteTix
{
    public sealed class ElteTixDesignerModule : IModule
    {
        private readonly IUnityContainer container;

        public ElteTixDesignerModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            RegisterTypes();
        }

        /// <summary>
        /// Each text mode registers a shape and a property set under the same name, ElteTixModes
        /// value as a string, so both resolve with one key.
        /// </summary>
        private void RegisterTypes()
        {
            // This registration has no name and uses Unity's default lifetime, which creates a new
            // ElteTixDesignerContext on each resolve.
            container.RegisterType<IMBossDesignerContext, ElteTixDesignerContext>();
            // Each key is the ToString of an ElteTixModes value, so renaming an enum member
            // changes its key. Code that resolves by mode name must use the same string. A later
            // registration with the same type and name replaces an earlier one.
            container.RegisterType<IMBossShape, ElteTixTextConstantShape>(ElteTixModes.Constant.ToString());
            container.RegisterType<IMBossShape, ElteTixTextTableShape>(ElteTixModes.Table.ToString());
            container.RegisterType<IMBossShape, ElteTixTextDateShape>(ElteTixModes.Date.ToString());
            container.RegisterType<IMBossShape, ElteTixTextIncrementalShape>(ElteTixModes.Incremental.ToString());
            container.RegisterType<ElteTixBaseProperties, ElteTixTextConstantProperties>(ElteTixModes.Constant.ToString());
            container.RegisterType<ElteTixBaseProperties, ElteTixTextTableProperties>(ElteTixModes.Table.ToString());
            container.RegisterType<ElteTixBaseProperties, ElteTixTextDateProperties>(ElteTixModes.Date.ToString());
            container.RegisterType<ElteTixBaseProperties, ElteTixTextIncrementalProperties>(ElteTixModes.Incremental.ToString());
        }
    }
}
