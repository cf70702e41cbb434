using System;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Media;
using LandeVio.Core.Label;

namespace App.Printing
{
    /// <summary>
    /// The printer a test sheet goes to: the Windows default queue when resolved.
    /// </summary>
    internal sealed class PrinterDevice
    {
        public PrinterDevice()
        {
            this.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
        }

        public PrintQueue PrintQueue { get; private set; }
    }

    /// <summary>
    /// Prints one sheet of a label layout with every label position outlined, so the layout can
    /// be laid over the label stock to check it.
    /// </summary>
    internal sealed class LabelPrintJob : LabelPageBuilder
    {
        public LabelPrintJob(LabelTemplate template)
            : base(template)
        {
        }

        public void PrintTest(PrinterDevice printer)
        {
            this.CreateFixedPage();

            for (var row = 0; row < this.Template.SheetData.Rows; row++)
            {
                for (var column = 0; column < this.Template.SheetData.Columns; column++)
                {
                    var shape = this.CreateLabelShape();
                    shape.Stroke = Brushes.Black;
                    shape.StrokeThickness = 1;
                    FixedPage.SetLeft(shape, this.GetColumnOffset(column));
                    FixedPage.SetTop(shape, this.GetRowOffset(row));
                    this.CurrentPage.Children.Add(shape);
                }
            }

            this.Document.Pages.Add(this.LayoutPage(this.CurrentPage));

            var ticket = printer.PrintQueue.UserPrintTicket ?? printer.PrintQueue.DefaultPrintTicket;
            ticket.PageMediaSize = new PageMediaSize(this.PageSize.Width, this.PageSize.Height);
            PrintQueue.CreateXpsDocumentWriter(printer.PrintQueue).Write(this.Document, ticket);
        }
    }
}
