internal partial class TrailingSpacer : RunSegment {
	public TrailingSpacer(QuaneniaSoftware.Text.TextRange textRange, QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> spacers) {
		TextRange = textRange;
		SetSpacerRange(spacers);
	}
	public bool CanCombineWith(RunSegment otherRegion) => false;
	public bool CanSplitWith(RunSegment otherRegion) => false;
	public bool IsEmpty() => false;
	public QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> GetSpacerRange() => this.spacers;
	private void SetSpacerRange(QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> value) => this.spacers = value;
	public bool IsTrailing() => true;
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
	public override string ToString() => "[ClipboardForeignMarkupRegion: " + TextRange + "]";
	private QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> spacers;
}
