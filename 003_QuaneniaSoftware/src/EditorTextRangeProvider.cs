internal partial class EditorTextRangeProvider : global::System.Windows.Automation.Provider.ITextRangeProvider {
	public EditorTextRangeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Text.TextRange textRange) {
		if (editor == null)
			throw new System.ArgumentNullException("syntaxEditor");
		this.editor = editor;
		this.range = textRange;
		if (this.GetEditor().Document != null)
			this.snapshot = ((QuaneniaSoftware.Text.ITextDocument)this.GetEditor().Document).CurrentSnapshot;
	}
	private EditorTextRangeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Text.TextRange textRange, QuaneniaSoftware.Text.ITextSnapshot snapshot) {
		if (editor == null)
			throw new System.ArgumentNullException("syntaxEditor");
		this.snapshot = snapshot;
		this.editor = editor;
		this.range = textRange;
	}
	private global::System.Collections.Generic.List<QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine> GetOverlappingViewLines() {
		var textRange = this.GetTranslatedRange();
		var result = new global::System.Collections.Generic.List<QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine>();
		if (this.GetEditor().ActiveView != null) {
			foreach (var item in this.GetEditor().ActiveView.VisibleViewLines) {
				if (textRange.OverlapsWith(item.TextRange))
					result.Add(item);
			}
		}
		return result;
	}
	private QuaneniaSoftware.Text.TextRange GetTranslatedRange() {
		if ((object)this.GetSnapshot() != null && this.GetEditor().Document != null)
			return this.GetRange().Translate(this.GetSnapshot(), ((QuaneniaSoftware.Text.ITextDocument)this.GetEditor().Document).CurrentSnapshot, QuaneniaSoftware.Text.TextRangeTrackingModes.Default);
		return this.GetRange();
	}
	System.Windows.Automation.Provider.ITextRangeProvider global::System.Windows.Automation.Provider.ITextRangeProvider.Clone() => new EditorTextRangeProvider(this.GetEditor(), this.GetRange(), this.GetSnapshot());
	bool global::System.Windows.Automation.Provider.ITextRangeProvider.Compare(global::System.Windows.Automation.Provider.ITextRangeProvider range) {
		if (range == null)
			throw new System.ArgumentNullException("range");
		var r2 = range as EditorTextRangeProvider;
		if (r2 == null)
			throw new System.ArgumentException("Invalid range.", "range");
		return (this.GetTranslatedRange().CompareTo(r2.GetTranslatedRange()) == 0 && (object)r2.GetEditor() == (object)this.GetEditor());
	}
	int global::System.Windows.Automation.Provider.ITextRangeProvider.CompareEndpoints(global::System.Windows.Automation.Text.TextPatternRangeEndpoint endpoint, global::System.Windows.Automation.Provider.ITextRangeProvider targetRange, global::System.Windows.Automation.Text.TextPatternRangeEndpoint targetEndpoint) {
		if (targetRange == null)
			throw new System.ArgumentNullException("targetRange");
		var range = targetRange as EditorTextRangeProvider;
		if (range == null)
			throw new System.ArgumentException("tempRange", "targetRange");
		QuaneniaSoftware.Text.TextRange textRange1 = this.GetTranslatedRange();
		QuaneniaSoftware.Text.TextRange textRange2 = range.GetTranslatedRange();
		int num1 = (endpoint == global::System.Windows.Automation.Text.TextPatternRangeEndpoint.Start ? textRange1.FirstOffset : textRange1.LastOffset);
		int num2 = (targetEndpoint == global::System.Windows.Automation.Text.TextPatternRangeEndpoint.Start ? textRange2.FirstOffset : textRange2.LastOffset);
		return num1.CompareTo(num2);
	}
	global::System.Windows.Automation.Provider.ITextRangeProvider global::System.Windows.Automation.Provider.ITextRangeProvider.FindText(string text, bool backward, bool ignoreCase) {
		if (text == null)
			throw new System.ArgumentNullException("text");
		QuaneniaSoftware.Text.TextRange textRange = this.GetTranslatedRange();
		QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditorSearchOptions editorSearchOptions = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditorSearchOptions() {
			FindText = text,
			MatchCase = !ignoreCase,
			SearchUp = backward
		};
		var r2 = ((QuaneniaSoftware.Text.ITextDocument)this.GetEditor().Document).CurrentSnapshot.FindNext(
			editorSearchOptions,
			textRange.FirstOffset,
			true,
			textRange
		);
		if (r2.Results.Count != 0)
			return new EditorTextRangeProvider(this.GetEditor(), r2.Results[0].TextRange);
		return null;
	}
	object global::System.Windows.Automation.Provider.ITextRangeProvider.GetAttributeValue(int attributeId) => System.Windows.Automation.AutomationElement.NotSupported;
	double[] global::System.Windows.Automation.Provider.ITextRangeProvider.GetBoundingRectangles() {
		global::System.Collections.Generic.List<QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine> list = this.GetOverlappingViewLines();
		double[] numArray = new double[4 * list.Count];
		int index = 0;
		while (index < 4 * list.Count) {
			var itemArray = list[index / 4];
			numArray[index] = itemArray.Bounds.Left;
			numArray[index + 1] = itemArray.Bounds.Top;
			numArray[index + 2] = itemArray.Bounds.Width;
			numArray[index + 3] = itemArray.Bounds.Height;
			index += 4;
		}
		return numArray;
	}
	global::System.Windows.Automation.Provider.IRawElementProviderSimple[] global::System.Windows.Automation.Provider.ITextRangeProvider.GetChildren() => new global::System.Windows.Automation.Provider.IRawElementProviderSimple[0];
	global::System.Windows.Automation.Provider.IRawElementProviderSimple global::System.Windows.Automation.Provider.ITextRangeProvider.GetEnclosingElement() => null;
	string global::System.Windows.Automation.Provider.ITextRangeProvider.GetText(int maxLength) {
		if (maxLength < -1)
			throw new System.ArgumentOutOfRangeException("maxLength");
		string result = ((QuaneniaSoftware.Text.ITextDocument)this.GetEditor().Document).CurrentSnapshot.GetSubstring(this.GetTranslatedRange());
		if (-1 != maxLength && result != null && result.Length > maxLength)
			result = result.Substring(0, maxLength);
		return result;
	}
	int global::System.Windows.Automation.Provider.ITextRangeProvider.Move(System.Windows.Automation.Text.TextUnit unit, int count) {
		return 0;
	}
	void global::System.Windows.Automation.Provider.ITextRangeProvider.MoveEndpointByRange(global::System.Windows.Automation.Text.TextPatternRangeEndpoint endpoint, global::System.Windows.Automation.Provider.ITextRangeProvider targetRange, global::System.Windows.Automation.Text.TextPatternRangeEndpoint targetEndpoint) {
	}
	int global::System.Windows.Automation.Provider.ITextRangeProvider.MoveEndpointByUnit(global::System.Windows.Automation.Text.TextPatternRangeEndpoint endpoint, global::System.Windows.Automation.Text.TextUnit unit, int count) {
		return 0;
	}
	void global::System.Windows.Automation.Provider.ITextRangeProvider.RemoveFromSelection() => throw new System.InvalidOperationException();
	void global::System.Windows.Automation.Provider.ITextRangeProvider.ScrollIntoView(bool alignToTop) {
		QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView editorView = this.GetEditor().ActiveView as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView;
		if (editorView == null)
			return;
		var positionRange = ((QuaneniaSoftware.Text.ITextDocument)this.GetEditor().Document).CurrentSnapshot.TextRangeToPositionRange(this.GetTranslatedRange());
		positionRange.Normalize();
		if (alignToTop) {
			editorView.EnsureVisible(positionRange.FirstPosition);
		} else {
			editorView.EnsureVisible(positionRange.LastPosition);
		}
	}
	void global::System.Windows.Automation.Provider.ITextRangeProvider.Select() => this.GetEditor().ActiveView.Selection.TextRange = this.GetTranslatedRange();
	void System.Windows.Automation.Provider.ITextRangeProvider.AddToSelection() => throw new System.InvalidOperationException();
	public QuaneniaSoftware.Text.ITextSnapshot GetSnapshot() => this.snapshot;
	private void SetSnapshot(QuaneniaSoftware.Text.ITextSnapshot value) => this.snapshot = value;
	public QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor GetEditor() => this.editor;
	private void SetEditor(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor value) => this.editor = value;
	public QuaneniaSoftware.Text.TextRange GetRange() => this.range;
	private void SetRange(QuaneniaSoftware.Text.TextRange value) => this.range = value;
	private QuaneniaSoftware.Text.ITextSnapshot snapshot;
	private QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor;
	private QuaneniaSoftware.Text.TextRange range;
}
