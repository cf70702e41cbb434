/*
 * Turns label rows into printer command text and sends it to a named printer. BeginPrinting starts
 * each set at the first row and resets the per-row copy counter, and then each PrintPage call picks
 * a template for the current row, builds one label's commands from the template's tag and elements,
 * and reports whether another call is needed. Rows advance only after the number of copies for the
 * row has been produced. In print mode each label's text is added to printStrings. EndPrinting
 * sends all of it in one print job unless the context aborted the job, using the line count of the
 * last tag handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Practices.Unity;

using LandeVio.Core.Extensions;
using LandeVio.Core.ElteTix;
using LandeVio.UI.Extensions;
using LandeVio.UI.ElteTix;

namespace LandeVio.UI.Printing
{
  // ReSharper disable once InconsistentNaming
  public sealed class ElteTixDocument : IPrintDocument, IDisposable
  {
    #region Private Data Members

    private readonly PrintTemplateContext templateContext;
    private readonly string printerName;

    /// <summary>
    /// Counts copies already produced for the current row; reset at the start of printing and
    /// whenever the row advances.
    /// </summary>
    private int currentLabelOnPage;
    private bool disposed;
    private string printString;
    private bool labelsAvailable;

    #endregion

    #region Readonly Data Members

    private readonly IList<string> printStrings = new List<string>();
    /// <summary>
    /// Lines per tag, overwritten by every label handled, so the print job uses the value from the
    /// last label; stays 1 if no label was handled.
    /// </summary>
    private int height = 1;

    #endregion

    #region Construction

    #region Default Constructor

    public ElteTixDocument(PrintTemplateContext context, string printer)
    {
      this.templateContext = context;
      this.printerName = printer;
    }

    #endregion

    #endregion

    #region Public Properties

    public string PrintString
    {
      get { return this.printString; }
      private set { this.printString = value; }
    }

    public bool LabelsAvailable
    {
      get { return this.labelsAvailable; }
      private set { this.labelsAvailable = value; }
    }

    #endregion

    #region Public Methods

    public void BeginPrinting(LabelPrintData printData)
    {
      printData.Current = 0;
      this.currentLabelOnPage = 0;
      this.LabelsAvailable = true;
    }

    public bool PrintPage(LabelPrintData printData)
    {
      var template = GetTemplateForCurrentRow(printData);

      // Counted before the label is built, so the count also includes a label whose handling
      // throws.
      printData.PrintedLabelCount += 1;

      return HandlePrintingLabel(template, printData);
    }

    public void EndPage()
    {
    }

    public void EndPrinting()
    {
      if (this.templateContext.AbortJob)
      {
        return;
      }

      // Collected label strings are sent only here, once, after every page call has run.
      PrintLabels(this.printerName, this.printStrings, this.height);
    }

    #endregion

    #region Template Handling

    private PrintTemplateData GetTemplateForCurrentRow(LabelPrintData printData)
    {
      // First() throws if the context holds no templates, so at least one is required even when
      // rows pick their own.
      var defaultTemplate = this.templateContext.Templates.Values.First();

      if (this.templateContext.Templates.Count == 1)
      {
        return defaultTemplate;
      }

      var current = printData.Rows[printData.Current];
      var address = this.templateContext.TableViewModel.TemplateColumnAddress;

      if (string.IsNullOrEmpty(address))
      {
        return defaultTemplate;
      }

      var rowVal = printData.Table.GetRowValueForColumnAddress(current, address);

      if (string.IsNullOrEmpty(rowVal))
      {
        return defaultTemplate;
      }

      var path = new Uri(rowVal, UriKind.Absolute);
      var fileName = Uri.UnescapeDataString(path.AbsolutePath);

      PrintTemplateData pti;

      return this.templateContext.Templates.TryGetValue(fileName, out pti) ? pti : defaultTemplate;
    }

    #endregion

    #region Private Helpers

    private bool HandlePrintingLabel(PrintTemplateData printTemplateData,
                                          LabelPrintData printData)
    {
      var elements = printTemplateData.ElteTixDesignerView.Elements;
      var resolver = printTemplateData.Container;
      // A tag must be selected in the template's designer; its Lines, Characters, VerticalMax,
      // Height and Width drive everything below.
      var tag = printTemplateData.ElteTixDesignerView.tagSelector.SelectedItem as ElteTixTag;
      if (tag == null)
      {
        throw new NullReferenceException(@"Tag Selection is required");
      }

      this.height = tag.Lines;
      var elementHost = new Canvas();
      // Registered before the loop so that anything resolving Panel from this container while
      // elements are restored gets this canvas.
      resolver.RegisterInstance<Panel>(elementHost);
      // As a verbatim format string, "}}" yields a single brace and \r\n stays as the four literal
      // characters backslash, r, backslash, n, which is the text sent.
      var setup   = string.Format(@"}}D{0}\r\n}}Y{1}\r\n", tag.Height, tag.Width);
      var printed = new StringBuilder(setup);
      var literal = new StringBuilder(@"~");

      // Reads one element per tag line by index, so the designer must hold at least tag.Lines
      // elements or this throws.
      for (var counter = 0; counter < tag.Lines; counter++)
      {
        var data = elements[counter].CopyTo();
        IMBossElement element = ElteTixElement.RestoreFrom(data, resolver);
        var showFields = element.IsShowFieldCodes;

        element.IsShowFieldCodes = false;
        element.Shape.IsPrinting = true;

        if (printData.Flags.Has(PrintDataFlags.Table))
        {
          element.Shape.SetTableRow(printData.Rows[printData.Current]);
        }

        // Position commands are written only when an element is offset. X is raised to at least 0
        // and Y is kept between 0 and VerticalMax; for example PosX -3, PosY 50 and VerticalMax 40
        // give x 0 and y 40.
        if (element.PosX > 0 || element.PosY > 0)
        {
          var x = Math.Max(element.PosX, 0);
          var y = Math.Max(element.PosY, 0);
          y = Math.Min(y, tag.VerticalMax);
          var vertical = string.Format(@"}}V{0:D}\r\n<{1}\r\n{{L{2}\r\n", y, x, tag.Characters);
          printed.Append(vertical);
        }

        // A do-not-print element still adds an empty line, so every element keeps its own line in
        // the literal block.
        var text = element.DoNotPrint ? string.Empty : element.Shape.Text.MaximumLength(tag.Characters);

        literal.AppendLine(text);
        element.IsShowFieldCodes = showFields;
      }

      // Appended as is, with no formatting, so both doubled braces stay in the text.
      printed.AppendLine(@"{{QAX");
      literal.AppendLine(@"{{QAX");

      // Only print mode stores the label and advances the designer's elements, so the next label
      // is restored from the incremented values.
      if (printData.PrintMode == PrintMode.Print)
      {
        this.printStrings.Add(printed.ToString() + literal);

        foreach (var rebind in elements)
        {
          rebind.Shape.Increment();
        }
      }

      App.DoEvents();
      this.currentLabelOnPage += 1;

      // Returning true without advancing keeps the same row for the next call. For example, with
      // NumberEach 3 and two rows, row 0 prints three times, then row 1 prints three times, and
      // the sixth call returns false.
      if (this.currentLabelOnPage < GetNumberOnPage(printData))
      {
        return true;
      }

      this.currentLabelOnPage = 0;

      return GetIsMore(printData);
    }

    private static bool GetIsMore(LabelPrintData printData)
    {
      // Advances the shared row index before the bounds check, so after the last row Current
      // equals Rows.Length.
      printData.Current += 1;
      return printData.Current < printData.Rows.Length;
    }

    private int GetNumberOnPage(LabelPrintData printData)
    {
      if (printData.Flags.Has(PrintDataFlags.Direct) && printData.Flags.Has(PrintDataFlags.Labels))
      {
        // Direct printing by label count or by page count; any result below 1 is raised to 1. For
        // example Labels 10 with SkipCount 3 gives 7, and Labels 2 with SkipCount 5 gives 1.
        return Math.Max(printData.Labels, 1);
      }

      if (printData.Flags.Has(PrintDataFlags.Direct) && printData.Flags.Has(PrintDataFlags.Pages))
      {
        return Math.Max(printData.Labels - printData.SkipCount, 1);
      }

      if (printData.Flags.Has(PrintDataFlags.Table) && printData.Flags.Has(PrintDataFlags.UseCopiesColumn))
      {
        var address = printData.Table.CountColumnAddress;

        if (string.IsNullOrEmpty(address))
        {
          return 1;
        }

        var rowVal = printData.Table.GetRowValueForColumnAddress(printData.Rows[printData.Current], address);
        int val;

        // A missing copies column or a value that does not parse as an integer falls back to a
        // single copy.
        if (!int.TryParse(rowVal, out val)) 
        {
          return 1;
        }

        return val;
      }

      return Math.Max(printData.NumberEach, 1);
    }

    private int GetLabelCount(LabelPrintData printData)
    {
      if (printData.Flags.Has(PrintDataFlags.Table))
      {
        return Math.Max(printData.Sets*printData.Rows.Length, 1);
      }

      if (printData.Flags.Has(PrintDataFlags.Direct) && printData.Flags.Has(PrintDataFlags.Labels))
      {
        return Math.Max(printData.Labels, 1);
      }

      if (printData.Flags.Has(PrintDataFlags.Direct) && printData.Flags.Has(PrintDataFlags.Pages))
      {
        return Math.Max(printData.Labels - printData.SkipCount, 1);
      }

      return 1;
    }

    private static void PrintLabels(string device, IList<string> lines, int marginLines)
    {
      var lineIndex = 0;
      var printDocument = new System.Drawing.Printing.PrintDocument();
      var fullText = string.Concat(lines);

      printDocument.PrinterSettings.PrinterName = device;
      printDocument.PrintPage +=
        (sender, e) =>
        {
          var font = new System.Drawing.Font(@"Arial Narrow", 10f);
          var tmp = 0;
          var onPage = 0;
          var printedOnPage = 0;
          var realSpoon = string.Empty;
          // Only the lines-filled output is used: the whole collected text is measured against the
          // printable area to count how many lines fit on a page.
          var size = e.Graphics.MeasureString(fullText, font, printDocument.DefaultPageSettings.PrintableArea.Size, System.Drawing.StringFormat.GenericTypographic, out tmp, out onPage);
          // Each stored label spans its tag lines plus two command lines, so the fitted line count
          // is divided by marginLines + 2. For example 24 lines with marginLines 4 allows 4 labels
          // per page.
          onPage = Math.Max(onPage / (2 + marginLines), 1);
          while (printedOnPage++ < onPage && lineIndex < lines.Count)
          {
            realSpoon += lines[lineIndex++];
          }
          e.Graphics.DrawString(realSpoon, font, System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
          font.Dispose();
          // lineIndex is captured outside the handler, so each page continues where the previous
          // page stopped.
          e.HasMorePages = lineIndex < lines.Count;
        };
      printDocument.Print();
    }

    #endregion

    #region Implementation of IDisposable

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (this.disposed)
      {
        return;
      }

      this.disposed = true;
    }

    #endregion
  }
}
