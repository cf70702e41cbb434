internal partial class LeadingSpacer : RunSegment {
	public LeadingSpacer(int startingOffset, QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> spacers) {
		TextRange = new QuaneniaSoftware.Text.TextRange(startingOffset);
		SetSpacerRange(spacers);
	}
	public bool CanCombineWith(RunSegment otherRegion) => false;
	public bool CanSplitWith(RunSegment otherRegion) => false;
	public bool IsEmpty() => false;
	public QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> GetSpacerRange() => this.spacers;
	private void SetSpacerRange(QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> value) => this.spacers = value;
	public bool IsLeading() => false;
	public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyle GetStyle() => null;
	public System.Windows.TextDecorationCollection GetDecorations() => null;
	private QuaneniaSoftware.Text.TextRange textRange;
	public QuaneniaSoftware.Text.TextRange TextRange {
		get {
			return this.textRange;
		}
		set {
			this.textRange = value;
		}
	}
	public override string ToString() => "[ClipboardTextRegion: " + TextRange + "]";
	private QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> spacers;
}
