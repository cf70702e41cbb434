/*
 * Runs the Win32 print dialog through PrintDlg with a hook procedure. When the dialog initialises,
 * the hook hides a set of native items and re-parents WinForms group boxes, radio buttons, check
 * boxes and spinners into the dialog in their place. The constructor builds those controls from a
 * LabelPrintData and pre-selects them through DefineCurrentSettings. The change handlers write the
 * user's choices straight back into that same LabelPrintData, so the caller reads the result
 * there. While the dialog is open, the hook re-reads the selected printer name and swaps the print
 * queue on the shared ThreadSafePrintDialog. The Properties button edits that object's PrintTicket
 * through the driver's document properties sheet.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Printing.Interop;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Interop;

using Common.Logging;

using LandeVio.UI.Core.Resources.Strings;
using LandeVio.UI.Extensions;

namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Sealed CommonDialog: ShowDialog calls RunDialog with the owner window handle, and its bool
    /// is the dialog result; the user's choices are not returned but left in the LabelPrintData and
    /// ThreadSafePrintDialog passed to the constructor.
    /// </summary>
    public sealed class CustomPrintDialog : CommonDialog
    {
        #region Fields

        /// <summary>
        /// Tells PrintDlg to call the PrintHook delegate for the dialog's messages; without it
        /// HookProc never runs and none of the custom controls appear.
        /// </summary>
        private const int PD_ENABLEPRINTHOOK = 0x00001000;

        /// <summary>
        /// Sent only from RunDialog's catch block, to close a dialog window found by class and
        /// title.
        /// </summary>
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Received once when the native dialog is created; the hook does all re-parenting and
        /// moving then, after the native items exist.
        /// </summary>
        private const int WM_INITDIALOG = 0x0110;

        /// <summary>
        /// Messages of this type are excluded from the printer re-read in HookProc.
        /// </summary>
        private const int WM_COMMAND = 0x0111;

        /// <summary>
        /// The dialog resize combines NOZORDER with NOMOVE to change size only, and moving OK and
        /// Cancel combines NOZORDER with NOSIZE to change position only.
        /// </summary>
        private const int SWP_NOSIZE = 0x0001;

        private const int SWP_NOMOVE = 0x0002;

        private const int SWP_NOZORDER = 0x0004;

        /// <summary>
        /// Standard item IDs of the OK and Cancel buttons, looked up with GetDlgItem so both can be
        /// shifted down by the same 120 pixels the dialog grows.
        /// </summary>
        private const int IDOK = 1;

        private const int IDCANCEL = 2;

        /// <summary>
        /// Combined in ShowPropertiesDialog: read the passed DEVMODE, show the driver's property
        /// sheet, and write the edited DEVMODE back into the output buffer.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;

        private const int DM_IN_PROMPT = 4;

        private const int DM_IN_BUFFER = 8;

        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// False until the WM_INITDIALOG layout completes; while false, HookProc does not read the
        /// printer name from the dialog.
        /// </summary>
        private bool m_hooked;

        /// <summary>
        /// Takes the position and size of dialog item 1025 once that item is hidden; clicking it
        /// opens the driver properties for the current queue.
        /// </summary>
        private readonly Button m_propertiesButton;

        /// <summary>
        /// Holds the All/Selection/Range choice, the range, copies and sets spinners, reverse order
        /// and label saver; enabled by the Table flag.
        /// </summary>
        private readonly GroupBox m_tablePrintOptions;

        /// <summary>
        /// Holds the Labels/Pages choice with the count spinner; enabled by the Direct flag.
        /// </summary>
        private readonly GroupBox m_directOptions;

        /// <summary>
        /// Natively parents print-later, skip count, duplex and pivot, and is placed under the
        /// direct-options box.
        /// </summary>
        private readonly GroupBox m_inputOptions;

        private readonly CheckBox m_supportWinAuto;

        private readonly CheckBox m_printReverse;

        private readonly CheckBox m_supportLabelSaver;

        private readonly CheckBox m_supportElteTixDuplex;

        private readonly CheckBox m_supportElteTixPivot;

        private readonly RadioButton m_useGroupAll;

        private readonly RadioButton m_useGroupSelection;

        private readonly RadioButton m_useGroupRange;

        private readonly RadioButton m_usePDLabels;

        private readonly RadioButton m_usePDPages;

        private readonly Label m_rangeFromLabel;

        private readonly Label m_rangeToLabel;

        private readonly Label m_numberLabel;

        private readonly Label m_xSetsLabel;

        private readonly Label m_skipLabel;

        private readonly NumericUpDown m_start;

        private readonly NumericUpDown m_stop;

        private readonly NumericUpDown m_numberEach;

        private readonly NumericUpDown m_sets;

        private readonly NumericUpDown m_numberLabels;

        private readonly NumericUpDown m_numberSkip;

        /// <summary>
        /// Shared with the caller and changed in place by the change handlers, so after the dialog
        /// closes it carries the selected flags, range, counts and skip value.
        /// </summary>
        private readonly LabelPrintData m_labelPrintData;

        /// <summary>
        /// Source of the initial queue and ticket; the hook replaces its PrintQueue as the selected
        /// printer changes, and the Properties button replaces its PrintTicket.
        /// </summary>
        private readonly ThreadSafePrintDialog m_printDialog;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Builds every control before any native window exists; the native dialog is created later
        /// in RunDialog. Each handler is attached after its control's initializer, so initial
        /// values are not written back; with printData.Stop = 50 both range spinners allow 1 to 50
        /// and start as 1 to 50 without touching Start or Stop. DefineCurrentSettings runs last
        /// because its Checked assignments must reach the attached handlers.
        /// </summary>
        public CustomPrintDialog(ThreadSafePrintDialog printDialog, LabelPrintData printData)
        {
            m_printDialog = printDialog;
            // PrinterName comes from the queue's FullName so that GetHdevmode and GetHdevnames in
            // RunDialog describe the printer the dialog opens on.
            this.PrinterSettings = new PrinterSettings() { PrinterName = printDialog.PrintQueue.FullName };
            // Copied once here; later Properties edits go to m_printDialog.PrintTicket, not to
            // this property.
            this.PrintTicket = printDialog.PrintTicket;
            m_labelPrintData = printData;

            m_propertiesButton = new Button { Text = General.PrintDialogStrings_Properties };
            m_propertiesButton.Click += OnPropertyButtonClick;

            m_tablePrintOptions = new GroupBox { Text = General.PrintDialogStrings_TablePrintOptions };
            m_directOptions = new GroupBox { Text = General.PrintDialogStrings_Direct };
            m_inputOptions = new GroupBox { Text = General.PrintDialogStrings_Options };

            m_supportWinAuto = new CheckBox { Text = General.PrintDialogStrings_PrintLater };
            m_supportWinAuto.CheckedChanged += OnSupportWinAutoCheckedChanged;

            m_supportElteTixDuplex = new CheckBox { Text = General.PrintDialogStrings_Duplex };
            m_supportElteTixDuplex.CheckedChanged += OnSupportElteTixDuplex;
            m_supportElteTixPivot = new CheckBox { Text = General.PrintDialogStrings_Pivot };
            m_supportElteTixPivot.CheckedChanged += OnSupportElteTixPivot;
            m_printReverse = new CheckBox { Text = General.PrintDialogStrings_ReverseOrder };
            m_printReverse.CheckedChanged += OnPrintReverseCheckedChanged;

            // Checked is set inside the initializer, before the handler is attached, so this
            // initial state does not change the flags.
            m_supportLabelSaver = new CheckBox { Text = General.PrintDialogStrings_LabelSaver, Checked = printData.Flags.Has(PrintDataFlags.LabelSaver) };
            m_supportLabelSaver.CheckedChanged += OnLabelSaverCheckedChanged;

            m_useGroupAll = new RadioButton { Text = General.PrintDialogStrings_All };
            m_useGroupAll.CheckedChanged += OnUseGroupCheckedChangedAll;
            m_useGroupSelection = new RadioButton { Text = General.PrintDialogStrings_Selection };
            m_useGroupSelection.CheckedChanged += OnUseGroupCheckedChangedSelection;
            m_useGroupRange = new RadioButton { Text = General.PrintDialogStrings_Range };
            m_useGroupRange.CheckedChanged += OnUseGroupCheckedChangedRange;

            m_usePDLabels = new RadioButton { Text = General.PrintDialogStrings_Labels };
            m_usePDLabels.CheckedChanged += OnUsePDLabelsCheckedChanged;
            m_usePDPages = new RadioButton { Text = General.PrintDialogStrings_Pages };
            m_usePDPages.CheckedChanged += OnUsePDPagesCheckedChanged;

            m_rangeFromLabel = new Label { Text = General.PrintDialogStrings_From };
            m_rangeToLabel = new Label { Text = General.PrintDialogStrings_To };
            m_numberLabel = new Label { Text = General.PrintDialogStrings_NumberOfEach };
            m_xSetsLabel = new Label { Text = General.PrintDialogStrings_Sets };
            m_skipLabel = new Label { Text = General.PrintDialogStrings_Skip };

            // Setting Minimum to 1 raises the default value of 0 to 1, so the range starts at the
            // first item; the upper limit is printData.Stop.
            m_start = new NumericUpDown
                      {
                          Minimum = 1,
                          Maximum = printData.Stop
                      };
            m_start.ValueChanged += OnStartValueChanged;

            m_stop = new NumericUpDown
                     {
                         Minimum = 1,
                         Maximum = printData.Stop,
                         Value = printData.Stop
                     };
            m_stop.ValueChanged += OnStopValueChanged;

            m_numberEach = new NumericUpDown
                           {
                               Minimum = 1,
                               Maximum = 1000
                           };
            m_numberEach.ValueChanged += OnNumberEachValueChanged;

            m_sets = new NumericUpDown
                     {
                         Minimum = 1,
                         Maximum = 1000
                     };
            m_sets.ValueChanged += OnSetsValueChanged;

            m_numberLabels = new NumericUpDown
                             {
                                 Minimum = 1,
                                 Maximum = 32767
                             };
            m_numberLabels.ValueChanged += OnNumberLabelsValueChanged;

            // Minimum stays at the NumericUpDown default of 0, so zero items may be skipped; the
            // upper limit is printData.MaxSkip.
            m_numberSkip = new NumericUpDown
                           {
                               Maximum = printData.MaxSkip
                           };
            m_numberSkip.ValueChanged += OnNumberSkipValueChanged;

            // Placing the three radio buttons in one container makes them one auto-check group, so
            // checking one unchecks the others.
            m_tablePrintOptions.Controls.Add(m_useGroupAll);
            m_tablePrintOptions.Controls.Add(m_useGroupSelection);
            m_tablePrintOptions.Controls.Add(m_useGroupRange);

            m_tablePrintOptions.Controls.Add(m_rangeFromLabel);
            m_tablePrintOptions.Controls.Add(m_rangeToLabel);
            m_tablePrintOptions.Controls.Add(m_numberLabel);
            m_tablePrintOptions.Controls.Add(m_xSetsLabel);

            m_tablePrintOptions.Controls.Add(m_start);
            m_tablePrintOptions.Controls.Add(m_stop);
            m_tablePrintOptions.Controls.Add(m_numberEach);
            m_tablePrintOptions.Controls.Add(m_sets);

            m_tablePrintOptions.Controls.Add(m_supportLabelSaver);

            m_tablePrintOptions.Controls.Add(m_printReverse);
            m_tablePrintOptions.Controls.Add(m_supportElteTixPivot);

            // Labels and Pages form their own auto-check group in the direct-options box.
            m_directOptions.Controls.Add(m_usePDLabels);
            m_directOptions.Controls.Add(m_usePDPages);
            m_directOptions.Controls.Add(m_numberLabels);

            m_inputOptions.Controls.Add(m_numberSkip);

            DefineCurrentSettings();
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Assigned only by the constructor.
        /// </summary>
        public PrintTicket PrintTicket { get; private set; }

        /// <summary>
        /// Supplies DEVMODE and DEVNAMES to PrintDlg in RunDialog; assigned only by the
        /// constructor.
        /// </summary>
        public PrinterSettings PrinterSettings { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Fills a PRINTDLG-shaped struct, lets PrintDlg run the modal dialog with HookProc
        /// attached, and returns PrintDlg's result.
        /// </summary>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            PrintDialogNative data = new PrintDialogNative();

            // PrintDlg rejects the call unless StructSize matches the marshalled layout of
            // PrintDialogNative.
            data.StructSize = Marshal.SizeOf(data);
            data.Owner = hwndOwner;
            // The OR keeps any existing bits, which are zero for a new struct, and adds the hook
            // flag.
            data.Flags = data.Flags | PD_ENABLEPRINTHOOK;
            data.PrintHook = HookProc;

            bool out_value;
            try
            {
                // GetHdevmode and GetHdevnames allocate global memory handles owned by this
                // method. The finally block frees them with GlobalFree whether PrintDlg returns or
                // throws. Because data is passed by ref, the handles freed are whatever the struct
                // holds after PrintDlg returns.
                data.DevMode = this.PrinterSettings.GetHdevmode();
                data.DevNames = this.PrinterSettings.GetHdevnames();
                out_value = PrintDlg(ref data);
            }
            catch (Exception exception)
            {
                // On an exception, a window of the standard dialog class with this title is looked
                // up and sent WM_CLOSE. The exception is then rethrown wrapped, with the original
                // as inner exception.
                IntPtr hndl = FindWindow("#32770", "Change Printer");
                if (hndl != IntPtr.Zero)
                {
                    SendMessage(hndl, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
                throw new ApplicationException("PrintDlg() returned zero and called GetLastError for propper handling", exception);
            }
            finally
            {
                if (data.DevMode != IntPtr.Zero)
                {
                    GlobalFree(data.DevMode);
                }

                if (data.DevNames != IntPtr.Zero)
                {
                    GlobalFree(data.DevNames);
                }
            }

            // PrintDlg returns false both on cancel and on failure; CommDlgExtendedError returns 0
            // for a cancel, so only a nonzero code is logged, and both cases return false.
            if (!out_value)
            {
                int last_error = CommDlgExtendedError();
                if (last_error != 0)
                {
                    Log.Error("PrintDlg failed with error code " + last_error);
                }
            }

            return out_value;
        }

        /// <summary>
        /// Required override; it resets nothing, so the controls and the shared LabelPrintData keep
        /// their state.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// Maps LabelPrintData flags onto the controls. Each Checked assignment raises a handler
        /// attached in the constructor, which rewrites the flags as this method runs. If both All
        /// and Range are set, checking All removes Range before the Range test below, so Range is
        /// never checked.
        /// </summary>
        private void DefineCurrentSettings()
        {
            if (m_labelPrintData.Flags.Has(PrintDataFlags.All))
            {
                m_useGroupAll.Checked = true;
            }

            if (m_labelPrintData.Flags.Has(PrintDataFlags.Selection))
            {
                m_useGroupSelection.Checked = true;
            }

            if (m_labelPrintData.Flags.Has(PrintDataFlags.Range))
            {
                m_useGroupRange.Checked = true;
            }

            // When this flag is set the box was already checked in the constructor, so this
            // assignment raises no event.
            if (m_labelPrintData.Flags.Has(PrintDataFlags.LabelSaver))
            {
                m_supportLabelSaver.Checked = true;
            }

            if (m_labelPrintData.Flags.Has(PrintDataFlags.Labels))
            {
                m_usePDLabels.Checked = true;
            }

            if (m_labelPrintData.Flags.Has(PrintDataFlags.Pages))
            {
                m_usePDPages.Checked = true;
            }

            // Create Pivot Print
            if (m_labelPrintData.Flags.Has(PrintDataFlags.PivotPrint))
            {
                m_supportElteTixPivot.Checked = true;
            }

            // If both Table and Direct are set, the Direct branch runs later and wins; if neither
            // is set, both boxes keep their default enabled state.
            if (m_labelPrintData.Flags.Has(PrintDataFlags.Table))
            {
                m_directOptions.Enabled = false;
                m_tablePrintOptions.Enabled = true;
            }

            if (m_labelPrintData.Flags.Has(PrintDataFlags.Direct))
            {
                m_directOptions.Enabled = true;
                m_tablePrintOptions.Enabled = false;
            }

            if (m_labelPrintData.Flags.Has(PrintDataFlags.DuplexPrinting))
            {
                m_supportElteTixDuplex.Checked = true;
            }

            // Checking Pages raises its handler, which adds Pages and removes Labels; Labels is
            // also disabled, so it cannot be picked again.
            if (m_labelPrintData.Flags.Has(PrintDataFlags.ElteTixPrinting))
            {
                m_supportWinAuto.Enabled = false;
                m_usePDLabels.Enabled = false;
                m_usePDPages.Checked = true;
                m_numberSkip.Enabled = false;
                m_supportElteTixDuplex.Enabled = false;
            }
        }

        /// <summary>
        /// Hook procedure of the print dialog. Replaces the standard options with the custom controls
        /// when the dialog is initialised and tracks the selected printer afterwards.
        /// </summary>
        /// <param name="hDlg">Handle of the dialog box.</param>
        /// <param name="msg">Message identifier.</param>
        /// <param name="wparam">Additional information about the message.</param>
        /// <param name="lparam">Additional information about the message.</param>
        /// <returns>Always zero, so the default dialog procedure processes the message.</returns>
        private IntPtr HookProc(IntPtr hDlg, int msg, ushort wparam, int lparam)
        {
            // Runs for every message the hook receives, before any other handling.
            ShowWindow(GetDlgItem(hDlg, 1086), ShowWindowCommand.Hide);
            // Once layout is done, each message other than WM_COMMAND re-reads the printer name
            // and replaces the shared print queue. The queue therefore follows the printer
            // selection while the dialog is open, and the lookup repeats for each such message.
            if (msg != WM_COMMAND)
            {
                if (m_hooked)
                {
                    this.TrySetPrinterSettingsFromHandle(hDlg);
                }
            }

            // Order matters: native items are hidden first; then the Properties button, table box
            // and direct box take the rectangles of items 1025, 1072 and 1073. The input box comes
            // last because it is placed from the direct box's final screen rectangle.
            if (msg == WM_INITDIALOG)
            {
                HideStandardDialogItems(hDlg);
                this.PositionPropertiesButton(hDlg);
                this.MoveRadioGroupBoxUp(hDlg);
                this.MoveRadioButtonsUpPlacementOne(hDlg);
                this.PositionCheckboxGroupBox(hDlg);

                NativeRect dlg;
                dlg = new NativeRect();
                // Screen rectangle of the whole dialog; its Width and Height feed the resize
                // below.
                GetWindowRect(hDlg, ref dlg);
                NativeRect before;
                before = new NativeRect();
                IntPtr hctlBefore = GetDlgItem(hDlg, IDOK);
                GetWindowRect(hctlBefore, ref before);
                NativePoint pntBefore;
                pntBefore.X = before.Left;
                pntBefore.Y = before.Top;
                ScreenToClient(hDlg, ref pntBefore);

                // Enlarge the dialog box by 120 pixels
                SetWindowPos(hDlg, new System.IntPtr(0), 0, 0, dlg.Width, dlg.Height + 120, SWP_NOZORDER | SWP_NOMOVE);

                // OK and Cancel are each read as screen positions and converted to dialog client
                // coordinates, which SetWindowPos expects for a child window. Both are moved down
                // by the same 120 pixels: an OK button at client y 300 ends at 420.
                hctlBefore = GetDlgItem(hDlg, IDOK);
                GetWindowRect(hctlBefore, ref dlg);
                pntBefore.X = dlg.Left;
                pntBefore.Y = dlg.Top;
                ScreenToClient(hDlg, ref pntBefore);
                SetWindowPos(hctlBefore, new System.IntPtr(0), pntBefore.X, pntBefore.Y + 120, 0, 0, SWP_NOZORDER | SWP_NOSIZE);

                IntPtr hctl = GetDlgItem(hDlg, IDCANCEL);
                GetWindowRect(hctl, ref dlg);
                pntBefore.X = dlg.Left;
                pntBefore.Y = dlg.Top;
                ScreenToClient(hDlg, ref pntBefore);
                SetWindowPos(hctl, new System.IntPtr(0), pntBefore.X, pntBefore.Y + 120, 0, 0, SWP_NOZORDER | SWP_NOSIZE);

                // Set only after layout, so the printer re-read starts with the next non-command
                // message.
                m_hooked = true;
            }

            return new IntPtr(0);
        }

        /// <summary>
        /// Hides a fixed list of native dialog items. Hidden windows keep their rectangles, which
        /// the positioning methods still read to place the custom controls.
        /// </summary>
        private static void HideStandardDialogItems(IntPtr hDlg)
        {
            ShowWindow(GetDlgItem(hDlg, 1025), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1040), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1056), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1057), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1058), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1072), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1073), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1073), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1041), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1089), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1152), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1090), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1153), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1092), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1154), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 1086), ShowWindowCommand.Hide);
            ShowWindow(GetDlgItem(hDlg, 9999), ShowWindowCommand.Hide);
        }

        /// <summary>
        /// Copies at most nMaxCount characters, including the terminating null, into the buffer;
        /// the caller passes 255 to match the StringBuilder capacity.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetDlgItemText(IntPtr hDlg, int nIDDlgItem, [Out] StringBuilder lpString, int nMaxCount);

        /// <summary>
        /// Returns the extended error of the last common dialog call, zero when the user cancelled.
        /// </summary>
        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        private static extern int CommDlgExtendedError();

        /// <summary>
        /// Frees the global handles from GetHdevmode and GetHdevnames.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalFree(IntPtr hMem);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hwnd, ShowWindowCommand nCmdShow);

        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        private static extern bool PrintDlg(ref PrintDialogNative printDlg);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Bound explicitly to the Unicode entry point, matching the LPWStr device name.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Makes a WinForms control's window a child of the native dialog or of a re-parented group
        /// box; reading a control's Handle creates its window first.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetParent(IntPtr hdlgChild, IntPtr hdlgNewParent);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetWindowRect(IntPtr Hwnd, ref NativeRect lpRect);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool ScreenToClient(IntPtr hwnd, ref NativePoint lpPoint);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetWindowPos(IntPtr Hwnd, IntPtr HwndInsertAfter, int X, int Y, int cx, int cy, int wFlags);

        /// <summary>
        /// Places the Properties button over the rectangle of item 1025. The screen top-left is
        /// converted to dialog client coordinates and the button window is re-parented. Location
        /// and Size, applied relative to the new native parent, then copy that rectangle.
        /// </summary>
        private void PositionPropertiesButton(IntPtr hDlg)
        {
            NativeRect rcBefore;
            rcBefore = new NativeRect();
            IntPtr hctl = GetDlgItem(hDlg, 1025);
            GetWindowRect(hctl, ref rcBefore);
            NativePoint pntBefore;
            pntBefore.X = rcBefore.Left;
            pntBefore.Y = rcBefore.Top;
            ScreenToClient(hDlg, ref pntBefore);

            SetParent(m_propertiesButton.Handle, hDlg);

            this.m_propertiesButton.Location = new Point(pntBefore.X, pntBefore.Y);
            this.m_propertiesButton.Size = new Size(rcBefore.Width, rcBefore.Height);
        }

        /// <summary>
        /// Builds the options box under the direct box: it starts 10 pixels below the direct box's
        /// screen bottom, at the same width. Children stack from (10,18) in 30-pixel steps:
        /// print-later at y 18, the skip label and spinner at y 48 with the spinner at x 10 + 96 =
        /// 106, duplex at 78 and pivot at 108. The final height is 108 + 24 + 24 - 18 = 138.
        /// </summary>
        private void PositionCheckboxGroupBox(IntPtr hDlg)
        {
            SetParent(this.m_inputOptions.Handle, hDlg);

            NativeRect rcOev;
            rcOev = new NativeRect();
            GetWindowRect(this.m_directOptions.Handle, ref rcOev);

            NativePoint pethit;
            pethit.X = rcOev.Left;
            pethit.Y = rcOev.Bottom + 10;
            ScreenToClient(hDlg, ref pethit);

            this.m_inputOptions.Location = new Point(pethit.X, pethit.Y);
            this.m_inputOptions.Size = new Size(rcOev.Width, rcOev.Height);

            pethit.X = 10;
            pethit.Y = 18;

            SetParent(this.m_supportWinAuto.Handle, m_inputOptions.Handle);
            this.m_supportWinAuto.Location = new Point(pethit.X, pethit.Y);

            pethit.Y = pethit.Y + 30;
            SetParent(this.m_skipLabel.Handle, m_inputOptions.Handle);
            this.m_skipLabel.Location = new Point(pethit.X, pethit.Y);
            this.m_skipLabel.Size = new Size(96, 20);

            pethit.X = pethit.X + m_skipLabel.Width;

            SetParent(m_numberSkip.Handle, m_inputOptions.Handle);

            this.m_numberSkip.Location = new Point(pethit.X, pethit.Y);
            this.m_numberSkip.Size = new Size(52, 20);

            pethit.X = 10;
            pethit.Y = pethit.Y + 30;

            SetParent(this.m_supportElteTixDuplex.Handle, m_inputOptions.Handle);

            this.m_supportElteTixDuplex.Location = new Point(pethit.X, pethit.Y);
            this.m_supportElteTixDuplex.Size = new Size(130, 24);
            pethit.X = 10;
            pethit.Y = pethit.Y + 30;

            SetParent(this.m_supportElteTixPivot.Handle, m_inputOptions.Handle);

            this.m_supportElteTixPivot.Location = new Point(pethit.X, pethit.Y);
            this.m_supportElteTixPivot.Size = new Size(130, 24);

            m_inputOptions.Size = new Size(rcOev.Width, m_supportElteTixPivot.Location.Y + m_supportElteTixPivot.Height + 24 - m_supportWinAuto.Location.Y);
        }

        /// <summary>
        /// Puts the direct-options box at item 1073's rectangle, with Labels at (10,18), Pages at
        /// (10,38) and the count spinner at (106,28), between the two radio rows. The box height
        /// then becomes 38 + 20 + 24 - 18 = 64; PositionCheckboxGroupBox reads this box's bottom
        /// edge, so this must run first.
        /// </summary>
        private void MoveRadioButtonsUpPlacementOne(IntPtr hDlg)
        {
            SetParent(m_directOptions.Handle, hDlg);

            NativeRect before = new NativeRect();
            IntPtr hctl = GetDlgItem(hDlg, 1073);

            GetWindowRect(hctl, ref before);

            NativePoint pnt2 = new NativePoint { X = before.Left, Y = before.Top };
            ScreenToClient(hDlg, ref pnt2);

            this.m_directOptions.Location = new Point(pnt2.X, pnt2.Y);
            this.m_directOptions.Size = new Size(before.Width, before.Height);

            pnt2.X = 10;
            pnt2.Y = 18;

            SetParent(m_usePDLabels.Handle, m_directOptions.Handle);
            this.m_usePDLabels.Location = new Point(pnt2.X, pnt2.Y);
            this.m_usePDLabels.Size = new Size(96, 20);

            pnt2.Y = pnt2.Y + m_usePDLabels.Height;

            SetParent(m_usePDPages.Handle, m_directOptions.Handle);
            this.m_usePDPages.Location = new Point(pnt2.X, pnt2.Y);
            this.m_usePDPages.Size = new Size(96, 20);
            pnt2.X = pnt2.X + m_usePDLabels.Width;
            pnt2.Y = 28;

            SetParent(m_numberLabels.Handle, m_directOptions.Handle);
            this.m_numberLabels.Location = new Point(pnt2.X, pnt2.Y);
            this.m_numberLabels.Size = new Size(62, 20);

            this.m_directOptions.Size = new Size(before.Width, m_usePDPages.Location.Y + m_usePDPages.Height + 24 - m_usePDLabels.Location.Y);
        }

        /// <summary>
        /// Puts the table-options box at item 1072's rectangle. The left column at x 10 holds All,
        /// Selection and Range at y 18, 38 and 58, then From and To indented to x 30 at y 78 and
        /// 101. The right column at x 106 holds reverse order at y 18 (30 high), label saver at 48,
        /// and the start and stop spinners at 78 and 101, level with their labels. Copies sit at y
        /// 131 and sets at 156, and the height becomes 156 + 20 + 24 - 18 = 182.
        /// </summary>
        private void MoveRadioGroupBoxUp(IntPtr hDlg)
        {
            // Move radio group box up
            SetParent(m_tablePrintOptions.Handle, hDlg);

            NativeRect before = new NativeRect();
            IntPtr hctl = GetDlgItem(hDlg, 1072);
            GetWindowRect(hctl, ref before);

            NativePoint pethit;
            pethit.X = before.Left;
            pethit.Y = before.Top;
            ScreenToClient(hDlg, ref pethit);
            this.m_tablePrintOptions.Location = new Point(pethit.X, pethit.Y);
            this.m_tablePrintOptions.Size = new Size(before.Width, before.Height);

            pethit.X = 10;
            pethit.Y = 18;

            SetParent(m_useGroupAll.Handle, m_tablePrintOptions.Handle);
            this.m_useGroupAll.Location = new Point(pethit.X, pethit.Y);
            this.m_useGroupAll.Size = new Size(96, 20);

            pethit.Y = pethit.Y + m_useGroupAll.Height;

            SetParent(m_useGroupSelection.Handle, m_tablePrintOptions.Handle);
            this.m_useGroupSelection.Location = new Point(pethit.X, pethit.Y);
            this.m_useGroupSelection.Size = new Size(96, 20);

            pethit.Y = pethit.Y + m_useGroupSelection.Height;

            SetParent(m_useGroupRange.Handle, m_tablePrintOptions.Handle);
            this.m_useGroupRange.Location = new Point(pethit.X, pethit.Y);
            this.m_useGroupRange.Size = new Size(96, 20);

            pethit.X = pethit.X + 20;
            pethit.Y = pethit.Y + m_useGroupRange.Height;

            SetParent(m_rangeFromLabel.Handle, m_tablePrintOptions.Handle);
            this.m_rangeFromLabel.Location = new Point(pethit.X, pethit.Y);
            this.m_rangeFromLabel.Size = new Size(36, 20);

            pethit.Y = pethit.Y + m_rangeFromLabel.Height + 3;

            SetParent(m_rangeToLabel.Handle, m_tablePrintOptions.Handle);
            this.m_rangeToLabel.Location = new Point(pethit.X, pethit.Y);
            this.m_rangeToLabel.Size = new Size(36, 20);

            Point pt1 = this.m_useGroupAll.Location;
            pethit.X = pt1.X + m_useGroupAll.Width;
            Point pt2 = this.m_useGroupAll.Location;
            pethit.Y = pt2.Y;

            SetParent(m_printReverse.Handle, m_tablePrintOptions.Handle);
            this.m_printReverse.Location = new Point(pethit.X, pethit.Y);
            this.m_printReverse.Size = new Size(96, 30);

            pethit.Y = pethit.Y + m_printReverse.Height;

            SetParent(m_supportLabelSaver.Handle, m_tablePrintOptions.Handle);
            this.m_supportLabelSaver.Location = new Point(pethit.X, pethit.Y);
            this.m_supportLabelSaver.Size = new Size(96, 20);
            pethit.Y = pethit.Y + m_supportLabelSaver.Height + 10;

            SetParent(m_start.Handle, m_tablePrintOptions.Handle);
            this.m_start.Location = new Point(pethit.X, pethit.Y);
            this.m_start.Size = new Size(52, 20);

            pethit.Y = pethit.Y + m_start.Height + 3;

            SetParent(m_stop.Handle, m_tablePrintOptions.Handle);
            this.m_stop.Location = new Point(pethit.X, pethit.Y);
            this.m_stop.Size = new Size(52, 20);

            Point p = this.m_useGroupAll.Location;
            pethit.X = p.X;

            pethit.Y = pethit.Y + m_stop.Height + 10;

            SetParent(m_numberLabel.Handle, m_tablePrintOptions.Handle);
            this.m_numberLabel.Location = new Point(pethit.X, pethit.Y);
            this.m_numberLabel.Size = new Size(96, 20);

            SetParent(m_numberEach.Handle, m_tablePrintOptions.Handle);
            this.m_numberEach.Location = new Point(pethit.X + m_numberLabel.Width, pethit.Y);
            this.m_numberEach.Size = new Size(52, 20);
            // Copies per item cannot be edited while the UseCopiesColumn flag is set.
            this.m_numberEach.Enabled = !m_labelPrintData.Flags.Has(PrintDataFlags.UseCopiesColumn);
            Point pt = this.m_useGroupAll.Location;
            pethit.X = pt.X;
            pethit.Y = pethit.Y + m_numberEach.Height + 5;

            SetParent(m_xSetsLabel.Handle, m_tablePrintOptions.Handle);
            this.m_xSetsLabel.Location = new Point(pethit.X, pethit.Y);
            this.m_xSetsLabel.Size = new Size(96, 20);

            SetParent(m_sets.Handle, m_tablePrintOptions.Handle);
            this.m_sets.Location = new Point(pethit.X + m_xSetsLabel.Width, pethit.Y);
            this.m_sets.Size = new Size(52, 20);

            this.m_tablePrintOptions.Size = new Size(before.Width, m_xSetsLabel.Location.Y + m_xSetsLabel.Height + 24 - m_useGroupAll.Location.Y);
        }

        private void OnPropertyButtonClick(object sender, EventArgs e)
        {
            ShowPropertiesDialog();
        }

        /// <summary>
        /// Reads up to 255 characters of item 1139's text as a queue name. Empty text is logged at
        /// debug level and leaves the current queue in place; otherwise the queue with that full
        /// name replaces m_printDialog.PrintQueue.
        /// </summary>
        private void TrySetPrinterSettingsFromHandle(IntPtr hDlg)
        {
            StringBuilder sb = new StringBuilder(255);
            GetDlgItemText(hDlg, 1139, sb, 255);
            if (sb.Length <= 0)
            {
                Log.Debug("Error: Message 1139");
                return;
            }

            m_printDialog.PrintQueue = GetPrintQueue(sb.ToString());
        }

        /// <summary>
        /// Enumerates local and connected queues and takes the first whose FullName equals
        /// queueName (ordinal, case-sensitive); First throws InvalidOperationException when none
        /// matches. Queue objects from the enumeration other than the selected one are disposed,
        /// and the returned queue is left for the caller to own.
        /// </summary>
        private static PrintQueue GetPrintQueue(string queueName)
        {
            using (LocalPrintServer printServer = new LocalPrintServer())
            {
                EnumeratedPrintQueueTypes[] queueTypes = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
                PrintQueueCollection searchScope = printServer.GetPrintQueues(queueTypes);

                var selectedPrintQueue = searchScope.First(
                   (PrintQueue printQueue) =>
                   printQueue.FullName.Equals(queueName)
                   );

                foreach (PrintQueue queue in searchScope)
                {
                    if (!ReferenceEquals(queue, selectedPrintQueue))
                    {
                        queue.Dispose();
                    }
                }

                return selectedPrintQueue;
            }
        }

        /// <summary>
        /// The start and stop spinners are usable only while Range is chosen: the Range handler
        /// enables them, and All and Selection disable them.
        /// </summary>
        private void EnableRangeSpinners(bool enable)
        {
            m_start.Enabled = enable;
            m_stop.Enabled = enable;
        }

        /// <summary>
        /// Runs on every change of Checked, including when the button is unchecked, and sets the
        /// flags the same way both times. After any of the three group handlers runs, exactly one
        /// of All, Selection and Range is set.
        /// </summary>
        private void OnUseGroupCheckedChangedRange(object sender, EventArgs e)
        {
            EnableRangeSpinners(true);
            m_labelPrintData.Flags = m_labelPrintData.Flags.Add(PrintDataFlags.Range).Remove(PrintDataFlags.All).Remove(PrintDataFlags.Selection);
        }

        private void OnUseGroupCheckedChangedSelection(object sender, EventArgs e)
        {
            EnableRangeSpinners(false);
            m_labelPrintData.Flags = m_labelPrintData.Flags.Add(PrintDataFlags.Selection).Remove(PrintDataFlags.All).Remove(PrintDataFlags.Range);
        }

        private void OnUseGroupCheckedChangedAll(object sender, EventArgs e)
        {
            EnableRangeSpinners(false);
            m_labelPrintData.Flags = m_labelPrintData.Flags.Add(PrintDataFlags.All).Remove(PrintDataFlags.Range).Remove(PrintDataFlags.Selection);
        }

        /// <summary>
        /// Same pattern for Pages and Labels: whichever handler runs last leaves only its own flag
        /// set.
        /// </summary>
        private void OnUsePDPagesCheckedChanged(object sender, EventArgs e)
        {
            m_labelPrintData.Flags = m_labelPrintData.Flags.Add(PrintDataFlags.Pages).Remove(PrintDataFlags.Labels);
        }

        private void OnUsePDLabelsCheckedChanged(object sender, EventArgs e)
        {
            m_labelPrintData.Flags = m_labelPrintData.Flags.Add(PrintDataFlags.Labels).Remove(PrintDataFlags.Pages);
        }

        /// <summary>
        /// The check box handlers each map Checked to adding or removing one flag; a sender that is
        /// not a CheckBox is ignored.
        /// </summary>
        private void OnSupportWinAutoCheckedChanged(object sender, EventArgs e)
        {
            CheckBox check = sender as CheckBox;
            if (check == null)
            {
                return;
            }

            m_labelPrintData.Flags = check.Checked
                                         ? m_labelPrintData.Flags.Add(PrintDataFlags.PrintLater)
                                         : m_labelPrintData.Flags.Remove(PrintDataFlags.PrintLater);
        }

        private void OnSupportElteTixDuplex(object sender, EventArgs e)
        {
            CheckBox check = sender as CheckBox;
            if (check == null)
            {
                return;
            }

            m_labelPrintData.Flags = check.Checked
                                         ? m_labelPrintData.Flags.Add(PrintDataFlags.DuplexPrinting)
                                         : m_labelPrintData.Flags.Remove(PrintDataFlags.DuplexPrinting);
        }

        private void OnSupportElteTixPivot(object sender, EventArgs e)
        {
            CheckBox check = sender as CheckBox;
            if (check == null)
            {
                return;
            }

            m_labelPrintData.Flags = check.Checked
                                         ? m_labelPrintData.Flags.Add(PrintDataFlags.PivotPrint)
                                         : m_labelPrintData.Flags.Remove(PrintDataFlags.PivotPrint);
        }

        private void OnLabelSaverCheckedChanged(object sender, EventArgs e)
        {
            CheckBox check = sender as CheckBox;
            if (check == null)
            {
                return;
            }

            m_labelPrintData.Flags = check.Checked
                                         ? m_labelPrintData.Flags.Add(PrintDataFlags.LabelSaver)
                                         : m_labelPrintData.Flags.Remove(PrintDataFlags.LabelSaver);
        }

        private void OnPrintReverseCheckedChanged(object sender, EventArgs e)
        {
            CheckBox check = sender as CheckBox;
            if (check == null)
            {
                return;
            }

            m_labelPrintData.Flags = check.Checked
                                         ? m_labelPrintData.Flags.Add(PrintDataFlags.ReverseOrder)
                                         : m_labelPrintData.Flags.Remove(PrintDataFlags.ReverseOrder);
        }

        /// <summary>
        /// The spinner handlers copy the value into LabelPrintData. decimal.Round uses banker's
        /// rounding (2.5 becomes 2), and with the default of zero decimal places the value is
        /// already whole.
        /// </summary>
        private void OnNumberSkipValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nudSkip = sender as NumericUpDown;
            if (nudSkip != null)
            {
                m_labelPrintData.SkipCount = (int)decimal.Round(nudSkip.Value);
            }
        }

        private void OnNumberLabelsValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nudLabels = sender as NumericUpDown;
            if (nudLabels != null)
            {
                m_labelPrintData.Labels = (int)decimal.Round(nudLabels.Value);
            }
        }

        private void OnSetsValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nudSets = sender as NumericUpDown;
            if (nudSets != null)
            {
                m_labelPrintData.Sets = (int)decimal.Round(nudSets.Value);
            }
        }

        private void OnNumberEachValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nudNumber = sender as NumericUpDown;
            if (nudNumber != null)
            {
                m_labelPrintData.NumberEach = (int)decimal.Round(nudNumber.Value);
            }
        }

        private void OnStopValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nudStop = sender as NumericUpDown;
            if (nudStop != null)
            {
                m_labelPrintData.Stop = (int)decimal.Round(nudStop.Value);
            }
        }

        private void OnStartValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nudStart = sender as NumericUpDown;
            if (nudStart != null)
            {
                m_labelPrintData.Start = (int)decimal.Round(nudStart.Value);
            }
        }

        /// <summary>
        /// Lets the driver edit the current ticket. The ticket is converted to a DEVMODE byte array
        /// based on the user default, and the array is pinned so the GC cannot move it while native
        /// code reads and writes it. The same address serves as input and output, and the edited
        /// array is converted back to replace m_printDialog.PrintTicket; the pin is released in
        /// finally.
        /// </summary>
        private void ShowPropertiesDialog()
        {
            using (PrintTicketConverter converter = new PrintTicketConverter(m_printDialog.PrintQueue.FullName, m_printDialog.PrintQueue.ClientPrintSchemaVersion))
            {
                // The properties sheet is owned by the WPF application's main window, not by the
                // print dialog.
                IntPtr ownerHandle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;

                var devmodeArray = converter.ConvertPrintTicketToDevMode(m_printDialog.PrintTicket, BaseDevModeType.UserDefault);
                var hnd = GCHandle.Alloc(devmodeArray, GCHandleType.Pinned);
                try
                {
                    var hymDevice = hnd.AddrOfPinnedObject();
                    DocumentProperties(
                      ownerHandle,
                      IntPtr.Zero,
                      m_printDialog.PrintQueue.FullName,
                      hymDevice,
                      hymDevice,
                      DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER);
                    m_printDialog.PrintTicket = converter.ConvertDevModeToPrintTicket(devmodeArray);
                }
                finally
                {
                    hnd.Free();
                }
            }
        }

        #endregion Methods

        #region Structs

        /// <summary>
        /// Mirrors the Win32 RECT layout; Width and Height are derived, so Left 100 and Right 340
        /// give Width 240.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct NativeRect
        {
            public int Left;

            public int Top;

            public int Right;

            public int Bottom;

            public int Width
            {
                get
                {
                    return Right - Left;
                }
            }

            public int Height
            {
                get
                {
                    return Bottom - Top;
                }
            }
        }

        /// <summary>
        /// Marshalled sequentially to PrintDlg, so the field order must match the native PRINTDLG
        /// structure. RunDialog sets only the size, owner, flags, hook and the two device handles.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct PrintDialogNative
        {
            public int StructSize;

            public IntPtr Owner;

            public IntPtr DevMode;

            public IntPtr DevNames;

            public IntPtr DeviceContext;

            public int Flags;

            public ushort FromPage;

            public ushort ToPage;

            public ushort MinPage;

            public ushort MaxPage;

            public ushort Copies;

            public IntPtr InstanceHandle;

            public int CustomData;

            /// <summary>
            /// Marshalled to native code as a function pointer to HookProc.
            /// </summary>
            public PrintHookProc PrintHook;

            public IntPtr SetupHook;

            public string PrintTemplateName;

            public string SetupTemplateName;

            public IntPtr PrintTemplate;

            public IntPtr SetupTemplate;
        }

        /// <summary>
        /// HookProc must keep exactly this signature to be assigned to PrintHook.
        /// </summary>
        private delegate IntPtr PrintHookProc(IntPtr hdlg, int msg, ushort wparam, int lparam);

        /// <summary>
        /// Mirrors POINT; ScreenToClient converts it in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct NativePoint
        {
            public int X;

            public int Y;
        }

        /// <summary>
        /// nCmdShow values for ShowWindow; only Hide is used in this class.
        /// </summary>
        private enum ShowWindowCommand : uint
        {
            Hide = 0,

            Normal = 1,

            ShowMinimized = 2,

            ShowMaximized = 3,

            Maximize = 3,

            ShowNoActivate = 4,

            Show = 5,

            Minimize = 6,

            ShowMinNoActive = 7,

            ShowNoActivateRecent = 8,

            Restore = 9,

            ShowDefault = 10,

            ForceMinimize = 11,
        }

        #endregion Structs
    }
}
