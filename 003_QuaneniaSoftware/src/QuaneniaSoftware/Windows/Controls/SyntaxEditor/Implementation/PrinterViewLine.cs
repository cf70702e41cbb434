namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{


  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Printing;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
  using System.Windows.Media.TextFormatting;

	/// <summary>
  /// Represents a line that has been prepared for <see cref="IPrinterView" /> formatting and rendering.
	/// </summary>
  internal class PrinterViewLine : TextViewLine, IPrinterViewLine
	{
		/// <summary>
    /// Initializes a new instance.
		/// </summary>
    /// <param name="viewCore">The <see cref="IPrinterView" /> on which this line exists.</param>
    /// <param name="layout">The <see cref="TextViewLineLayout" /> providing layout information on this line.</param>
    public PrinterViewLine(IPrinterView viewCore, TextViewLineLayout layout)
      : base(viewCore, layout)
		{
		}

    /// <summary>
    /// Gets the <see cref="IPrinterView" /> on which this line exists.
    /// </summary>
    public IPrinterView View
    {
      get { return this.ViewCore as IPrinterView; }
    }

		/// <summary>
		/// Returns the visibility of the line.
		/// </summary>
    /// <value>
    /// <see cref="TextViewLineVisibility.FullyVisible" />.
    /// </value>
    public override TextViewLineVisibility Visibility 
    {
      get { return TextViewLineVisibility.FullyVisible; }
    }
	}
}
