/*
 * Private helpers and small nested classes that hold the state the ribbon's delegates need: LINQ
 * predicates over designer, table and font items, and handlers that run when a modal dialog
 * closes. Each predicate class stores the value it compares against in public fields, which the
 * caller fills before passing one of its methods to a query such as All or First. Each dialog
 * handler keeps the dialog and the owning RibbonViewModel. On close it acts only when DialogResult
 * is true, then disposes the dialog whether or not it acted. The nested handlers reach into owner
 * members such as applicationServices, ActiveTableViewModel, Container and updateCheckRunning, so
 * those stay reachable from here.
 */
namespace LandeVio.UI.Modules.Core.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Windows;
	using System.Windows.Media;
	using global::App.Printing;
	using Common.Logging;
	using Microsoft.Practices.Unity;
	using LandeVio.Core.Extensions;
	using LandeVio.UI.Designer;
	using LandeVio.UI.Dialogs;
	using LandeVio.UI.Modules.Core.Views;

    using Strings = LandeVio.UI.Core.Resources.Strings;

    public sealed partial class RibbonViewModel : ViewModelBase<RibbonView>
    {
        /// <summary>
        /// Compares by reference against the dock site's active window, and a null view gives false
        /// first, so when no window is active (ActiveWindow null) passing null still yields false
        /// rather than a null-equals-null match.
        /// </summary>
        private bool IsActiveDesignerWindow(DesignerView designerView)
        {
            return (designerView != null) && (designerView == this.dockSite.ActiveWindow);
        }

        /// <summary>
        /// True for any non-empty FileName, so a table view never saved or loaded from a file is
        /// treated as having no name; tableView and its ViewModel must not be null.
        /// </summary>
        private static bool HasTableFileName(TableView tableView)
        {
            return !string.IsNullOrEmpty(tableView.ViewModel.FileName);
        }

        private static string GetTableTitle(TableView tableView)
        {
            return tableView.Title;
        }

        /// <summary>
        /// Applies the same empty test as HasTableFileName to the table's FileName.
        /// </summary>
        private static bool HasAttachedFileName(TableView tableView)
        {
            return !string.IsNullOrEmpty(tableView.ViewModel.FileName);
        }

        /// <summary>
        /// Predicate over table views; the caller sets designer before use, for example to find the
        /// open table whose file is the one this designer is attached to.
        /// </summary>
        private sealed class AttachedTableFilter
        {
            public DesignerView designer;

            /// <summary>
            /// The null check guards the Equals call; the string comparison is ordinal and
            /// case-sensitive, so "C:\a.csv" does not match "c:\A.csv", and a null
            /// AttachedTablePath never matches.
            /// </summary>
            public bool MatchesAttachedTablePath(TableView tableView)
            {
                return (tableView.ViewModel.FileName != null) && tableView.ViewModel.FileName.Equals(this.designer.AttachedTablePath);
            }
        }

        /// <summary>
        /// Predicate over designer views that matches other double-sided labels sharing the stored
        /// designer's label control name.
        /// </summary>
        private sealed class DoubleSidedFilter
        {
            public DesignerView designer;

            /// <summary>
            /// Both conditions must hold: a designer whose label type is not DoubleSided is
            /// rejected before names are compared, and the name match is ordinal and
            /// case-sensitive.
            /// </summary>
            public bool HasSameLabelName(DesignerView other)
            {
                return (other.DoubleSidedLabelType.LabelType == LandeVio.Core.Label.LabelType.DoubleSided)
                    && other.LabelControl.Name.Equals(this.designer.LabelControl.Name);
            }
        }

        /// <summary>
        /// Holds the designer list and table view model that its predicates compare against; the
        /// caller fills both fields before passing a method to a query.
        /// </summary>
        private sealed class TemplatePrintScope
        {
            public List<DesignerView> designers;
            public ITableViewModel tableViewModel;

            /// <summary>
            /// A designer with an empty file name maps to a null URI, so Templates.Contains is then
            /// asked about null rather than about a path.
            /// </summary>
            public bool ContainsTemplateUri(DesignerView designerView)
            {
                return this.tableViewModel.Templates.Contains(GetTemplateUri(designerView));
            }

            /// <summary>
            /// Returns true only when no designer's file name URI equals templateUri, and also
            /// returns true for an empty designer list, because All over no items is true.
            /// </summary>
            public bool AllTemplateUrisMatch(Uri templateUri)
            {
                var filter = new TemplateUriMismatchFilter { parent = this, templateUri = templateUri };
                return this.designers.All(filter.IsUriDifferent);
            }

            public bool ContainsTemplateUriFor(DesignerView designerView)
            {
                return this.tableViewModel.Templates.Contains(GetTemplateUri(designerView));
            }

            /// <summary>
            /// Converts the designer's file name to an absolute URI through the ToUri extension; a
            /// null or empty name yields null instead of calling the extension.
            /// </summary>
            private static Uri GetTemplateUri(DesignerView designerView)
            {
                return !string.IsNullOrEmpty(designerView.ViewModel.FileName)
                    ? designerView.ViewModel.FileName.ToUri(UriKind.Absolute)
                    : null;
            }

            /// <summary>
            /// Holds one URI so that its method can serve as the All predicate in
            /// AllTemplateUrisMatch.
            /// </summary>
            private sealed class TemplateUriMismatchFilter
            {
                public TemplatePrintScope parent;
                public Uri templateUri;

                /// <summary>
                /// Uri's inequality operator compares by value, so two separately built URIs of the
                /// same absolute path count as equal and give false here.
                /// </summary>
                public bool IsUriDifferent(DesignerView designerView)
                {
                    return this.templateUri != designerView.ViewModel.FileName.ToUri(UriKind.Absolute);
                }
            }
        }

        /// <summary>
        /// Works like TemplatePrintScope but keys on the label template name and the table's
        /// XmtTemplates list instead of file URIs.
        /// </summary>
        private sealed class XmtTemplateFilter
        {
            public List<DesignerView> designers;
            public ITableViewModel tableViewModel;

            public bool HasXmtTemplate(DesignerView designerView)
            {
                return this.tableViewModel.XmtTemplates.Contains(designerView.LabelControl.LabelTemplate.Name);
            }

            /// <summary>
            /// True when every designer's label template name differs from name, and true for an
            /// empty list; comparison is ordinal, so "Label" and "label" differ.
            /// </summary>
            public bool AllTemplateNamesDiffer(string name)
            {
                var filter = new TemplateNameMismatchFilter { parent = this, name = name };
                return this.designers.All(filter.TemplateNameDiffers);
            }

            public bool HasXmtTemplateName(DesignerView designerView)
            {
                return this.tableViewModel.XmtTemplates.Contains(designerView.LabelControl.LabelTemplate.Name);
            }

            private sealed class TemplateNameMismatchFilter
            {
                public XmtTemplateFilter parent;
                public string name;

                public bool TemplateNameDiffers(DesignerView designerView)
                {
                    return this.name != designerView.LabelControl.LabelTemplate.Name;
                }
            }
        }

        /// <summary>
        /// Same pattern again, keyed on each designer's BaseFileName and the table's XmtDesigns
        /// list.
        /// </summary>
        private sealed class XmtDesignFilter
        {
            public List<DesignerView> designers;
            public ITableViewModel tableViewModel;

            public bool HasXmtDesign(DesignerView designerView)
            {
                return this.tableViewModel.XmtDesigns.Contains(designerView.BaseFileName);
            }

            /// <summary>
            /// True only when no designer has a BaseFileName equal to name, for example to check
            /// that a design listed on the table is not already open.
            /// </summary>
            public bool AllDesignNamesDiffer(string name)
            {
                var filter = new DesignNameMismatchFilter { parent = this, name = name };
                return this.designers.All(filter.DesignNameDiffers);
            }

            public bool HasXmtDesignName(DesignerView designerView)
            {
                return this.tableViewModel.XmtDesigns.Contains(designerView.BaseFileName);
            }

            private sealed class DesignNameMismatchFilter
            {
                public XmtDesignFilter parent;
                public string name;

                public bool DesignNameDiffers(DesignerView designerView)
                {
                    return this.name != designerView.BaseFileName;
                }
            }
        }

        /// <summary>
        /// Carries one exception into the formatting callback used by Common.Logging's lambda-style
        /// log calls.
        /// </summary>
        private sealed class ExceptionLogger
        {
            public Exception exception;

            /// <summary>
            /// Runs only when the logger invokes the callback, passing a message looked up by
            /// numeric key together with the stored exception.
            /// </summary>
            public void LogFormattedException(FormatMessageHandler formatMessage)
            {
                formatMessage(StringLookup.Get(37892), this.exception);
            }
        }

        /// <summary>
        /// Close handler for the table sequence dialog; dialog and owner must be set before the
        /// handler is subscribed.
        /// </summary>
        private sealed class DialogClosedHandler
        {
            public TableSequenceViewModel dialog;
            public RibbonViewModel owner;

            public void OnViewClosed(TableSequenceViewModel sender)
            {
                // The open-dialog flag is cleared before the dialog is disposed.
                this.owner.ClearDialogOpenFlag();
                this.dialog.Dispose();
            }
        }

        /// <summary>
        /// Shared by ConnectionDialogContext; useDefaultTable picks between a newly opened table
        /// and the currently active one.
        /// </summary>
        private sealed class ConnectionDialogState
        {
            public RibbonViewModel owner;
            public bool useDefaultTable;
        }

        private sealed class ConnectionDialogContext
        {
            public ConnectionDialogState state;
            public ImportDataDialog dialog;

            public void OnDatabaseDialogClosed(ImportDataDialog sender)
            {
                // The load runs only on OK; a dialog closed with its window's X leaves no result.
                if (this.dialog.DialogResult != true)
                {
                    return;
                }

                ITableViewModel table;
                // With useDefaultTable set, a fresh table view model is opened through
                // applicationServices; the as-cast gives null if the opened model is not an
                // ITableViewModel.
                if (this.state.useDefaultTable)
                {
                    table = this.state.owner.applicationServices.OpenViewModel(typeof(ITableViewModel)) as ITableViewModel;
                }
                else
                {
                    table = this.state.owner.ActiveTableViewModel;
                }

                // Without a table to load into, for example when no table is active, the dialog's
                // connection settings are dropped silently.
                if (table == null)
                {
                    return;
                }

                table.LoadFromDatabase(
                    this.dialog.ConnectionString,
                    this.dialog.Table,
                    this.dialog.SelectedColumnNames,
                    this.dialog.UseColumnNames,
                    this.dialog.AutoRefresh,
                    this.dialog.AutoRefreshInterval);
            }
        }

        /// <summary>
        /// Holds the target table view, the candidate designers and the owner for
        /// AssociateDesignHandler.
        /// </summary>
        private sealed class AssociateDesignState
        {
            public TableView tableView;
            public List<DesignerView> designers;
            public RibbonViewModel owner;
        }

        private sealed class AssociateDesignHandler
        {
            public AssociateDesignState state;
            public AssociationDialog dialog;

            // Called when dialog is closed
            public void OnAssociationDialogClosed(AssociationDialog sender)
            {
                if (this.dialog.DialogResult == true)
                {
                    // First throws InvalidOperationException if no designer title equals the
                    // dialog's selected title, so the dialog's choices must come from this same
                    // designers list.
                    var fileName = this.state.designers.First(this.MatchesSelectedDocument).ViewModel.FileName;

                    this.state.tableView.ViewModel.AttachDesign(fileName);
                    this.state.owner.applicationServices.ShowMessageBox(Strings.General.AssociationSuccessfullMessage, MessageBoxButton.OK);
                }

                // Dispose runs on both OK and cancel paths, after any association and message box.
                this.dialog.Dispose();
            }

            /// <summary>
            /// Titles are matched by ordinal string equality; two designers with the same title
            /// resolve to whichever comes first in the list.
            /// </summary>
            public bool MatchesSelectedDocument(DesignerView designerView)
            {
                return designerView.Title.Equals(this.dialog.SelectedDocumentTitle);
            }
        }

        /// <summary>
        /// Handler that returns the ribbon to idle after an update check; isCanceled decides
        /// whether the follow-up dialog appears.
        /// </summary>
        private sealed class ResetBusyHandler
        {
            public RibbonViewModel owner;
            public bool isCanceled;

            public void ResetBusyState()
            {
                // The cursor and update-check flag are reset before the cancel check, so a cancelled run
                // still leaves the ribbon idle.
                this.owner.View.Cursor = null;
                // Interlocked writes the flag so that code on another thread reading
                // updateCheckRunning sees the reset.
                Interlocked.Exchange(ref this.owner.updateCheckRunning, 0);
                if (this.isCanceled)
                {
                    return;
                }

                // Both the dialog and its display service come from the owner's Unity container;
                // the using block disposes the dialog once ShowDialog returns.
                using (var dialog = this.owner.Container.Resolve<ModalDialog>())
                {
                    var dialogService = this.owner.Container.Resolve<IModalDialogService>();
                    dialogService.ShowDialog(dialog);
                }
            }
        }

        /// <summary>
        /// Close handler for the label wizard, which turns the wizard's choices into a new
        /// designer.
        /// </summary>
        private sealed class CreateInitialElementsHandler
        {
            public LabelWizardViewModel dialog;
            public RibbonViewModel owner;

            public void OnDesignerDialogClosed(LabelWizardViewModel sender)
            {
                if (this.dialog.DialogResult == true)
                {
                    var designerViewModel = this.owner.applicationServices.OpenViewModel(typeof(IDesignerViewModel)) as IDesignerViewModel;

                    if (designerViewModel != null)
                    {
                        var view = designerViewModel.View;

                        // The new designer is filled from the wizard's element list, border flag
                        // and side-by-side flag; if the view model cannot be opened, nothing is
                        // created.
                        view.CreateInitialElements(this.dialog.AllElements, this.dialog.ShowBorder, this.dialog.IsSideBySide);

                        // When the wizard asked for a new table, that table is opened after the
                        // designer, then Activate(true) is called on the designer view.
                        if (this.dialog.ShouldCreateNewTable)
                        {
                            var window = this.owner.applicationServices.OpenViewModel(typeof(ITableViewModel));
                            view.Activate(true);
                        }
                    }
                }

                // The wizard is disposed on every close, including cancel and the case where no
                // designer view model was returned.
                this.dialog.Dispose();
            }
        }

        /// <summary>
        /// Works like CreateInitialElementsHandler but builds the designer from the pre-made
        /// template's rows, columns and double-sided settings.
        /// </summary>
        private sealed class CreateStreamlinedDesignHandler
        {
            public PreMadeTemplateDialog dialog;
            public RibbonViewModel owner;

            public void OnStreamlinedDialogClosed(PreMadeTemplateDialog sender)
            {
                if (this.dialog.DialogResult == true)
                {
                    var designerViewModel = this.owner.applicationServices.OpenViewModel(typeof(IDesignerViewModel)) as IDesignerViewModel;

                    if (designerViewModel != null)
                    {
                        var view = designerViewModel.View;

                        // Rows and columns set the grid, and the two flags choose a double-sided
                        // layout and whether its reverse side is rotated.
                        view.CreateStreamlinedDoubleSidedDesign(
                            this.dialog.PreMadeTemplateRows,
                            this.dialog.PreMadeTemplateColumns,
                            this.dialog.PreMadeTemplateDoubleSided,
                            this.dialog.PreMadeTemplateRotateReverseSide);

                        if (this.dialog.ShouldCreateNewTable)
                        {
                            var window = this.owner.applicationServices.OpenViewModel(typeof(ITableViewModel));
                            view.Activate(true);
                        }
                    }
                }

                this.dialog.Dispose();
            }
        }

        /// <summary>
        /// Predicate matching designer elements that use a given font family.
        /// </summary>
        private sealed class FontFamilyFilter
        {
            public FontFamily fontFamily;

            /// <summary>
            /// Static object.Equals treats two nulls as equal and one null as unequal, so an
            /// element with no font family matches only a null filter value.
            /// </summary>
            public bool MatchesFontFamily(IDesignerElement element)
            {
                return Equals(this.fontFamily, element.FontFamily);
            }
        }

        /// <summary>
        /// Predicate matching designer elements with a given font size.
        /// </summary>
        private sealed class FontSizeFilter
        {
            public double fontSize;

            public bool MatchesFontSize(IDesignerElement element)
            {
                // Exact double comparison: 12.0 matches only 12.0, not a size that differs by a
                // rounding error such as 12.000001.
                return this.fontSize == element.FontSize;
            }
        }

        /// <summary>
        /// Close handler for the label selector dialog.
        /// </summary>
        private sealed class DialogCompletedHandler
        {
            public LabelSelectorViewModel dialog;
            public RibbonViewModel owner;

            public void OnConfirmDialogClosed(LabelSelectorViewModel sender)
            {
                // The owner applies the chosen label only on OK; the dialog is disposed either
                // way.
                if (this.dialog.DialogResult == true)
                {
                    this.owner.ApplyLabelSelection();
                }

                this.dialog.Dispose();
            }
        }

        /// <summary>
        /// Holds the designer that receives a table, the candidate tables and the owner for
        /// AttachTableHandler.
        /// </summary>
        private sealed class AttachTableState
        {
            public DesignerView designer;
            public List<TableView> tables;
            public RibbonViewModel owner;
        }

        /// <summary>
        /// Mirror of AssociateDesignHandler in the other direction: the user picks a table to
        /// attach to the designer.
        /// </summary>
        private sealed class AttachTableHandler
        {
            public AttachTableState state;
            public AssociationDialog dialog;

            // Called when dialog is closed
            public void OnAttachTableDialogClosed(AssociationDialog sender)
            {
                if (this.dialog.DialogResult == true)
                {
                    // First throws if no table title equals the selected title; the chosen table's
                    // FileName, possibly empty, is passed to AttachTable.
                    var fileName = this.state.tables.First(this.MatchesAttachTableTitle).ViewModel.FileName;

                    this.state.designer.ViewModel.AttachTable(fileName);
                    this.state.owner.applicationServices.ShowMessageBox(Strings.General.AssociationSuccessfullMessage, MessageBoxButton.OK);
                }

                this.dialog.Dispose();
            }

            /// <summary>
            /// Ordinal, case-sensitive title match; among duplicate titles the first table in the
            /// list wins.
            /// </summary>
            public bool MatchesAttachTableTitle(TableView tableView)
            {
                return tableView.Title.Equals(this.dialog.SelectedDocumentTitle);
            }
        }
    }
}
