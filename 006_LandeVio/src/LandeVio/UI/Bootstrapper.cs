using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows.Controls;
using App.Printing;
using Composite.Wpf.Quanenia;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Data;
using LandeVio.UI.Designer;
using LandeVio.UI.Dialogs;
using LandeVio.UI.ElteTix;
using LandeVio.UI.Extensions;
using LandeVio.UI.Licensing;
using LandeVio.UI.Logging;
using LandeVio.UI.Modules.Core;
using LandeVio.UI.Printing;
using LandeVio.UI.Scripting;

namespace LandeVio.UI
{
    /// <summary>
    /// Builds the Unity container, registers the services, the settings and the region adapters,
    /// initialises the modules and shows the shell.
    /// </summary>
    public sealed class Bootstrapper
    {
        public const string ConnectionStringName = "Sql";
        public const string AutomationConnectionStringName = "SqlAutomation";

        public IUnityContainer Container { get; private set; }

        public void Run()
        {
            // |DataDirectory| in the connection string is the folder the network settings dialog
            // also uses for the single user database.
            var dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "MediaFactory");
            Directory.CreateDirectory(dataDirectory);
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            Container = new UnityContainer();
            Container.ReplaceBehaviourExtensionsWithSafeExtension();
            RegisterSettings(Container, ConfigurationManager.AppSettings, ConfigurationManager.ConnectionStrings[ConnectionStringName], ConfigurationManager.ConnectionStrings[AutomationConnectionStringName]);
            RegisterServices(Container);
            RegisterPresentation(Container);
            var services = Container.Resolve<IApplicationServices>();
            services.RestorePathSettings();
            // The script editor writes into the script folder, which a first start has not made.
            ApplicationServices.VerifyFolderExists(Container.Resolve<string>(PathNames.ScriptPath));
            // What the network settings dialog saved takes effect at the next start.
            Container.RegisterInstance<ConnectionStringSettings>(services.GetConnectionStringSettings());
            Container.RegisterInstance<ConnectionStringSettings>(AutomationConnectionStringName, services.GetAutomationConnectionStringSettings());

            var shell = Container.Resolve<Shell>();
            // The folders the options dialog set are kept for the next start.
            shell.Closed += (s, e) => services.SavePathSettings();
            RegionManager.SetRegionManager(shell, Container.Resolve<IRegionManager>());
            RegionManager.UpdateRegions();
            System.Windows.Application.Current.MainWindow = shell;

            InitializeModules(Container);

            shell.Show();
            RunStartupScripts(Container);
        }

        /// <summary>
        /// Runs the macros marked to run at startup; a failing macro is reported and the rest run.
        /// </summary>
        private static void RunStartupScripts(IUnityContainer container)
        {
            var services = container.Resolve<IApplicationServices>();
            var runner = container.Resolve<IScriptRunner>();
            foreach (var script in services.GetStartupScripts())
            {
                try
                {
                    runner.Run(script);
                }
                catch (Exception e)
                {
                    services.ShowMessageBox(Strings.General.ScriptExecutionError + e.Message, System.Windows.MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// Registers the named values the code resolves: folders (from the settings file, by
        /// default under the user's documents), file filters, the log folder name and the
        /// connection settings.
        /// </summary>
        public static void RegisterSettings(IUnityContainer container, NameValueCollection appSettings, ConnectionStringSettings connection, ConnectionStringSettings automationConnection = null)
        {
            var root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LandeVio");
            Func<string, string, string> path = (key, folder) =>
            {
                var value = appSettings[key];
                return string.IsNullOrEmpty(value) ? Path.Combine(root, folder) : Environment.ExpandEnvironmentVariables(value);
            };

            // The print log's folder, named in the settings file, lies under the user's documents.
            container.RegisterInstance<string>("logRootName", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), appSettings["logRootName"] ?? "LandeVio"));
            container.RegisterInstance<string>(PathNames.WorkingPath, path(PathNames.WorkingPath, "Labels"));
            container.RegisterInstance<string>(PathNames.XmtSearchPath, path(PathNames.XmtSearchPath, "Xmt"));
            container.RegisterInstance<string>("XmtFolder", path("XmtFolder", "Xmt"));
            container.RegisterInstance<string>(PathNames.ImagePath, path(PathNames.ImagePath, "Images"));
            container.RegisterInstance<string>(PathNames.PrintLaterPath, path(PathNames.PrintLaterPath, "PrintLater"));
            container.RegisterInstance<string>(PathNames.ScriptPath, path(PathNames.ScriptPath, "Scripts"));
            // The script editor saves under BasePath and the macro dialog lists DataPath: both are
            // the script folder, which the options dialog sets as ScriptPath.
            container.RegisterType<string>("BasePath", new InjectionFactory(c => c.Resolve<string>(PathNames.ScriptPath)));
            container.RegisterType<string>("DataPath", new InjectionFactory(c => c.Resolve<string>(PathNames.ScriptPath)));
            // Print-later jobs are archived in the print-later folder the options dialog sets.
            container.RegisterType<string>("ArchiveDirectory", new InjectionFactory(c => c.Resolve<string>(PathNames.PrintLaterPath)));
            // The image file dialog starts in the image folder the options dialog sets.
            container.RegisterType<string>("BrowseDirectory", new InjectionFactory(c => c.Resolve<string>(PathNames.ImagePath)));
            // The file dialogs start in the working folder, also once the options dialog or the
            // saved settings change it.
            container.RegisterType<string>(ResolverKeys.StartPathKey, new InjectionFactory(c => c.Resolve<string>(PathNames.WorkingPath)));
            container.RegisterType<string>(Literal.StartupDirectory, new InjectionFactory(c => c.Resolve<string>(PathNames.WorkingPath)));
            container.RegisterType<string>(StringLookup.Get(366), new InjectionFactory(c => c.Resolve<string>(PathNames.WorkingPath)));
            // The folder the dBase label conversion's Browse starts in.
            container.RegisterInstance<string>("labelConverterFilter", path("labelConverterFilter", "Labels"));
            container.RegisterInstance<string>("StringLandevioTemplateFilter", appSettings["StringLandevioTemplateFilter"] ?? "LandeVio template");
            container.RegisterInstance<string>("StringImageFilter", appSettings["StringImageFilter"] ?? "Image");
            container.RegisterInstance<string>("AutomationTemplateSelect", appSettings["AutomationTemplateSelect"] ?? "Select template");

            // The label library and print later use the main connection, the automation
            // repositories their own.
            container.RegisterInstance<ConnectionStringSettings>(connection ?? new ConnectionStringSettings(ConnectionStringName, "Data Source=|DataDirectory|\\MediaFactory.db", "System.Data.SQLite"));
            container.RegisterInstance<ConnectionStringSettings>(AutomationConnectionStringName, automationConnection ?? new ConnectionStringSettings(AutomationConnectionStringName, "Data Source=|DataDirectory|\\MediaFactoryAutomation.db", "System.Data.SQLite"));
            container.RegisterType<AutomationJobsRepository>(new InjectionConstructor(new ResolvedParameter<ConnectionStringSettings>(AutomationConnectionStringName)));
            container.RegisterType<AutomationGroupRepository>(new InjectionConstructor(new ResolvedParameter<ConnectionStringSettings>(AutomationConnectionStringName)));
            container.RegisterType<AutomationGroupJobsRepository>(new InjectionConstructor(new ResolvedParameter<ConnectionStringSettings>(AutomationConnectionStringName)));
        }

        /// <summary>
        /// Registers the event aggregator and the application services as single instances.
        /// </summary>
        public static void RegisterServices(IUnityContainer container)
        {
            container.RegisterInstance<IUnityContainer>(container);
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILicenseManager, LicenseManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IScriptRunner, ScriptRunner>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Registers what needs WPF: regions and their adapters, the dialog and application
        /// services, the printer, the shell and the log panel's appender.
        /// </summary>
        public static void RegisterPresentation(IUnityContainer container)
        {
            var locator = new UnityServiceLocator(container);
            ServiceLocator.SetLocatorProvider(() => locator);
            container.RegisterInstance<IServiceLocator>(locator);

            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionBehaviorFactory, RegionBehaviorFactory>(new ContainerControlledLifetimeManager());
            var mappings = new RegionAdapterMappings();
            container.RegisterInstance(mappings);
            mappings.RegisterMapping(typeof(ContentControl), container.Resolve<ContentControlRegionAdapter>());
            mappings.RegisterMapping(typeof(DockSite), container.Resolve<DockSiteRegionAdapter>());

            container.RegisterType<IApplicationServices, ApplicationServices>(new ContainerControlledLifetimeManager());
            container.RegisterType<IDialogService, DialogService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IFileDialogService, FileDialogService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IModalDialogService, ModalDialogService>(new ContainerControlledLifetimeManager());
            container.RegisterType<LandeVioPrinter>(new ContainerControlledLifetimeManager());
            container.RegisterType<Shell>(new ContainerControlledLifetimeManager());

            var appender = new MessageViewAppender { Layout = new log4net.Layout.PatternLayout("%date %-5level %logger - %message%newline") };
            log4net.Config.BasicConfigurator.Configure(appender);
            container.RegisterInstance(appender);
        }

        /// <summary>
        /// Initialises the modules in order: printing, label designer, ElteTix designer, and the
        /// core module last, which fills the shell's regions.
        /// </summary>
        public static void InitializeModules(IUnityContainer container)
        {
            IModule[] modules =
            {
                container.Resolve<PrintModule>(),
                container.Resolve<DesignerModule>(),
                container.Resolve<ElteTixDesignerModule>(),
                container.Resolve<CoreModule>()
            };
            foreach (var module in modules)
            {
                module.Initialize();
            }
        }
    }
}
