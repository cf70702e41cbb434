/*
 * Builds the formatted line layout for one text range of an editor view. BuildLineLayout gets the
 * collapsed ranges, gathers intra-text spacer tags for that range, and sorts them with
 * CompareByStartOffset. It then builds classification render runs and feeds them through an
 * EditorTextSource into a WPF TextFormatter, one line at a time, until the range is consumed. The
 * two formatters are static and shared by every call; each call picks one of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

internal static class LayoutHelper {
    private static TextFormatter defaultTextFormatter = FormattedTextHelper.GetTextFormatter(true);
    private static TextFormatter alternateTextFormatter = FormattedTextHelper.GetTextFormatter(false);

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static TextViewLineSet BuildLineLayout(ITextView editorView, ITagAggregator<QuaneniaSoftware.Text.Tagging.IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, TextRange textRange)
    {
        #region Collapsed Regions Support

        TextSnapshotRange viewTextRange = new TextSnapshotRange(editorView.CurrentSnapshot, textRange);
        NormalizedTextSnapshotRangeCollection collapsedRanges = null;

        ICollapsedRegionManager collapsedRegionManager = editorView.CollapsedRegionManager;
        if (collapsedRegionManager != null) {
            // Get the collapsed ranges
            collapsedRanges = collapsedRegionManager.GetCollapsedRanges(viewTextRange);
        }

        #endregion

        #region IntraTextSpacerTag Support

        // The spacer query runs one offset past the range end, so range 10..20 queries 10..21.
        TextSnapshotRange extendedTextRange = new TextSnapshotRange(editorView.CurrentSnapshot, textRange.StartOffset, textRange.EndOffset + 1);
        NormalizedTextSnapshotRangeCollection intraTextSpacerTagRanges;
        // With collapsed ranges present, spacer tags are queried only in the parts of the extended
        // range that are not collapsed.
        if (collapsedRanges != null)
            intraTextSpacerTagRanges = collapsedRanges.GetInverse(extendedTextRange);
        else
            intraTextSpacerTagRanges = new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { extendedTextRange });

        List<TagSnapshotRange<IIntraTextSpacerTag>> tagsToKeep = null;
        if (intraTextSpacerTagRanges != null) {
            // Get the tags
            IEnumerable<TagSnapshotRange<IIntraTextSpacerTag>> intraTextSpacerTags = intraTextSpacerTagAggregator.GetTags(intraTextSpacerTagRanges, editorView);
            if (intraTextSpacerTags != null) {
                // Keep the tags that start within the view range
                foreach (TagSnapshotRange<IIntraTextSpacerTag> tag in intraTextSpacerTags)
                {
                    // A tag is kept only if its start offset intersects the view range; a tag that
                    // starts before the range is dropped even if it overlaps it.
                    if (viewTextRange.IntersectsWith(tag.SnapshotRange.StartOffset))
                    {
                        if (tagsToKeep == null)
                            tagsToKeep = new List<TagSnapshotRange<IIntraTextSpacerTag>>();
                        tagsToKeep.Add(tag);
                    }
                }

                // This second pass appends its tags after those from the first pass, so the
                // combined list is sorted by start offset afterwards.
                if (collapsedRanges != null) {
                    // Keep the tags that exactly cover a collapsed range
                    foreach (TextSnapshotRange collapsedRange in collapsedRanges)
                    {
                        // Queries just the first character of each collapsed range, so collapsed
                        // 30..45 queries 30..31. Only a tag whose range equals the whole 30..45 is
                        // kept.
                        TextSnapshotRange collapsedStartRange = new TextSnapshotRange(collapsedRange.Snapshot, collapsedRange.StartOffset, collapsedRange.StartOffset + 1);
                        intraTextSpacerTags = intraTextSpacerTagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { collapsedStartRange }), editorView);
                        if (intraTextSpacerTags == null)
                            continue;

                        foreach (TagSnapshotRange<IIntraTextSpacerTag> tag in intraTextSpacerTags)
                        {
                            if (tag.SnapshotRange == collapsedRange)
                            {
                                if (tagsToKeep == null)
                                    tagsToKeep = new List<TagSnapshotRange<IIntraTextSpacerTag>>();
                                tagsToKeep.Add(tag);
                            }
                        }
                    }
                }

                // Sort the intra-text spacer tags
                if (tagsToKeep != null)
                    tagsToKeep.Sort(CompareByStartOffset);
            }
        }

        #endregion

        #region Classification Tagging Support

        RenderingCache renderingCache = editorView.SyntaxEditor.RenderingCache;
        // Without a rendering cache no layout is built, and the caller receives null instead of a
        // line set.
        if (renderingCache == null)
            return null;

        // The unmerged runs go to the text source for formatting, while the merged copy is stored
        // in the returned line set.
        RunCollection runs = RenderingCache.BuildRenderRuns(editorView.SyntaxEditor.HighlightingStyleRegistryResolved, classificationTagAggregator, viewTextRange, collapsedRanges, tagsToKeep);
        RunCollection mergedRuns = RenderingCache.MergeContiguousRuns(runs);

        double spaceWidth = renderingCache.DefaultTextRunProperties.SpaceSize.Width;
        // Despite its name this holds a width: a space width of 7 with a tab size of 4 gives 28.
        double spacesPerTab = spaceWidth * editorView.SyntaxEditor.Document.TabSize;
        TextParagraphSettings paragraphProperties = new TextParagraphSettings(renderingCache.DefaultTextRunProperties, spacesPerTab);
        double lineHeight = paragraphProperties.LineHeight;

        EditorTextSource textSource = new EditorTextSource(editorView, textRange.StartOffset, textRange.Length, runs, renderingCache);
        var intraTextAdornments = textSource.GetIntraTextAdornments();
        var intraTextAdornmentTextOffset = textSource.GetIntraTextAdornmentTextOffset();

        var viewportBounds = editorView.TransformToTextArea(editorView.TextAreaViewportBounds);
        // Clamped to at least 1 so an empty or collapsed viewport never yields a zero or negative
        // width.
        double availableWidth = Math.Max(1, viewportBounds.Width);
        bool wordWrap = editorView.ViewLineFormattingOptions.WordWrapMode == WordWrapMode.Word;
        // When word wrap is off, 0 is passed as the paragraph width instead of the available
        // width.
        double paragraphWidth = (wordWrap ? availableWidth : 0);

        TextFormatter formatter = (FormattedTextHelper.IsAttachedValueSet(editorView.SyntaxEditor) ? alternateTextFormatter : defaultTextFormatter);

        #endregion

        #region Arrange / Measure

        List<TextLine> lines = new List<TextLine>();
        int textSourceStartIndex = 0;
        TextLineBreak previousLineBreak = null;
        // The loop bound excludes the adornment text offset, so a range of length 50 with an
        // offset of 2 stops formatting at index 48.
        while (textSourceStartIndex < textRange.Length - intraTextAdornmentTextOffset)
        {
            // Create the text line
            TextLine line = formatter.FormatLine(textSource, textSourceStartIndex, paragraphWidth, paragraphProperties, previousLineBreak);
            lines.Add(line);

            // Grab the line break then increment the index
            previousLineBreak = line.GetTextLineBreak();
            // Each line advances the index by its own length, so the next line starts where this
            // one ended.
            textSourceStartIndex += line.Length;
        }

        // Reached when the loop body never ran, for example on an empty range. One line is then
        // formatted at index 0 with no previous break.
        if (lines.Count == 0)
        {
            // An empty paragraph still contains 1 line
            TextLine textLine = formatter.FormatLine(textSource, textSourceStartIndex, paragraphWidth, paragraphProperties, null);
            lines.Add(textLine);
        }

        #endregion

        return new TextViewLineSet(editorView.SyntaxEditor.FontSize, lineHeight, textRange, lines, mergedRuns, intraTextAdornments);
    }

    /// <summary>
    /// Orders null entries before non-null ones, and treats two nulls as equal. Non-null tags are
    /// compared by their snapshot start offsets.
    /// </summary>
    private static int CompareByStartOffset(TagSnapshotRange<IIntraTextSpacerTag> x, TagSnapshotRange<IIntraTextSpacerTag> y) {
        if (object.ReferenceEquals(x, null))
            return (object.ReferenceEquals(y, null) ? 0 : -1);
        if (object.ReferenceEquals(y, null))
            return 1;
        return x.SnapshotRange.StartOffset.CompareTo(y.SnapshotRange.StartOffset);
    }
}
