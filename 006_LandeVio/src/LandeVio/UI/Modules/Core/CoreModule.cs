/*
 * Prism module that, when initialized, fills the Unity container with the view models and places
 * the main shell views. It registers the view-model types first. It then attaches the ribbon, dock
 * site and status bar views to named regions and docks the properties and message panels into the
 * dock site's view. Finally it requests a serializer for LineStyle. The container comes in through
 * the constructor and is used by every step.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LandeVio.UI.Modules.Core.ViewModels;

using LandeVio.UI.Designer;

namespace LandeVio.UI.Modules.Core
{
   /// <summary>
    /// Core module.
    /// </summary>
    public sealed class CoreModule : IModule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreModule"/> class.
        /// </summary>
        /// <param name="container">A unity container.</param>
        public CoreModule(IUnityContainer container)
        {
            m_container = container;
        }

        #endregion



        #region Public methods
        
        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
            RegisterTypes( );
        }
      
        #endregion



        #region Private methods

        /// <summary>
        /// Registers the types.
        /// </summary>
        private void RegisterTypes()
        {
            // ContainerControlledLifetimeManager keeps one instance per container, so the dock
            // site view model resolved for the region and the one docked into below are the same
            // object.
            m_container.RegisterType<IDockSiteViewModel, DockSiteViewModel>(new ContainerControlledLifetimeManager());
            m_container.RegisterType<PropertiesViewModel>(new ContainerControlledLifetimeManager());
            m_container.RegisterType<RibbonViewModel>(new ContainerControlledLifetimeManager());
            m_container.RegisterType<StatusBarViewModel>(new ContainerControlledLifetimeManager());
         
            // These have no lifetime manager, so each Resolve builds a new instance.
            m_container.RegisterType<ITableViewModel, TableViewModel>();
            m_container.RegisterType<IDesignerViewModel, DesignerViewModel>();
            m_container.RegisterType<IScriptEditorViewModel, ScriptEditorViewModel>();
            m_container.RegisterType<IMBossDesignerViewModel, ElteTixDesignerViewModel>();
            m_container.RegisterType<IXmtEditorViewModel, XmtEditorViewModel>();

            var regionManager = m_container.Resolve<IRegionManager>();
            // The lambdas defer resolution until the region manager asks for the view.
            regionManager.RegisterViewWithRegion(InfragisticsAppLayout.Regions.Ribbon, () => m_container.Resolve<RibbonViewModel>().View);
            regionManager.RegisterViewWithRegion(InfragisticsAppLayout.Regions.DockSite, () => m_container.Resolve<IDockSiteViewModel>().View);
            regionManager.RegisterViewWithRegion(InfragisticsAppLayout.Regions.StatusBar, () => m_container.Resolve<StatusBarViewModel>().View);

            var dockSiteManager = m_container.Resolve<IDockSiteViewModel>();
            var properties = m_container.Resolve<PropertiesViewModel>();
            // The properties panel goes on the right edge of the dock site's view, which is the
            // view shown in the DockSite region.
            properties.Dock(dockSiteManager.View, QuaneniaSoftware.Windows.Controls.Docking.Direction.Right);
            // The log panel shows what the program logs; it waits hidden at the bottom edge.
            var messages = m_container.Resolve<MessageViewModel>();
            messages.Dock(dockSiteManager.View, QuaneniaSoftware.Windows.Controls.Docking.Direction.Bottom);
            messages.AutoHide();

           // This runs after the view setup.
           RegisterXmlSerializers();
        }

        private void RegisterXmlSerializers()
        {
           var lineStyleSerializer = LandeVio.Core.Extensions.LandeVioXmlSerializerFactory.GetForType(typeof (LineStyle));
        }

      #endregion



      #region Private Fields

        /// <summary>
        /// Set once in the constructor and read by every registration and resolution step.
        /// </summary>
        private readonly IUnityContainer m_container;

      #endregion
    }
}
