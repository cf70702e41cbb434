internal abstract class TextExporterBase : QuaneniaSoftware.Text.Exporters.ITextExporter {
	protected TextExporterBase() => LineTerminator = QuaneniaSoftware.Text.LineTerminator.CarriageReturnNewline;
	public abstract string DataFormat { get; }
	public abstract string Export(QuaneniaSoftware.Text.ITextSnapshot snapshot,System.Collections.Generic.ICollection<QuaneniaSoftware.Text.TextRange> textRanges);
	public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry GetHighlightingStyleRegistry() => highlightingStyleRegistry;
	public void SetHighlightingStyleRegistry(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry value) => highlightingStyleRegistry = value;
	private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry highlightingStyleRegistry;
	public QuaneniaSoftware.Text.LineTerminator LineTerminator {
		get {
			return this.lineTerminator;
		}
		set {
			this.lineTerminator = value;
		}
	}
	private QuaneniaSoftware.Text.LineTerminator lineTerminator;
}
