using System;
using System.Globalization;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Core.Sequences;
using LandeVio.UI.Modules.Core.ViewModels;
using ColumnTypes = LandeVio.UI.Core.ColumnTypes;

namespace LandeVio.UI.Modules.Core.Views
{
  /// <summary>
  /// Document window of a data table: hosts the spreadsheet that TableViewModel drives and carries
  /// out the ribbon's table commands (fill, insert/delete, column type, lock) on it. A locked table
  /// ignores the editing commands.
  /// </summary>
  public sealed partial class TableView : DocumentWindow
  {
    public TableView(DockSite dockSite)
      : base(dockSite)
    {
      InitializeComponent();
    }

    /// <summary>The view model set as the data context by ViewModelBase.</summary>
    public TableViewModel ViewModel
    {
      get { return DataContext as TableViewModel; }
    }

    public bool IsEmpty
    {
      get { return CustomControl.UsedRows().Length == 0; }
    }

    public void LockTable(LockUnlockEventParameters parameters)
    {
      CustomControl.Protect(parameters.Password);
    }

    /// <summary>False when the password is not the one the table was locked with.</summary>
    public bool UnlockTable(LockUnlockEventParameters parameters)
    {
      return CustomControl.Unprotect(parameters.Password);
    }

    /// <summary>A column's type may change on a locked table too (the ribbon's rule); its cells stay locked.</summary>
    public void SetSelectedColumnType(ColumnTypes type)
    {
      CustomControl.SetColumnType(CustomControl.SelectColumnNumber, type);
    }

    /// <summary>Inserts or deletes one row or column at the active cell.</summary>
    public void InsertDeleteCells(InsertDeleteCellsOptions option)
    {
      if (CustomControl.ProtectContents) return;
      switch (option)
      {
        case InsertDeleteCellsOptions.InsertColumn:
          CustomControl.InsertColumns(CustomControl.SelectColumnNumber, 1);
          break;
        case InsertDeleteCellsOptions.InsertRow:
          CustomControl.InsertRows(CustomControl.SelectedRowNumber, 1);
          break;
        case InsertDeleteCellsOptions.DeleteColumn:
          CustomControl.DeleteColumns(CustomControl.SelectColumnNumber, 1);
          break;
        case InsertDeleteCellsOptions.DeleteRow:
          CustomControl.DeleteRows(CustomControl.SelectedRowNumber, 1);
          break;
      }
    }

    /// <summary>
    /// Writes the sequence down the active column from the active cell, one value every Skip rows
    /// (Type: 0 octal, 1 decimal, 2 hexadecimal, 3 short hexadecimal, 4 base 36). Insert rows makes
    /// room first; locate next cell moves the active cell below the last value.
    /// </summary>
    public void FillSequence(FillSequenceParameters parameters)
    {
      if (CustomControl.ProtectContents) return;
      var sequenceParameters = new SequenceParameters
      {
        Prefix = parameters.Prefix,
        Suffix = parameters.Suffix,
        Start = parameters.Start,
        Stop = parameters.Stop,
        Increment = parameters.Increment,
        Repeat = parameters.Repeat,
        Sets = parameters.Sets,
        IsFillLeadingZeros = parameters.IsLeadingZeros,
        IsReverseOrder = parameters.IsReverseOrder,
      };
      SequenceBase sequence;
      switch (parameters.Type)
      {
        case 0: sequence = new Base08Sequence(sequenceParameters); break;
        case 2: sequence = new Base16Sequence(sequenceParameters, false); break;
        case 3: sequence = new Base16Sequence(sequenceParameters, true); break;
        case 4: sequence = new Base36Sequence(sequenceParameters); break;
        default: sequence = new Base10Sequence(sequenceParameters); break;
      }

      var values = sequence.Generate().Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)).ToList();
      var row = CustomControl.SelectedRowNumber;
      var column = CustomControl.SelectColumnNumber;
      var step = Math.Max(1, parameters.Skip);
      if (parameters.IsInsertRows && values.Count > 0)
      {
        CustomControl.InsertRows(row, (values.Count - 1) * step + 1);
      }
      foreach (var value in values)
      {
        CustomControl.SetCellValue(row, column, value);
        row += step;
      }
      if (parameters.IsLocateNextCell)
      {
        CustomControl.MoveActiveCell(row, column);
      }
    }
  }
}
