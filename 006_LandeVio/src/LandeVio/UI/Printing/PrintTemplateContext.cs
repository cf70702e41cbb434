using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LandeVio.Core.Label;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Printing
{
    /// <summary>
    /// State of one print or preview job: the templates taking part (keyed by window title), the
    /// table supplying rows, and the progress the printer and the print documents share.
    /// </summary>
    public sealed class PrintTemplateContext : IDisposable
    {
        private static int lastInstance;

        private bool isPrinting;
        private bool disposed;

        public PrintTemplateContext(ITableViewModel tableViewModel, IDictionary<string, PrintTemplateData> templates)
        {
            this.TableViewModel = tableViewModel;
            this.Templates = templates != null ? new Dictionary<string, PrintTemplateData>(templates) : new Dictionary<string, PrintTemplateData>();
            // Each context gets its own number; the job queue identifies jobs by it.
            this.Instance = Interlocked.Increment(ref lastInstance);
        }

        public Dictionary<string, PrintTemplateData> Templates { get; private set; }

        public bool HasTemplates
        {
            get { return this.Templates.Count > 0; }
        }

        public ITableViewModel TableViewModel { get; private set; }

        public int Instance { get; private set; }

        public bool AbortJob { get; set; }

        /// <summary>
        /// Zero-based number of the set being printed.
        /// </summary>
        public int CurrentSet { get; set; }

        public int LabelsPrinted { get; set; }

        public bool MoreToPrint { get; set; }

        public bool XmtDoubleSided { get; set; }

        public PrintAutomationContext PrintAutomationContext { get; set; }

        public PrintCutContext PrintCutContext { get; set; }

        /// <summary>
        /// Deselects the elements of every designer so no selection marks are printed, and gives a
        /// continuous or double-sided label the other side's design as its back; false when a
        /// template has no label to print.
        /// </summary>
        public bool PrepareLabelsForPrint()
        {
            foreach (var template in this.Templates.Values)
            {
                if (template.IsElteTix)
                {
                    continue;
                }

                if (template.DesignerView == null || template.DesignerView.ViewModel == null || template.DesignerView.ViewModel.LabelTemplate == null)
                {
                    return false;
                }

                template.DesignerView.UnselectAllElements();

                var backside = GetBackside(template.DesignerView);
                if (backside != null)
                {
                    backside.UnselectAllElements();
                    template.BacksideTemplateData = backside.PrintTemplateData;
                }
            }

            return true;
        }

        /// <summary>
        /// The back of a continuous or double-sided label is the open design its
        /// DoubleSidedLabelType's AttachedTemplatePath names (opening a design opens that one too);
        /// null for other labels.
        /// </summary>
        private static LandeVio.UI.Modules.Core.Views.DesignerView GetBackside(LandeVio.UI.Modules.Core.Views.DesignerView designer)
        {
            if (designer.IsSingleSided || (designer.DoubleSidedLabelType.LabelType != LabelType.Continuous && designer.DoubleSidedLabelType.LabelType != LabelType.DoubleSided))
            {
                return null;
            }

            return designer.DockSite.DocumentWindows.OfType<LandeVio.UI.Modules.Core.Views.DesignerView>().FirstOrDefault(view => view != designer
                && string.Equals(view.DesignTemplatePath, designer.DoubleSidedLabelType.AttachedTemplatePath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Templates printed in one job share the sheets, so all must have the same sheet layout
        /// and label size as the first.
        /// </summary>
        public bool DoTemplatesMatch()
        {
            var labelTemplates = this.Templates.Values.Where(t => !t.IsElteTix).Select(t => t.DesignerView.ViewModel.LabelTemplate).ToList();
            if (labelTemplates.Count < 2)
            {
                return true;
            }

            var first = labelTemplates[0];
            return labelTemplates.Skip(1).All(t => TemplatesMatch(first, t));
        }

        private static bool TemplatesMatch(LabelTemplate first, LabelTemplate other)
        {
            return first.LabelsPerSheet == other.LabelsPerSheet
                && first.SheetData.Rows == other.SheetData.Rows
                && first.SheetData.Columns == other.SheetData.Columns
                && first.LabelData.Width == other.LabelData.Width
                && first.LabelData.Height == other.LabelData.Height;
        }

        /// <summary>
        /// Called when the queue starts the job: the table and designers stay in print mode until
        /// EndPrint.
        /// </summary>
        public void BeginPrint()
        {
            if (this.isPrinting)
            {
                return;
            }

            // AbortJob stays as it is: a job cancelled in the job list while it waited is not
            // printed.
            this.isPrinting = true;
            this.CurrentSet = 0;
            this.LabelsPrinted = 0;

            if (this.TableViewModel != null)
            {
                this.TableViewModel.BeginPrint();
            }

            this.SetDesignersPrinting(true);
        }

        /// <summary>
        /// Leaves print mode; does nothing for a job that never began.
        /// </summary>
        public void EndPrint()
        {
            if (!this.isPrinting)
            {
                return;
            }

            this.isPrinting = false;

            if (this.TableViewModel != null)
            {
                this.TableViewModel.EndPrint();
            }

            this.SetDesignersPrinting(false);
        }

        /// <summary>
        /// Lets the table finish its run (automation tables close themselves when clean); designers
        /// opened by print automation are closed after a completed job.
        /// </summary>
        public void FinishPrint(bool success)
        {
            if (this.TableViewModel != null)
            {
                this.TableViewModel.FinishPrint();
            }

            if (!success)
            {
                return;
            }

            foreach (var designer in this.Designers().Where(d => d.IsAutomation && !d.IsDirty).ToList())
            {
                designer.Close();
            }
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;
            this.EndPrint();
            this.Templates.Clear();
            this.PrintAutomationContext = null;
            this.PrintCutContext = null;
        }

        /// <summary>
        /// Puts the label and ElteTix designers of the job in or out of print mode.
        /// </summary>
        private void SetDesignersPrinting(bool printing)
        {
            foreach (var designer in this.Designers())
            {
                designer.ViewModel.IsPrinting = printing;
            }

            foreach (var template in this.Templates.Values.Where(t => t.IsElteTix))
            {
                template.ElteTixDesignerView.ViewModel.IsPrinting = printing;
            }
        }

        private IEnumerable<LandeVio.UI.Modules.Core.Views.DesignerView> Designers()
        {
            return this.Templates.Values.Where(t => t.DesignerView != null).Select(t => t.DesignerView);
        }
    }
}
