/*
 * Declares the printing contracts: an engine that takes rendered Visual pages with optional raw
 * header bytes, a label document printed page by page, a callback that runs a job as a print or a
 * preview, and a data store and engine for saved print-later jobs and their groups. Enums cover
 * print mode, operation, cut handling and a flag set of print options. Both the engine and the
 * document extend IDisposable, so whoever holds one is responsible for disposing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using LandeVio.Data.Model;

namespace LandeVio.UI.Printing
{
    public interface IPrintEngine : IDisposable
    {
        /// <summary>
        /// The header defaults to null, so a print can be started without any header bytes.
        /// </summary>
        void BeginPrint(byte[] header = null);

        void EndPrint(bool abort = false);

        /// <summary>
        /// morePages tells the engine whether more AddPage calls follow this page.
        /// </summary>
        void AddPage(Visual page, bool morePages, byte[] headerBytes = null);

        LandeVioPrinterSettings Settings { get; }
    }

    public interface IPrintDocument : IDisposable
    {
        void BeginPrinting(LabelPrintData printData);

        bool PrintPage(LabelPrintData printData);

        void EndPage();

        void EndPrinting();

        bool LabelsAvailable { get; }
    }

    public interface IPrintJobCallback
    {
        void DoPrintJob(LandeVioJob job);

        void DoPreviewJob(LandeVioJob job);
    }

    public interface IPrintLaterDataProvider
    {
        ObservableCollection<PrintJob> AllPrintJobs();

        ObservableCollection<Group> AllGroups();

        ObservableCollection<GroupJob> AllJobsForGroup(int id);

        Group GetGroupByName(string name);

        void CreateGroup(Group group);

        void UpdateGroupJob(GroupJob job, short sets, bool prompt, bool pause);

        void DeleteGroup(Group group);

        void DeleteGroupJobs(Group group);

        void AddJobToGroup(GroupJob groupJob);

        void DeleteJobFromGroup(GroupJob job);

        PrintJob FetchJobById(int id);

        void UpdateJob(PrintJob job, string name, string description, string printer);

        void DeleteJob(PrintJob job);

        /// <summary>
        /// An IDictionary&lt;GroupJob, PrintJob&gt; is also an
        /// IEnumerable&lt;KeyValuePair&lt;GroupJob, PrintJob&gt;&gt;, so this result can be passed
        /// straight to IPrintLaterPrintEngine.PrintGroupJobs.
        /// </summary>
        IDictionary<GroupJob, PrintJob> GetGroupJobs(Group group);
    }

    public interface IPrintLaterPrintEngine
    {
        void PrintSingleJob(PrintJob job);

        void PrintGroupJobs(IEnumerable<KeyValuePair<GroupJob, PrintJob>> jobs);
    }

    /// <summary>
    /// Preview is the first member, so default(PrintJobType) is Preview, while default(PrintMode)
    /// below is Print.
    /// </summary>
    public enum PrintJobType
    {
        Preview,
        Printer
    }

    public enum PrintMode
    {
        Print,
        Preview
    }

    public enum PrintOperation
    {
        PrintPreview,
        QuickPreview,
        Print,
        QuickPrint
    }

    public enum PrintCutOperation
    {
        Ignore,
        NoCut,
        Cut
    }

    /// <summary>
    /// Each member is a distinct power of two, so options combine with bitwise OR and are tested
    /// with a mask; for example, Table | Labels is 1 + 32 = 33, and None is 0.
    /// </summary>
    [Flags]
    public enum PrintDataFlags
    {
        None = 0,
        Table = 1,
        Direct = 2,
        All = 4,
        Selection = 8,
        Range = 16,
        Labels = 32,
        Pages = 64,
        UseCopiesColumn = 128,
        SelectionEnable = 256,
        CopiesColumnEnabled = 512,
        PrinGroupsEnabled = 1024,
        Grouping = 2048,
        LabelSaver = 4096,
        ReverseOrder = 8192,
        PrintLater = 16384,
        DuplexPrinting = 32768,
        ElteTixPrinting = 65536,
        StaticTemplate = 131072,
        XmtElementsColumn = 262144,
        XmtFontFamilyColumn = 524288,
        XmtFontSizeColumn = 1048576,
        XmtDoubleSided = 2097152,
        PivotPrint = 4194304,
        AutomationCopies = 8388608
    }
}
