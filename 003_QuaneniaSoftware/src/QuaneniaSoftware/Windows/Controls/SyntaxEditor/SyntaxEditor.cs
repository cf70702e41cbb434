// Stands in for the missing SyntaxEditor control: a plain WPF text box (fixed-width font, tabs and
// returns accepted, scroll bars) kept in step with an EditorDocument. Typing marks the document
// modified; loading or setting the document's text shows it in the box.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor
{
	public class SyntaxEditor : Border
	{
		private readonly TextBox textBox;
		private bool isUpdating;

		public SyntaxEditor()
		{
			Document = new EditorDocument();
			textBox = new TextBox
			{
				AcceptsReturn = true,
				AcceptsTab = true,
				FontFamily = new FontFamily("Consolas, Courier New"),
				HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
				VerticalScrollBarVisibility = ScrollBarVisibility.Auto
			};
			textBox.TextChanged += OnTextBoxTextChanged;
			Document.TextChanged += OnDocumentTextChanged;
			Child = textBox;
		}

		public EditorDocument Document { get; private set; }

		/// <summary>The document's text, with line feeds as line ends.</summary>
		public string Text
		{
			get { return Document.CurrentSnapshot.Text; }
		}

		private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			isUpdating = true;
			try
			{
				Document.SetText(textBox.Text);
			}
			finally
			{
				isUpdating = false;
			}
		}

		private void OnDocumentTextChanged(object sender, System.EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			isUpdating = true;
			try
			{
				textBox.Text = Document.CurrentSnapshot.Text;
			}
			finally
			{
				isUpdating = false;
			}
		}
	}
}
