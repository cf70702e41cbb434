/*
 * Sets up the ribbon's services, commands and license tracking when the viewmodel is built, then
 * resolves what a print request should print. The constructor resolves the dock site and
 * application services, then binds each command group and listens for license changes. When
 * printing, the code first looks at the active table view's template lists. Otherwise it picks a
 * designer window, swapping in the other side of a double-sided label if needed, and pairs it with
 * a table view. The result is a PrintTemplateContext whose dictionary maps each designer window's
 * Title to its PrintTemplateData. A null result, including one from a dismissed chooser prompt,
 * means there is nothing to print.
 */
using System;
using App.Printing;
using AppLimit.NetSparkle;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Core.Label;
using LandeVio.Data;
using LandeVio.Data.Model;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Licensing;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.Views.Ribbon;
using LandeVio.UI.Printing;
using LandeVio.UI.Core;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using Common.Logging;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Properties;
using LandeVio.UI.Designer;
using LandeVio.UI.ElteTix;
using Microsoft.Win32;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using LandeVio.UI.Table;

namespace LandeVio.UI.Modules.Core.ViewModels {
   /// <summary>
   /// Represents the viewmodel for the ribbon view.
   /// </summary>
   public sealed partial class RibbonViewModel : ViewModelBase<RibbonView> {
      /// <summary>
      /// Represents the Logger
      /// </summary>
      private static readonly ILog log = LogManager.GetCurrentClassLogger();

      private int lastLogLineCount = -1;

      /// <summary>
      /// Initializes a new instance of the <see cref="RibbonViewModel" /> class.
      /// </summary>
      /// <param name="container">the untiy container for dependency injection.</param>
      public RibbonViewModel(IUnityContainer container)
         : base(container, new RibbonView()) {
         // Get services
         applicationServices = container.Resolve<IApplicationServices>();
         // Only the dock site's view is kept; the window helpers below search its DocumentWindows
         // for designers, table views and automation views.
         dockSite = container.Resolve<IDockSiteViewModel>().View;

         // Bind commands
         CreateFileCommands();
         InitializeDesignerState();
         InitializeBindings();
         InitializeCommands();
         // This resolves LandeVioPrinter, so the LandeVioPrinter property stays at its field
         // default until this call has run.
         InitializePrintCommands();
         InitializeToolsCommands();
         RestoreQuickAccessToolBar();

         // View helpers
         CommandManager.AddCanExecuteHandler(((LandeVio.UI.Modules.Core.Views.Ribbon.ApplicationMenu)View.RootRibbon.ApplicationMenu).FirstButton, HandleCanExecuteQuery);
         CommandManager.AddCanExecuteHandler(((LandeVio.UI.Modules.Core.Views.Ribbon.ApplicationMenu)View.RootRibbon.ApplicationMenu).SecondButton, HandleCanExecuteQuery);
         
         // get the current license state
         var license = container.Resolve<ILicenseManager>();
         // If the resolve gives null, isLicensed keeps whatever value it had before; later changes
         // arrive through UpdateLicenseState.
         if (license != null) {
            isLicensed = license.IsLicensed;
         }
         // listen for the event indicating the validity of the product license
         var eventAggregator = container.Resolve<IEventAggregator>();

         // UpdateLicenseState is called with each LicenseManagerEvent published after
         // construction.
         var licenseToken =
             eventAggregator.GetEvent<LicenseManagerEvent>().Subscribe(UpdateLicenseState);
      }

      /// <summary>
      /// Gets the LandeVio printer instance shared between the ribbon / eltetix viewmodels.
      /// </summary>
      public LandeVioPrinter LandeVioPrinter {
         get { return printer; }
         private set { printer = value; }
      }

      /// <summary>
      /// Binds the print commands and the open-automation-view command.
      /// </summary>
      private void InitializePrintCommands() {
         // bind print ribbon buttons
         PrintCommand = new RelayCommand<PrintOperation>(DoPrintOperation, operation => operation != null);
         PrintPreviewCommand = new RelayCommand<PrintOperation>(DoPrintOperation, operation => operation != null);
         PrintLaterCommand = new RelayCommand(OnPrintLaterExecute, CanPrintLater);
         ShowPrinterProperties = new RelayCommand(OnShowPrinterProperties, CanShowPrinterProperties);
         // The predicate always returns true, so this command is always enabled.
         OpenAutomationViewCommand = new RelayCommand(p => ActivateOrOpenAutomationView(), p => true);

         // Resolved from the container and exposed through LandeVioPrinter for the ElteTix
         // viewmodels. It is assigned after the commands, so handlers that read it must not run
         // before this line.
         LandeVioPrinter = Container.Resolve<LandeVioPrinter>();

         // handle print preview template request
         EventAggregator.GetEvent<PrintPreviewTemplateEvent>().Subscribe(printOperation => {
            // A PrintPreviewTemplateEvent goes to the same DoPrintOperation handler as the ribbon
            // buttons, but only when IsFeatureLocked() returns true.
            if (IsFeatureLocked()) {
               DoPrintOperation(printOperation);
            }
         });
      }

      /// <summary>
      /// If one or more AutomationView windows are docked, only the first in DocumentWindows order
      /// is activated; otherwise applicationServices opens a new AutomationViewModel.
      /// </summary>
      private void ActivateOrOpenAutomationView() {
         QuaneniaSoftware.Windows.Controls.Docking.DocumentWindowCollection openAutomWin = dockSite.DocumentWindows;

         var automWins = openAutomWin.Where(w => w is AutomationView).ToList();
         if (automWins.Count > 0) {
            automWins[0].Activate(true);
         } else {
            var automVm = applicationServices.OpenViewModel(typeof(AutomationViewModel));
         }
      }

      /// <summary>
      /// Gets the print command.
      /// </summary>
      public ICommand PrintCommand {
         get { return printCommand; }
         private set { printCommand = value; }
      }
      /// <summary>
      /// Gets the print preview command.
      /// </summary>
      public ICommand PrintPreviewCommand {
         get { return printPreviewCommand; }
         private set { printPreviewCommand = value; }
      }
      /// <summary>
      /// Gets the print later command.
      /// </summary>
      public ICommand PrintLaterCommand {
         get { return printLaterCommand; }
         private set { printLaterCommand = value; }
      }
      /// <summary>
      /// Gets the show printer properties command.
      /// </summary>
      public ICommand ShowPrinterProperties {
         get { return printerPropertiesCommand; }
         private set { printerPropertiesCommand = value; }
      }

      /// <summary>
      /// Gets the print ElteTix command.
      /// </summary>
      public ICommand PrintElteTixCommand {
         get { return printElteTixCommand; }
         private set { printElteTixCommand = value; }
      }

      /// <summary>
      /// Gets the open automation view command.
      /// </summary>
      public ICommand OpenAutomationViewCommand {
         get { return openAutomationViewCommand; }
         private set { openAutomationViewCommand = value; }
      }

      /// <summary>
      /// Opens the print later jobs dialog as a modal window.
      /// </summary>
      private void ShowPrintLaterJobsDialog() {
         // The using block disposes the dialog viewmodel once ShowDialog returns.
         using (PrintLaterJobsViewModel dialog = Container.Resolve<PrintLaterJobsViewModel>()) {
            // open the dialog as a modal window
            IModalDialogService modalDialogService = Container.Resolve<IModalDialogService>();
            modalDialogService.ShowDialog(dialog);
         }
      }

      /// <summary>
      /// Returns null when no DesignerView or ElteTixDesignerView is open, and the single one when
      /// exactly one is open. With several, the user chooses; for example, two designers plus one
      /// ElteTix designer, none active, gives a prompt listing all three.
      /// </summary>
      private DocumentWindow GetActiveDocumentWindow() {
         // An active designer or ElteTix designer is used directly, with no prompt. Otherwise every
         // open designer of either kind is considered.
         if (designerViewEvaluator.IsActive) {
            return designerViewEvaluator.GetActiveDesignerView();
         }

         if (elteTixDesignerViewEvaluator.IsActive) {
            return elteTixDesignerViewEvaluator.GetActiveElteTixDesignerView();
         }

         var openWindows = dockSite.DocumentWindows;
         var openDesigners = openWindows.Where(w => w is DesignerView || w is ElteTixDesignerView).ToList();
         
         if (openDesigners.Count == 0) {
            return null;
         }

         if (openDesigners.Count != 1) {
            return ChooseDocumentWindow(openDesigners, Strings.General.ChooseOpenDocumentWindow);
         }

         return openDesigners[0];
      }

      /// <summary>
      /// Gives null when the designer needs no table or no TableView is open. An active table view
      /// wins over everything else. With several open, the user chooses. A choice that is not a
      /// TableView throws OperationCanceledException, which BuildPrintTemplateContext catches.
      /// </summary>
      private ITableViewModel GetTableViewModel(ElteTixDesignerView eltetixDesigner) {
         if (!eltetixDesigner.AnyElementsRequireTable()) {
            return null;
         }

         if (tableViewEvaluator.IsActive) {
            var tableView = tableViewEvaluator.GetActiveTableView();
            return tableView.ViewModel;
         }

         var tableViews = GetDocumentWindows<TableView>();
         if (tableViews == null || tableViews.Length == 0) {
            return null;
         }

         if (tableViews.Length == 1) {
            return tableViews[0].ViewModel;
         }

         var tableViewEltetixVm = ChooseDocumentWindow(tableViews, Strings.General.ChooseOpenDocumentWindow) as TableView;

         if (tableViewEltetixVm != null) {
            return tableViewEltetixVm.ViewModel;
         }

         throw new OperationCanceledException();
      }

      /// <summary>
      /// Works like the ElteTix version, with one extra step. Before prompting, it takes the first
      /// table view whose viewmodel's CurrentView is this designer, so a designer bound to a table
      /// needs no prompt.
      /// </summary>
      private ITableViewModel GetTableViewModel(DesignerView designer) {
         if (!designer.AnyElementsRequireTable()) {
            return null;
         }

         if (tableViewEvaluator.IsActive) {
            var tableView = tableViewEvaluator.GetActiveTableView();
            return tableView.ViewModel;
         }

         var tableViews = GetDocumentWindows<TableView>();
         if (tableViews == null || tableViews.Length == 0) {
            return null;
         }

         if (tableViews.Length == 1) {
            return tableViews[0].ViewModel;
         }

         var tableViewVm = tableViews.FirstOrDefault(vm => vm.ViewModel.CurrentView == designer);

         if (tableViewVm != null) {
            return tableViewVm.ViewModel;
         }

         tableViewVm = ChooseDocumentWindow(tableViews, Strings.General.ChooseOpenDocumentWindow) as TableView;

         if (tableViewVm != null) {
            return tableViewVm.ViewModel;
         }

         throw new OperationCanceledException();
      }

      /// <summary>
      /// An active table view is checked first, in the order Templates, XmtTemplates, XmtDesigns,
      /// and the first non-empty list wins. If all three are empty, the designer path below runs as
      /// if no table view were active.
      /// </summary>
      private PrintTemplateContext BuildPrintTemplateContext() {
         if (tableViewEvaluator.IsActive) {
            var tableView = tableViewEvaluator.GetActiveTableView();
            var tableViewModel = tableView.ViewModel;

            if (tableViewModel.Templates.Count() != 0) {
               return BuildTemplatePrintContext(tableViewModel);
            }

            if (tableViewModel.XmtTemplates.Count() != 0) {
               return BuildXmtTemplatePrintContext(tableViewModel);
            }

            if (tableViewModel.XmtDesigns.Count() != 0) {
               return BuildXmtDesignPrintContext(tableViewModel);
            }
         }


         DocumentWindow designerView = GetActiveDocumentWindow();
         if(designerView == null) {
            return null;
         }

         var currentDesigner = designerView as DesignerView;
         if (currentDesigner != null) {
            // For a double-sided design printed as one label, this may substitute the designer for
            // the other side. The table lookup below then runs against that designer. A dismissed
            // side prompt prints nothing.
            currentDesigner = ResolveTopSideDesigner(currentDesigner);
            if (currentDesigner == null) {
               return null;
            }
            try {
               ITableViewModel viewModel = GetTableViewModel(currentDesigner);
               // This runs even when viewModel is null, so a designer that needs no table has its
               // table viewmodel set to null.
               currentDesigner.ChangeTableViewModel(viewModel);
               if (viewModel != null) {
                  // If the designer's table has its own Templates, those templates are printed
                  // instead of this designer alone.
                  if (viewModel.Templates.Count() != 0) {
                     return BuildTemplatePrintContext(viewModel);
                  }
               }
               // Without table templates, only this one designer is printed, keyed by its window
               // Title.
               var currentDesignerDict = new Dictionary<string, PrintTemplateData> {{currentDesigner.Title, currentDesigner.PrintTemplateData}};
               return new PrintTemplateContext(viewModel, currentDesignerDict);
            }
            catch (OperationCanceledException) {}
            return null;
         }
         else {
            var eltetixDesigner = designerView as ElteTixDesignerView;
            if (eltetixDesigner != null) {
               try {
                  ITableViewModel viewModel = GetTableViewModel(eltetixDesigner);
                  eltetixDesigner.ChangeTableViewModel(viewModel);
                  if (viewModel != null) {
                     if (viewModel.Templates.Count() != 0) {
                        return BuildTemplatePrintContext(viewModel);
                     }
                  }

                  var designersDict = new Dictionary<string, PrintTemplateData> {{eltetixDesigner.Title, eltetixDesigner.PrintTemplateData}};
                  return new PrintTemplateContext(viewModel, designersDict);
               }
               catch (OperationCanceledException) {}
               return null;
            }
            else {
               return null;
            }
         }
      }

      
      /// <summary>
      /// Returns the designer unchanged when it is single-sided, when its LabelType is PerSide, or
      /// when no other open designer shares its DesignName with a different DoubleSidedLabelType.
      /// With one such match it returns that match. With several, the user picks one, and a choice
      /// that is not a DesignerView gives null.
      /// </summary>
      private DesignerView ResolveTopSideDesigner(DesignerView designer) {
         /*
         * If we have a double sided label, but are only printing one side,
         * prompt for the side we should be using
         */
         if(designer.IsSingleSided) {
            return designer;
         }

         var doubleSidedSideType = designer.DoubleSidedLabelType;
         if(doubleSidedSideType.LabelType == LabelType.PerSide) {
            return designer;
         }

         var otherDesigns = GetDocumentWindows<DesignerView>().Where(d => d.CurrentView.DesignName == designer.CurrentView.DesignName && d.CurrentView.DoubleSidedLabelType != designer.CurrentView.DoubleSidedLabelType).ToList();
         if(otherDesigns.Count == 0) {
            return designer;
         }

         if(otherDesigns.Count != 1) {
            return ChooseDocumentWindow(otherDesigns, Strings.General.ChooseTopSide) as DesignerView;
         }
         return otherDesigns[0];
      }

      /// <summary>
      /// Open designers match a template when their DesignTemplatePath equals its LocalPath.
      /// Templates whose file name without extension equals no matched designer's DesignName are
      /// opened. For example, with Box.nsl and Jar.nsl listed and only Box open, just Jar is
      /// opened.
      /// </summary>
      private PrintTemplateContext BuildTemplatePrintContext(ITableViewModel tableViewModel) {
         var designers = GetDocumentWindows<DesignerView>().Where(designer => tableViewModel.Templates.Any(nslTemplate => nslTemplate.LocalPath == designer.DesignTemplatePath)).ToList();

         var templatesToOpen = tableViewModel.Templates.Where(ttr => !designers.Any(designer => designer.CurrentView.DesignName == Path.GetFileNameWithoutExtension(ttr.LocalPath))).ToList();

         // The second scan below runs after this so that designers opened here can be included in
         // the result.
         OpenFiles(templatesToOpen);

         // ToDictionary throws ArgumentException if two matching designer windows share a Title.
         var nslPrintSelections = GetDocumentWindows<DesignerView>().Where(designer => tableViewModel.Templates.Any(nslTemplate => nslTemplate.LocalPath == designer.DesignTemplatePath)).ToDictionary(view => view.Title, view => view.PrintTemplateData);
         return new PrintTemplateContext(tableViewModel, nslPrintSelections);
      }

      /// <summary>
      /// Works like BuildTemplatePrintContext, but matches designers by Identifier against
      /// XmtTemplates and creates missing labels through CreateLabels instead of opening files.
      /// </summary>
      private PrintTemplateContext BuildXmtTemplatePrintContext(ITableViewModel tableViewModel) {
         var designers = GetDocumentWindows<DesignerView>().Where(designer => tableViewModel.XmtTemplates.Contains(designer.Identifier)).ToList();

         var templatesToOpen = tableViewModel.XmtTemplates.Where(ttr => !designers.Any(designer => designer.Identifier == ttr)).ToList();

         CreateLabels(templatesToOpen);

         // The same duplicate-Title rule applies: two matching windows with one Title make
         // ToDictionary throw.
         var xmtPrintSelections = GetDocumentWindows<DesignerView>().Where(designer => tableViewModel.XmtTemplates.Contains(designer.Identifier)).ToDictionary(view => view.Title, view => view.PrintTemplateData);
         return new PrintTemplateContext(tableViewModel, xmtPrintSelections);
      }

      /// <summary>
      /// Matches open designers by CurrentView.DesignName against XmtDesigns and opens every listed
      /// name with no matching designer through OpenFileNames.
      /// </summary>
      private PrintTemplateContext BuildXmtDesignPrintContext(ITableViewModel tableViewModel) {
         var designers = GetDocumentWindows<DesignerView>().Where(designer => tableViewModel.XmtDesigns.Contains(designer.CurrentView.DesignName)).ToList();

         var designsToOpen = tableViewModel.XmtDesigns.Where(ttr => !designers.Any(designer => designer.CurrentView.DesignName == ttr)).ToList();

         OpenFileNames(designsToOpen);

         // This rescan runs after OpenFileNames so that newly opened designs can be included, and
         // duplicate Titles make ToDictionary throw.
         var xmtDesignPrintSelections = GetDocumentWindows<DesignerView>().Where(designer => tableViewModel.XmtDesigns.Contains(designer.CurrentView.DesignName)).ToDictionary(view => view.Title, view => view.PrintTemplateData);
         return new PrintTemplateContext(tableViewModel, xmtDesignPrintSelections);
      }

   }

}
