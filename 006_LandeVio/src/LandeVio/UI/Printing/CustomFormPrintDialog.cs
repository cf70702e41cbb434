/*
 * Shows the native Windows print dialog through PrintDlg and swaps most of its built-in controls
 * for Windows Forms controls. On WM_INITDIALOG, the hook hides a fixed set of dialog items and
 * reparents this form's group boxes and their children into the native dialog at the rectangles
 * those hidden items occupied. It also enlarges the dialog and pushes OK and Cancel down to make
 * room. Every control event writes straight into the shared LabelPrintData (flag bits and counts),
 * so the caller reads the user's choices from that object after ShowDialog returns. Later hook
 * messages re-read the chosen printer name into the ThreadSafePrintDialog's PrintQueue, and the
 * Properties button edits that object's PrintTicket through the driver's DocumentProperties UI.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using LandeVio.UI.Extensions;
using Application = System.Windows.Application;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Control = System.Windows.Forms.Control;
using Form = System.Windows.Forms.Form;
using Graphics = System.Drawing.Graphics;
using Point = System.Drawing.Point;
using RadioButton = System.Windows.Forms.RadioButton;
using Resources = LandeVio.UI.Core.Resources.Strings.General;
using Size = System.Drawing.Size;
using TextBox = System.Windows.Forms.TextBox;

namespace LandeVio.UI.Printing
{
  using System.Printing;
  using System.Printing.Interop;
  using System.Runtime.CompilerServices;
  using System.Text;

  /// <summary>
  /// The Form is never shown as a window of its own; it only hosts controls whose native handles
  /// are moved into the common dialog by SetParent, and its ShowDialog runs PrintDlg instead of the
  /// Form loop.
  /// </summary>
  public sealed class CustomFormPrintDialog : Form
  {
    private static readonly Common.Logging.ILog Logger = Common.Logging.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Bit added to the PrintDlg flags so that the common dialog calls PrintHook with its messages;
    /// without it, none of the custom layout happens.
    /// </summary>
    private const int EnablePrintHook = 4096;

    /// <summary>
    /// Dialog item ID that the hook hides on every message it receives, not only during
    /// initialization, so a later re-show by the dialog is undone on the next message.
    /// </summary>
    private const int CustomPrintQueueCommand = 1086;

    private const int WM_COMMAND = 0x0111;

    private const int WM_INITDIALOG = 0x0110;

    /// <summary>
    /// Sent to a window found by its title when PrintDlg throws.
    /// </summary>
    private const uint WM_CLOSE = 0x0010;

    /// <summary>
    /// SetWindowPos flag bits: NoSize makes it ignore cx/cy, NoMove makes it ignore x/y, and
    /// NoZOrder makes it ignore hWndInsertAfter, which is why IntPtr.Zero is passed there.
    /// </summary>
    private const int SwpNosize = 1;

    private const int SwpNomove = 2;

    private const int SwpNozorder = 4;

    /// <summary>
    /// Standard IDs of the OK and Cancel buttons in a dialog; the hook moves both down by the same
    /// offset.
    /// </summary>
    private const int IdOk = 1;

    private const int IdCancel = 2;

    /// <summary>
    /// DocumentProperties mode bits; ShowPrinterProperties combines all three so the driver reads
    /// the given DEVMODE, shows its own settings UI, and writes the result back.
    /// </summary>
    private const int DM_OUT_BUFFER = 2;

    private const int DM_IN_PROMPT = 4;

    private const int DM_IN_BUFFER = 8;

    /// <summary>
    /// Becomes true only at the end of WM_INITDIALOG handling; until then the hook does not read
    /// the printer name, because the controls are not yet laid out.
    /// </summary>
    private bool _initializedForm;

    /// <summary>
    /// Placed at the bounds of dialog item 1025 and opens the driver's document properties for the
    /// current queue.
    /// </summary>
    private readonly Button _btPrinterProperties;

    /// <summary>
    /// Holds the Labels/Pages radios and _numericSkip; enabled when the Direct flag is set and
    /// disabled for Table.
    /// </summary>
    private readonly GroupBox _framePages;

    /// <summary>
    /// Holds the All/Selection/Range radios, the from/to and copies boxes and several option check
    /// boxes; enabled for Table and disabled for Direct.
    /// </summary>
    private readonly GroupBox _frameRange;

    /// <summary>
    /// Placed 10 scaled pixels below _framePages; at layout time it receives print-to-file, skip,
    /// duplex and pivot controls by native reparenting.
    /// </summary>
    private readonly GroupBox _frameCollate;

    private readonly CheckBox _chkPrintToFile;

    private readonly CheckBox _chkReverseOrder;

    private readonly CheckBox _chkDuplex;

    private readonly CheckBox _chkPivot;

    private readonly CheckBox _chkLabelSaver;

    private readonly RadioButton _radioAll;

    private readonly RadioButton _radioSelection;

    private readonly RadioButton _radioRange;

    private readonly RadioButton _radioLabels;

    private readonly RadioButton _radioPages;

    private readonly System.Windows.Forms.Label _labelFrom;

    private readonly System.Windows.Forms.Label _labelTo;

    private readonly System.Windows.Forms.Label _labelNumberEach;

    private readonly System.Windows.Forms.Label _labelSkip;

    private readonly System.Windows.Forms.Label _labelSets;

    private readonly NumericUpDown _numericFrom;

    private readonly NumericUpDown _numericTo;

    /// <summary>
    /// Writes NumberEach; it is disabled when the UseCopiesColumn flag is set.
    /// </summary>
    private readonly NumericUpDown _numericSet;

    /// <summary>
    /// Writes Sets, within 1..1000.
    /// </summary>
    private readonly NumericUpDown _numericRange;

    /// <summary>
    /// Writes Labels, not a skip count; range 1..32767.
    /// </summary>
    private readonly NumericUpDown _numericSkip;

    /// <summary>
    /// Writes SkipCount; the minimum stays at the NumericUpDown default of zero and the maximum is
    /// printData.MaxSkip.
    /// </summary>
    private readonly NumericUpDown _numericSkipMax;

    /// <summary>
    /// Shared with the caller and mutated by every control handler; it is both the initial state
    /// read by InitializeButtons and the result of the dialog.
    /// </summary>
    private readonly LabelPrintData _printData;

    /// <summary>
    /// Its PrintQueue is replaced as the user changes printer in the native list, and its
    /// PrintTicket is replaced after the properties editor runs.
    /// </summary>
    private readonly ThreadSafePrintDialog _printDialog;

    /// <summary>
    /// Screen DPI divided by 96, applied to every layout offset; at 144 DPI it is 1.5, so the
    /// 120-pixel enlargement becomes 180.
    /// </summary>
    private readonly float _scale;

    private System.ComponentModel.IContainer components;

    private PrintTicket _printTicket;

    private System.Drawing.Printing.PrinterSettings _printerSettings;

    /// <summary>
    /// Copied from the ThreadSafePrintDialog in the constructor and set nowhere else in this class.
    /// </summary>
    public PrintTicket PrintTicket
    {
      get { return _printTicket; }
      private set { _printTicket = value; }
    }

    /// <summary>
    /// Built from the queue's FullName so that GetHdevmode and GetHdevnames describe that printer
    /// when ShowDialog fills the PrintDlg structure.
    /// </summary>
    public System.Drawing.Printing.PrinterSettings PrinterSettings
    {
      get { return _printerSettings; }
      private set { _printerSettings = value; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Turns on DPI autoscaling at 96 DPI; the size and title apply to the Form itself, not to the
    /// native dialog that is actually shown.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();

      // 
      // PrintDialogX
      // 
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      ClientSize = new Size(422, 412);
      Name = "PrintDialogX";
      Text = "Print";
      TopMost = true;
      ResumeLayout(false);
    }

    /// <summary>
    /// The order matters: handlers are attached before InitializeButtons runs, so the checks it
    /// sets raise those handlers and the flags get normalized through them.
    /// </summary>
    public CustomFormPrintDialog(ThreadSafePrintDialog printDialog, LabelPrintData printData)
    {
      InitializeComponent();

      // GetScale calls CreateGraphics, which creates this form's handle, so it runs after
      // InitializeComponent.
      _scale = GetScale();

      _printDialog = printDialog;
      PrinterSettings = new System.Drawing.Printing.PrinterSettings {PrinterName = printDialog.PrintQueue.FullName};
      PrintTicket = printDialog.PrintTicket;

      _printData = printData;

      _btPrinterProperties = new Button {Text = Resources.PrintDialogStrings_Properties};
      _btPrinterProperties.Click += PrinterProperties;

      _frameRange = new GroupBox {Text = Resources.PrintDialogStrings_TablePrintOptions};
      _framePages = new GroupBox {Text = Resources.PrintDialogStrings_Direct};
      _frameCollate = new GroupBox {Text = Resources.PrintDialogStrings_Options};

      _chkPrintToFile = new CheckBox {Text = Resources.PrintDialogStrings_PrintLater};
      _chkPrintToFile.CheckedChanged += (objectSender, eventArgs) => CheckBoxPrintLaterChanged(objectSender);

      _chkDuplex = new CheckBox {Text = Resources.PrintDialogStrings_Duplex};
      _chkDuplex.CheckedChanged += (objectSender, eventArgs) => CheckBoxDuplexChanged(objectSender);

      _chkPivot = new CheckBox {Text = Resources.PrintDialogStrings_Pivot};
      _chkPivot.CheckedChanged += (objectSender, eventArgs) => CheckBoxPivotChanged(objectSender);

      _chkReverseOrder = new CheckBox {Text = Resources.PrintDialogStrings_ReverseOrder};
      _chkReverseOrder.CheckedChanged += (objectSender, eventArgs) => CheckReverseOrderChanged(objectSender);

      // Starts as the LabelSaver flag says, before its handler is attached, so this initial state
      // does not touch the LabelSaver flag.
      _chkLabelSaver = new CheckBox {Text = Resources.PrintDialogStrings_LabelSaver, Checked = printData.Flags.Has(PrintDataFlags.LabelSaver)};
      _chkLabelSaver.CheckedChanged += (objectSender, eventArgs) => CheckLabelSaverChanged(objectSender);

      _radioAll = new RadioButton {Text = Resources.PrintDialogStrings_All};
      _radioAll.CheckedChanged += (objectSender, eventArgs) => RadioAllSelected(objectSender);

      _radioSelection = new RadioButton {Text = Resources.PrintDialogStrings_Selection};
      _radioSelection.CheckedChanged += (objectSender, eventArgs) => RadioSelectionSelected(objectSender);

      _radioRange = new RadioButton {Text = Resources.PrintDialogStrings_Range};
      _radioRange.CheckedChanged += (objectSender, eventArgs) => RadioRangeSelected(objectSender);

      _radioLabels = new RadioButton {Text = Resources.PrintDialogStrings_Labels};
      _radioLabels.CheckedChanged += (objectSender, eventArgs) => RadioLabelsSelected(objectSender);

      _radioPages = new RadioButton {Text = Resources.PrintDialogStrings_Pages};
      _radioPages.CheckedChanged += (objectSender, eventArgs) => RadioPagesSelected(objectSender);

      _labelFrom = new System.Windows.Forms.Label {Text = Resources.PrintDialogStrings_From};
      _labelTo = new System.Windows.Forms.Label {Text = Resources.PrintDialogStrings_To};
      _labelNumberEach = new System.Windows.Forms.Label {Text = Resources.PrintDialogStrings_NumberOfEach};
      _labelSets = new System.Windows.Forms.Label {Text = Resources.PrintDialogStrings_Sets};
      _labelSkip = new System.Windows.Forms.Label {Text = Resources.PrintDialogStrings_Skip};

      // Value defaults to the minimum of 1, and no event fires here because the handler is
      // attached afterwards.
      _numericFrom = new NumericUpDown {Minimum = 1, Maximum = printData.Stop};
      _numericFrom.ValueChanged += (objectSender, eventArgs) => NumericStartChanged(objectSender);

      // The Value set in the initializer raises no handler, so printData.Stop is not rewritten at
      // construction.
      _numericTo = new NumericUpDown {Minimum = 1, Maximum = printData.Stop, Value = printData.Stop};
      _numericTo.ValueChanged += (objectSender, eventArgs) => NumericStopChanged(objectSender);

      _numericSet = new NumericUpDown {Minimum = 1, Maximum = 1000};
      _numericSet.ValueChanged += (objectSender, eventArgs) => NumericNumberEachChanged(objectSender);

      _numericRange = new NumericUpDown {Minimum = 1, Maximum = 1000};
      _numericRange.ValueChanged += (objectSender, eventArgs) => NumericSetsChanged(objectSender);

      _numericSkip = new NumericUpDown {Minimum = 1, Maximum = 32767};
      _numericSkip.ValueChanged += (objectSender, eventArgs) => NumericLabelsChanged(objectSender);

      _numericSkipMax = new NumericUpDown {Maximum = printData.MaxSkip};
      _numericSkipMax.ValueChanged += (objectSender, eventArgs) => NumericSkipAmountChanged(objectSender);

      // These collections give the controls their Windows Forms parents, but the native parents
      // are changed later by SetParent; _chkPivot, for example, is added here yet ends up inside
      // _frameCollate.
      _frameRange.Controls.Add(_radioAll);
      _frameRange.Controls.Add(_radioSelection);
      _frameRange.Controls.Add(_radioRange);
      _frameRange.Controls.Add(_labelFrom);
      _frameRange.Controls.Add(_labelTo);
      _frameRange.Controls.Add(_labelNumberEach);
      _frameRange.Controls.Add(_labelSets);
      _frameRange.Controls.Add(_numericFrom);
      _frameRange.Controls.Add(_numericTo);
      _frameRange.Controls.Add(_numericSet);
      _frameRange.Controls.Add(_numericRange);
      _frameRange.Controls.Add(_chkLabelSaver);
      _frameRange.Controls.Add(_chkReverseOrder);
      _frameRange.Controls.Add(_chkPivot);

      _framePages.Controls.Add(_radioLabels);
      _framePages.Controls.Add(_radioPages);
      _framePages.Controls.Add(_numericSkip);

      _frameCollate.Controls.Add(_numericSkipMax);
      // Must follow the Controls.Add calls: radio buttons only uncheck their siblings within the
      // same parent container.
      InitializeButtons();
    }

    /// <summary>
    /// Maps the incoming flags onto control states. The handlers this raises remove competing
    /// flags, which gives a fixed priority. With All|Range, checking _radioAll runs
    /// RadioAllSelected, which removes Range, so the Range test below fails and All wins. Likewise
    /// All beats Selection beats Range, and Labels beats Pages. When both Table and Direct are set,
    /// the later Direct block decides which frame is enabled. ElteTixPrinting comes last and
    /// overrides everything above it.
    /// </summary>
    private void InitializeButtons()
    {
      if (_printData.Flags.Has(PrintDataFlags.All))
      {
        _radioAll.Checked = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.Selection))
      {
        _radioSelection.Checked = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.Range))
      {
        _radioRange.Checked = true;
      }

      // _chkLabelSaver is already checked from construction, so this assignment raises no
      // CheckedChanged.
      if (_printData.Flags.Has(PrintDataFlags.LabelSaver))
      {
        _chkLabelSaver.Checked = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.Labels))
      {
        _radioLabels.Checked = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.Pages))
      {
        _radioPages.Checked = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.PivotPrint))
      {
        _chkPivot.Checked = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.Table))
      {
        _framePages.Enabled = false;
        _frameRange.Enabled = true;
      }

      if (_printData.Flags.Has(PrintDataFlags.Direct))
      {
        _framePages.Enabled = true;
        _frameRange.Enabled = false;
      }

      if (_printData.Flags.Has(PrintDataFlags.DuplexPrinting))
      {
        _chkDuplex.Checked = true;
      }

      // Checking _radioPages runs RadioPagesSelected, which adds Pages and removes Labels,
      // whatever the earlier branches chose.
      if (_printData.Flags.Has(PrintDataFlags.ElteTixPrinting))
      {
        _chkPrintToFile.Enabled = false;
        _radioLabels.Enabled = false;
        _radioPages.Checked = true;
        _numericSkipMax.Enabled = false;
        _chkDuplex.Enabled = false;
      }
    }

    /// <summary>
    /// Called by the common dialog for its messages.
    /// </summary>
    private IntPtr PrintControlHookProc(IntPtr hWnd, int msg, UInt16 wParam, Int32 lParam)
    {
      // Runs before any test of msg.
      ShowWindow(GetDlgItem(hWnd, CustomPrintQueueCommand), ShowWindowCommand.Hide);

      // Command messages are excluded. After initialization, every other message re-reads the
      // printer text, so a printer change in the native list reaches _printDialog.PrintQueue once
      // a further message arrives.
      if (msg != WM_COMMAND)
      {
        if (_initializedForm)
        {
          FixPrinterName(hWnd);
        }
      }

      // The layout calls must keep this order: RepositionOptions measures _framePages, so
      // RepositionPages has to run before it.
      if (msg == WM_INITDIALOG)
      {
        HideAll(hWnd);
        RepositionButton(hWnd);
        RepositionRange(hWnd);
        RepositionPages(hWnd);
        RepositionOptions(hWnd);

        // Enlarge the dialog to make room for the custom options
        var popupDialogPosition = new NativeRect();
        GetWindowRect(hWnd, ref popupDialogPosition);

        var okButtonPosition = new NativeRect();
        IntPtr button = GetDlgItem(hWnd, IdOk);
        GetWindowRect(button, ref okButtonPosition);

        var buttonPoint = new NativePoint
                          {
                            X = okButtonPosition.Left,
                            Y = okButtonPosition.Top
                          };

        ScreenToClient(hWnd, ref buttonPoint);

        // Because of SwpNomove, only cx/cy apply: the width is kept and the height grows by 120
        // scaled pixels, for example by 150 at a scale of 1.25.
        SetWindowPos(
          hWnd,
          IntPtr.Zero,
          0,
          0,
          popupDialogPosition.Width,
          popupDialogPosition.Height + (int) (120*_scale),
          SwpNomove | SwpNozorder);

        // Move the OK button down
        button = GetDlgItem(hWnd, IdOk);
        // The button's screen rectangle is converted to the dialog's client coordinates, because
        // SetWindowPos on a child window takes coordinates relative to its parent's client area.
        GetWindowRect(button, ref popupDialogPosition);

        buttonPoint.X = popupDialogPosition.Left;
        buttonPoint.Y = popupDialogPosition.Top;

        ScreenToClient(hWnd, ref buttonPoint);

        // Moves the button down by the same 120 scaled pixels that were added to the dialog
        // height; SwpNosize keeps its size.
        SetWindowPos(
          button,
          new IntPtr(0),
          buttonPoint.X,
          buttonPoint.Y + (int) (120*_scale),
          0,
          0,
          SwpNosize | SwpNozorder);

        // Move the Cancel button down
        button = GetDlgItem(hWnd, IdCancel);
        GetWindowRect(button, ref popupDialogPosition);

        buttonPoint.X = popupDialogPosition.Left;
        buttonPoint.Y = popupDialogPosition.Top;

        ScreenToClient(hWnd, ref buttonPoint);

        SetWindowPos(
          button,
          new IntPtr(0),
          buttonPoint.X,
          buttonPoint.Y + (int) (120*_scale),
          0,
          0,
          SwpNosize | SwpNozorder);

        // From now on, non-command messages trigger FixPrinterName.
        _initializedForm = true;
      }

      // Returning zero lets the dialog's default procedure handle every message, WM_INITDIALOG
      // included.
      return new IntPtr(0);
    }

    /// <summary>
    /// Hides built-in dialog items by their control IDs. Items 1025, 1072 and 1073 are hidden here,
    /// yet their rectangles are still read afterwards, since GetWindowRect works on hidden windows.
    /// </summary>
    private static void HideAll(IntPtr hWnd)
    {
      ShowWindow(GetDlgItem(hWnd, 1025), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1040), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1056), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1057), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1058), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1072), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1073), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1073), ShowWindowCommand.Hide);

      ShowWindow(GetDlgItem(hWnd, 1041), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1089), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1152), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1090), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1153), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1092), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 1154), ShowWindowCommand.Hide);

      ShowWindow(GetDlgItem(hWnd, CustomPrintQueueCommand), ShowWindowCommand.Hide);
      ShowWindow(GetDlgItem(hWnd, 9999), ShowWindowCommand.Hide);
    }

    /// <summary>
    /// Gives the Properties button the position and size of dialog item 1025, converted from screen
    /// to dialog-client coordinates.
    /// </summary>
    private void RepositionButton(IntPtr hWnd)
    {
      var sizeFrame = new NativeRect();
      IntPtr hWndBlock = GetDlgItem(hWnd, 1025);
      GetWindowRect(hWndBlock, ref sizeFrame);

      var point = new NativePoint
                  {
                    X = sizeFrame.Left,
                    Y = sizeFrame.Top
                  };

      ScreenToClient(hWnd, ref point);
      // Once the native dialog is its parent, Location is interpreted in that dialog's client
      // coordinates, which is why the point was converted first.
      SetParent(_btPrinterProperties.Handle, hWnd);
      _btPrinterProperties.Location = new Point(point.X, point.Y);
      _btPrinterProperties.Size = new Size(sizeFrame.Width, sizeFrame.Height);
    }

    /// <summary>
    /// Places _frameCollate 10 scaled pixels below _framePages and stacks its controls at fixed
    /// scaled offsets. It then sets the height from the last control. At scale 1, print-to-file
    /// sits at y 18, skip at 48, duplex at 78 and pivot at 108 with height 24, so the height is 108
    /// + 24 + 24 - 18 = 138.
    /// </summary>
    private void RepositionOptions(IntPtr hWnd)
    {
      SetParent(_frameCollate.Handle, hWnd);
      var sizeFrame = new NativeRect();
      // Reads _framePages after RepositionPages has already placed and sized it, so the options
      // group lines up under it.
      GetWindowRect(_framePages.Handle, ref sizeFrame);

      var point = new NativePoint
                  {
                    X = sizeFrame.Left,
                    Y = sizeFrame.Bottom + (int) (10*_scale)
                  };

      ScreenToClient(hWnd, ref point);
      _frameCollate.Location = new Point(point.X, point.Y);
      _frameCollate.Size = new Size(sizeFrame.Width, sizeFrame.Height);

      point.X = (int) (10*_scale);
      point.Y = (int) (18*_scale);
      SetParent(_chkPrintToFile.Handle, _frameCollate.Handle);
      SetWindowPos(
        _chkPrintToFile.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (130*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (30*_scale);
      SetParent(_labelSkip.Handle, _frameCollate.Handle);
      SetWindowPos(
        _labelSkip.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      // The numeric box sits right of the 96-pixel skip label, on the same row.
      point.X = point.X + (int) (96*_scale);
      SetParent(_numericSkipMax.Handle, _frameCollate.Handle);
      SetWindowPos(
        _numericSkipMax.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (52*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = (int) (10*_scale);
      point.Y = point.Y + (int) (30*_scale);
      SetParent(_chkDuplex.Handle, _frameCollate.Handle);
      SetWindowPos(
        _chkDuplex.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (130*_scale),
        (int) (24*_scale),
        SwpNozorder);

      point.X = (int) (10*_scale);
      point.Y = point.Y + (int) (30*_scale);
      SetParent(_chkPivot.Handle, _frameCollate.Handle);
      SetWindowPos(
        _chkPivot.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (130*_scale),
        (int) (24*_scale),
        SwpNozorder);

      // The final height reads back the locations just set through SetWindowPos.
      _frameCollate.Size =
        new Size(
          sizeFrame.Width,
          _chkPivot.Location.Y + _chkPivot.Height + (int) (24*_scale) - _chkPrintToFile.Location.Y);
    }

    /// <summary>
    /// Gives _framePages the rectangle of dialog item 1073, puts the Labels and Pages radios 20
    /// scaled pixels apart, and places _numericSkip to their right at y 28, between the two rows.
    /// At scale 1, the height becomes 38 + 20 + 24 - 18 = 64.
    /// </summary>
    private void RepositionPages(IntPtr hWnd)
    {
      SetParent(_framePages.Handle, hWnd);

      var sizeFrame = new NativeRect();
      IntPtr hWndBlock = GetDlgItem(hWnd, 1073);
      GetWindowRect(hWndBlock, ref sizeFrame);

      var point = new NativePoint
                  {
                    X = sizeFrame.Left,
                    Y = sizeFrame.Top
                  };

      ScreenToClient(hWnd, ref point);
      _framePages.Location = new Point(point.X, point.Y);
      _framePages.Size = new Size(sizeFrame.Width, sizeFrame.Height);

      point.X = (int) (10*_scale);
      point.Y = (int) (18*_scale);
      SetParent(_radioLabels.Handle, _framePages.Handle);
      SetWindowPos(
        _radioLabels.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (20*_scale);
      SetParent(_radioPages.Handle, _framePages.Handle);
      SetWindowPos(
        _radioPages.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = point.X + (int) (96*_scale);
      point.Y = (int) (28*_scale);
      SetParent(_numericSkip.Handle, _framePages.Handle);
      SetWindowPos(
        _numericSkip.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (62*_scale),
        (int) (20*_scale),
        SwpNozorder);

      _framePages.Size =
        new Size(
          sizeFrame.Width,
          _radioPages.Location.Y + _radioPages.Height + (int) (24*_scale) - _radioLabels.Location.Y);
    }

    /// <summary>
    /// Gives _frameRange the rectangle of dialog item 1072 and lays out two columns. On the left,
    /// at x 10, come the All/Selection/Range radios at y 18, 38 and 58, then the From/To labels
    /// indented to x 30 at y 78 and 101. On the right, at x 106, come reverse order, label saver,
    /// and the from/to boxes at y 78 and 101, level with their labels. The copy rows follow at y
    /// 131 and 156, so at scale 1 the height is 156 + 20 + 24 - 18 = 182.
    /// </summary>
    private void RepositionRange(IntPtr hWnd)
    {
      SetParent(_frameRange.Handle, hWnd);

      var sizeFrame = new NativeRect();
      IntPtr hWndBlock = GetDlgItem(hWnd, 1072);
      GetWindowRect(hWndBlock, ref sizeFrame);

      var point = new NativePoint
                  {
                    X = sizeFrame.Left,
                    Y = sizeFrame.Top
                  };

      ScreenToClient(hWnd, ref point);
      _frameRange.Location = new Point(point.X, point.Y);
      _frameRange.Size = new Size(sizeFrame.Width, sizeFrame.Height);

      point.X = (int) (10*_scale);
      point.Y = (int) (18*_scale);
      SetParent(_radioAll.Handle, _frameRange.Handle);
      SetWindowPos(
        _radioAll.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (20*_scale);
      SetParent(_radioSelection.Handle, _frameRange.Handle);
      SetWindowPos(
        _radioSelection.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (20*_scale);
      SetParent(_radioRange.Handle, _frameRange.Handle);
      SetWindowPos(
        _radioRange.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = point.X + (int) (20*_scale);
      point.Y = point.Y + (int) (20*_scale);
      SetParent(_labelFrom.Handle, _frameRange.Handle);
      SetWindowPos(
        _labelFrom.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (36*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (23*_scale);
      SetParent(_labelTo.Handle, _frameRange.Handle);
      SetWindowPos(
        _labelTo.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (36*_scale),
        (int) (20*_scale),
        SwpNozorder);

      // Starts the right-hand column back at the top row.
      point.X = (int) (106*_scale);
      point.Y = (int) (18*_scale);
      SetParent(_chkReverseOrder.Handle, _frameRange.Handle);
      SetWindowPos(
        _chkReverseOrder.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (30*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (30*_scale);
      SetParent(_chkLabelSaver.Handle, _frameRange.Handle);
      SetWindowPos(
        _chkLabelSaver.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (30*_scale);
      SetParent(_numericFrom.Handle, _frameRange.Handle);
      SetWindowPos(
        _numericFrom.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (52*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.Y = point.Y + (int) (23*_scale);
      SetParent(_numericTo.Handle, _frameRange.Handle);
      SetWindowPos(
        _numericTo.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (52*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = (int) (10*_scale);
      point.Y = point.Y + (int) (30*_scale);
      SetParent(_labelNumberEach.Handle, _frameRange.Handle);
      SetWindowPos(
        _labelNumberEach.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = point.X + (int) (96*_scale);
      SetParent(_numericSet.Handle, _frameRange.Handle);
      // Copies per label are disabled whenever the UseCopiesColumn flag is set.
      _numericSet.Enabled = !_printData.Flags.Has(PrintDataFlags.UseCopiesColumn);

      SetWindowPos(
        _numericSet.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (52*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = (int) (10*_scale);
      point.Y = point.Y + (int) (25*_scale);
      SetParent(_labelSets.Handle, _frameRange.Handle);
      SetWindowPos(
        _labelSets.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (96*_scale),
        (int) (20*_scale),
        SwpNozorder);

      point.X = point.X + (int) (96*_scale);
      SetParent(_numericRange.Handle, _frameRange.Handle);
      SetWindowPos(
        _numericRange.Handle,
        IntPtr.Zero,
        point.X,
        point.Y,
        (int) (52*_scale),
        (int) (20*_scale),
        SwpNozorder);

      _frameRange.Size =
        new Size(
          sizeFrame.Width,
          _labelSets.Location.Y + _labelSets.Height + (int) (24*_scale) - _radioAll.Location.Y);
    }

    private void PrinterProperties(object sender, EventArgs e)
    {
      ShowPrinterProperties();
    }

    /// <summary>
    /// Reads up to 255 characters of dialog item 1139 and selects the queue whose FullName equals
    /// that text. With empty text, it logs and keeps the current queue. It runs on many hook
    /// messages, and each run creates a LocalPrintServer and enumerates its queues.
    /// </summary>
    private void FixPrinterName(IntPtr hWnd)
    {
      var itemText = new StringBuilder(255);

      GetDlgItemText(
        hWnd,
        1139,
        itemText,
        itemText.Capacity);

      if (itemText.Length <= 0)
      {
        Logger.Debug("Count not fix printer name - no name found");
        return;
      }

      _printDialog.PrintQueue = FindPrintQueue(itemText.ToString());
    }

    /// <summary>
    /// Looks only at local and connected queues and compares names exactly, so case matters. First
    /// throws InvalidOperationException when no queue has that name.
    /// </summary>
    private static PrintQueue FindPrintQueue(string printerName)
    {
      using (var server = new LocalPrintServer())
      {
        PrintQueueCollection lookup =
          server.GetPrintQueues(
            new[]
            {
              EnumeratedPrintQueueTypes.Local,
              EnumeratedPrintQueueTypes.Connections
            });

        PrintQueue found = lookup.First(pq => pq.FullName.Equals(printerName));

        foreach (PrintQueue queue in lookup)
        {
          if (!ReferenceEquals(queue, found))
          {
            queue.Dispose();
          }
        }

        return found;
      }
    }

    /// <summary>
    /// The from/to boxes are enabled only by RadioRangeSelected; All and Selection disable them.
    /// </summary>
    private void EnableCopiesControl(bool isEnabled)
    {
      _numericFrom.Enabled = isEnabled;
      _numericTo.Enabled = isEnabled;
    }

    /// <summary>
    /// The radio handlers run on every CheckedChanged, both check and uncheck, and do not read
    /// Checked. Each one sets its own bit and clears the other two, so All, Selection and Range
    /// stay mutually exclusive in the flags.
    /// </summary>
    private void RadioRangeSelected(object sender)
    {
      EnableCopiesControl(true);
      _printData.Flags = _printData.Flags.Add(PrintDataFlags.Range).Remove(PrintDataFlags.All).Remove(PrintDataFlags.Selection);
    }

    private void RadioSelectionSelected(object sender)
    {
      EnableCopiesControl(false);
      _printData.Flags = _printData.Flags.Add(PrintDataFlags.Selection).Remove(PrintDataFlags.All).Remove(PrintDataFlags.Range);
    }

    private void RadioAllSelected(object sender)
    {
      EnableCopiesControl(false);
      _printData.Flags = _printData.Flags.Add(PrintDataFlags.All).Remove(PrintDataFlags.Range).Remove(PrintDataFlags.Selection);
    }

    /// <summary>
    /// Keeps Pages and Labels mutually exclusive in the flags; like the range radios, it also runs
    /// when the button is unchecked.
    /// </summary>
    private void RadioPagesSelected(object sender)
    {
      _printData.Flags = _printData.Flags.Add(PrintDataFlags.Pages).Remove(PrintDataFlags.Labels);
    }

    private void RadioLabelsSelected(object sender)
    {
      _printData.Flags = _printData.Flags.Add(PrintDataFlags.Labels).Remove(PrintDataFlags.Pages);
    }

    /// <summary>
    /// The check-box handlers mirror the box's Checked state into one flag bit; a sender that is
    /// not a CheckBox leaves the flags unchanged.
    /// </summary>
    private void CheckBoxPrintLaterChanged(object sender)
    {
      var checkBox = sender as CheckBox;

      if (checkBox == null)
      {
        return;
      }

      _printData.Flags = checkBox.Checked
        ? _printData.Flags.Add(PrintDataFlags.PrintLater)
        : _printData.Flags.Remove(PrintDataFlags.PrintLater);
    }

    private void CheckBoxDuplexChanged(object sender)
    {
      var checkBox = sender as CheckBox;

      if (checkBox == null)
      {
        return;
      }

      _printData.Flags = checkBox.Checked
        ? _printData.Flags.Add(PrintDataFlags.DuplexPrinting)
        : _printData.Flags.Remove(PrintDataFlags.DuplexPrinting);
    }

    private void CheckBoxPivotChanged(object sender)
    {
      var checkBox = sender as CheckBox;

      if (checkBox == null)
      {
        return;
      }

      _printData.Flags = checkBox.Checked
        ? _printData.Flags.Add(PrintDataFlags.PivotPrint)
        : _printData.Flags.Remove(PrintDataFlags.PivotPrint);
    }

    private void CheckLabelSaverChanged(object sender)
    {
      var checkBox = sender as CheckBox;

      if (checkBox == null)
      {
        return;
      }

      _printData.Flags = checkBox.Checked
        ? _printData.Flags.Add(PrintDataFlags.LabelSaver)
        : _printData.Flags.Remove(PrintDataFlags.LabelSaver);
    }

    private void CheckReverseOrderChanged(object sender)
    {
      var checkBox = sender as CheckBox;

      if (checkBox == null)
      {
        return;
      }

      _printData.Flags = checkBox.Checked
        ? _printData.Flags.Add(PrintDataFlags.ReverseOrder)
        : _printData.Flags.Remove(PrintDataFlags.ReverseOrder);
    }

    /// <summary>
    /// The numeric handlers copy the rounded Value into one LabelPrintData property. decimal.Round
    /// rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    private void NumericSkipAmountChanged(object sender)
    {
      var numeric = sender as NumericUpDown;

      if (numeric != null)
      {
        _printData.SkipCount = (int) decimal.Round(numeric.Value);
      }
    }

    private void NumericLabelsChanged(object sender)
    {
      var numeric = sender as NumericUpDown;

      if (numeric != null)
      {
        _printData.Labels = (int) decimal.Round(numeric.Value);
      }
    }

    private void NumericSetsChanged(object sender)
    {
      var numeric = sender as NumericUpDown;

      if (numeric != null)
      {
        _printData.Sets = (int) decimal.Round(numeric.Value);
      }
    }

    private void NumericNumberEachChanged(object sender)
    {
      var numeric = sender as NumericUpDown;

      if (numeric != null)
      {
        _printData.NumberEach = (int) decimal.Round(numeric.Value);
      }
    }

    private void NumericStopChanged(object sender)
    {
      var numeric = sender as NumericUpDown;

      if (numeric != null)
      {
        _printData.Stop = (int) decimal.Round(numeric.Value);
      }
    }

    private void NumericStartChanged(object sender)
    {
      var numeric = sender as NumericUpDown;

      if (numeric != null)
      {
        _printData.Start = (int) decimal.Round(numeric.Value);
      }
    }

    /// <summary>
    /// Converts the current PrintTicket to DEVMODE bytes for the queue, lets the driver's
    /// properties UI edit them in place, and converts the bytes back into a new PrintTicket on
    /// _printDialog. The dialog is owned by the WPF application's main window.
    /// </summary>
    private void ShowPrinterProperties()
    {
      using (var settings = new PrintTicketConverter(
        _printDialog.PrintQueue.FullName,
        _printDialog.PrintQueue.ClientPrintSchemaVersion))
      {
        IntPtr windowHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;

        byte[] devMode = settings.ConvertPrintTicketToDevMode(
          _printDialog.PrintTicket,
          BaseDevModeType.UserDefault);

        // Pinning keeps the array at a fixed address while the native call reads and writes through
        // the pointer.
        var handle = GCHandle.Alloc(devMode, GCHandleType.Pinned);
        try
        {
          IntPtr buffer = handle.AddrOfPinnedObject();

          // The same buffer is passed as input and output, so the driver's changes land in devMode,
          // which is then read below.
          DocumentProperties(
            windowHandle,
            IntPtr.Zero,
            _printDialog.PrintQueue.FullName,
            buffer,
            buffer,
            DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER);

          _printDialog.PrintTicket = settings.ConvertDevModeToPrintTicket(devMode);
        }
        finally
        {
          // Released only after ConvertDevModeToPrintTicket, because the bytes must stay pinned until
          // the native call has written them.
          handle.Free();
        }
      }
    }

    /// <summary>
    /// Runs the native print dialog with this class's hook and blocks until it closes. The DEVMODE
    /// and DEVNAMES handles come from PrinterSettings, so the dialog opens on the current queue.
    /// The result reflects only PrintDlg's return value; the user's choices are already written
    /// into LabelPrintData and _printDialog.
    /// </summary>
    public DialogResult ShowDialog()
    {
      var pdlg = new PrintDialogStruct();

      // Marshal.SizeOf gives the marshaled size with 1-byte packing, which PrintDlg expects in the
      // first field.
      pdlg.Size = Marshal.SizeOf(pdlg);
      pdlg.OwnerHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
      pdlg.Flags |= EnablePrintHook;
      pdlg.PrintHook = PrintControlHookProc;

      bool result;

      try
      {
        pdlg.DevModeHandle = PrinterSettings.GetHdevmode();
        pdlg.DevNamesHandle = PrinterSettings.GetHdevnames();
        result = PrintDlg(ref pdlg);
      }
      catch (Exception exception)
      {
        // On any exception, a top-level window found by its exact title is sent WM_CLOSE, and the
        // exception is then rethrown wrapped in an ApplicationException.
        IntPtr processWindow = FindWindow(null, "LandeVio - MM-V904-01");

        if (processWindow != IntPtr.Zero)
        {
          IntPtr error = SendMessage(processWindow, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        throw new ApplicationException("Print failure", exception);
      }
      finally
      {
        if (pdlg.DevModeHandle != IntPtr.Zero)
        {
          GlobalFree(pdlg.DevModeHandle);
        }

        if (pdlg.DevNamesHandle != IntPtr.Zero)
        {
          GlobalFree(pdlg.DevNamesHandle);
        }
      }

      if (!result)
      {
        long errorReturn = CommDlgExtendedError();
        if (errorReturn != 0)
        {
          Logger.Error("PrintDlg failed with error code " + errorReturn);
        }
      }

      // Both a cancel and a failed PrintDlg call map to Cancel.
      return result ? DialogResult.OK : DialogResult.Cancel;
    }

    /// <summary>
    /// Divides the horizontal DPI by 96; at 120 DPI the result is 1.25.
    /// </summary>
    private float GetScale()
    {
      float dpi;

      using (Graphics graphics = CreateGraphics())
      {
        dpi = graphics.DpiX;
      }

      return dpi/96;
    }

    public enum DeviceCap
    {
      VERTRES = 10,
      DESKTOPVERTRES = 117,
    }

    /// <summary>
    /// Values for ShowWindow; only Hide is passed here.
    /// </summary>
    private enum ShowWindowCommand : uint
    {
      Hide = 0,
      ShowNormal = 1,
      ShowMinimized = 2,
      ShowMaximized = 3,
      ShowMaximizedAlias = 3,
      ShowNoActivate = 4,
      Show = 5,
      Minimize = 6,
      ShowMinNoActive = 7,
      ShowCurrentNoActivate = 8,
      Restore = 9,
      ShowDefault = 10,
      ForceMinimize = 11,
    }

    /// <summary>
    /// Matches the Win32 RECT layout of four ints, as filled by GetWindowRect; for example, Left 10
    /// and Right 110 give a Width of 100.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    private struct NativeRect
    {
      public int Left;
      public int Top;
      public int Right;
      public int Bottom;

      public int Width
      {
        get { return Right - Left; }
      }

      public int Height
      {
        get { return Bottom - Top; }
      }
    }

    /// <summary>
    /// Matches the Win32 POINT layout; ScreenToClient rewrites it in place.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    private struct NativePoint
    {
      public int X;
      public int Y;
    }

    /// <summary>
    /// Signature of the print hook; the dialog calls it with its own handle as hdlg.
    /// </summary>
    private delegate IntPtr HookProc(IntPtr hdlg, int msg, ushort wparam, Int32 lparam);

    [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
    private static extern bool PrintDlg(ref PrintDialogStruct printDialog);

    [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
    private static extern int CommDlgExtendedError();

    [DllImport("kernel32.dll")]
    private static extern IntPtr GlobalFree(IntPtr hMem);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SetParent(IntPtr hWnd, IntPtr hWndNewParent);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool GetWindowRect(IntPtr hWnd, ref NativeRect lpRect);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool ScreenToClient(IntPtr hWnd, ref NativePoint lpPoint);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool SetWindowPos(
      IntPtr hWnd,
      IntPtr hWndInsertAfter,
      int x,
      int y,
      int cx,
      int cy,
      int uFlags);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern uint GetDlgItemText(IntPtr hDlg, int nIDDlgItem, [Out] StringBuilder lpString, int nMaxCount);

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommand nCmdShow);

    /// <summary>
    /// Bound to the wide-character entry point, matching the LPWStr device name.
    /// </summary>
    [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    private static extern int DocumentProperties(IntPtr hWnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Mirrors the PRINTDLG structure field by field in sequential order. Size must hold its
    /// marshaled size, and PrintHook is called only when Flags include EnablePrintHook.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    private struct PrintDialogStruct
    {
      public int Size;
      public IntPtr OwnerHandle;
      public IntPtr DevModeHandle;
      public IntPtr DevNamesHandle;
      public IntPtr DeviceContext;
      public int Flags;
      public UInt16 FromPage;
      public UInt16 ToPage;
      public UInt16 MinPage;
      public UInt16 MaxPage;
      public UInt16 Copies;
      public IntPtr InstanceHandle;
      public Int32 CustomData;
      /// <summary>
      /// Marshaled to a native function pointer that the dialog calls for its messages.
      /// </summary>
      public HookProc PrintHook;
      public IntPtr SetupHook;
      public string PrintTemplateName;
      public string SetupTemplateName;
      public IntPtr PrintTemplateHandle;
      public IntPtr SetupTemplateHandle;
    }
  }
}
