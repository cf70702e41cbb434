namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
	using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides a cache of rendering information.
    /// </summary>
    internal class RenderingCache {
        private Dictionary<IHighlightingStyle, TextFormattingRunProperties> textFormattingRunPropertiesDictionary = new Dictionary<IHighlightingStyle, TextFormattingRunProperties>();
        private TextFormattingRunProperties defaultTextRunProperties;

		// * OTHER SETTINGS

		/// <summary>
		/// The indicator margin background.
		/// </summary>
		private Brush indicatorMarginBackground;

		/// <summary>
		/// The line number margin background.
		/// </summary>
		private Brush lineNumberMarginBackground;

        /// <summary>
        /// The font family to use for the line number margin.
        /// </summary>
        private FontFamily lineNumberMarginFontFamily;

        /// <summary>
        /// The font size to use for the line number margin.
        /// </summary>
        private double lineNumberMarginFontSize;

		/// <summary>
		/// The line number margin foreground.
		/// </summary>
		private Brush lineNumberMarginForeground;

		/// <summary>
		/// The plain text background.
		/// </summary>
		private Brush plainTextBackground;

        /// <summary>
        /// The font family to use for plain text areas.
        /// </summary>
        private FontFamily plainTextFontFamily;
        
        /// <summary>
        /// The font size to use for plain text areas.
        /// </summary>
        private double plainTextFontSize;

		/// <summary>
		/// The plain text foreground.
		/// </summary>
		private Brush plainTextForeground;

		/// <summary>
		/// The visible whitespace color.
		/// </summary>
		private Brush visibleWhitespaceForeground;



		// * INTERNAL METHODS

		/// <summary>
		/// Initializes a new instance of the <see cref="RenderingCache"/> class.
		/// </summary>
		public RenderingCache(SyntaxEditor syntaxEditor) {
			this.RefreshDefaultRunProperties(syntaxEditor);
		}


        /// <summary>
        /// Returns a copy of the runs, merging contiguous runs that can be combined.
        /// </summary>
        /// <param name="runs">A collection of runs.</param>
        internal static RunCollection MergeContiguousRuns(RunCollection runs) {
            RunCollection result = new RunCollection();
            if (runs == null) return result;

            RunSegment lastRun = null;

            foreach (RunSegment run in runs) {
                if (run.IsEmpty()) {
                    if ((lastRun != null) && (lastRun.CanCombineWith(run))) {
                        RunSegment resultRun = result[result.Count - 1];
                        var textRange = result[result.Count - 1].TextRange;
                        resultRun.TextRange = new TextRange(textRange.StartOffset, run.TextRange.EndOffset);
                    } else {
                        result.Add(new StyledRun(run.TextRange, run.GetStyle()));
                    }
                }
                lastRun = run;
            }

            return result;
        }
        
        /// <summary>
		/// Returns a collection of render runs given an aggregated set of classifications and an intra-text spacer collection.
		/// </summary>
		/// <param name="highlightingStyleRegistry">An <see cref="IHighlightingStyleRegistry"/>.</param>
        /// <param name="tagAggregator">An <see cref="ITagAggregator{T}"/> that provides classifications.</param>
        /// <param name="snapshotRange">The snapshot range to distribute.</param>
        /// <param name="taggedRanges">A collection of ranges that are covered by intra-text spacers.</param>
        /// <param name="intraTextSpacerTaggedRanges">A snapshot of intra-text spacers.</param>
		[
        SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")
        ]
		internal static RunCollection BuildRenderRuns(IHighlightingStyleRegistry highlightingStyleRegistry, ITagAggregator<IClassificationTag> tagAggregator, TextSnapshotRange snapshotRange, NormalizedTextSnapshotRangeCollection taggedRanges, List<TagSnapshotRange<IIntraTextSpacerTag>> intraTextSpacerTaggedRanges) {
            RunCollection resultSet = new RunCollection();

            // Get the first tagged range
            int index = 0;
            TextSnapshotRange taggedRange = ((taggedRanges != null) && (index < taggedRanges.Count) ? taggedRanges[index++] : TextSnapshotRange.Deleted);

            // Get the first intra-text spacer
            int intraTextSpacerIndex = 0;
            int intraTextSpacerStartOffset = ((intraTextSpacerTaggedRanges != null) && (intraTextSpacerIndex < intraTextSpacerTaggedRanges.Count) ? intraTextSpacerTaggedRanges[intraTextSpacerIndex].SnapshotRange.StartOffset : -1);
            int startOffset = snapshotRange.StartOffset;

            while (startOffset < snapshotRange.EndOffset) {
				while (!taggedRange.IsDeleted && taggedRange.Contains(startOffset)) {
					TagSnapshotRange<IIntraTextSpacerTag> intraTextSpacerTag = null;
					if ((intraTextSpacerStartOffset != -1) && (startOffset == intraTextSpacerStartOffset) && (intraTextSpacerTaggedRanges[intraTextSpacerIndex].SnapshotRange == taggedRange)) {
						intraTextSpacerTag = intraTextSpacerTaggedRanges[intraTextSpacerIndex];
						
						// Increment spacer index
						intraTextSpacerStartOffset = ((intraTextSpacerTaggedRanges != null) && (++intraTextSpacerIndex < intraTextSpacerTaggedRanges.Count) ? intraTextSpacerTaggedRanges[intraTextSpacerIndex].SnapshotRange.StartOffset : -1);
					}
					
					// Add the item to the render item collection
					resultSet.Add(new TrailingSpacer((TextRange)taggedRange, intraTextSpacerTag));
					
					// Move start offset to end of the tagged range
	                startOffset = taggedRange.EndOffset;

                    // Move to the next tagged range
                    taggedRange = (index < taggedRanges.Count ? taggedRanges[index++] : TextSnapshotRange.Deleted);
                    if (startOffset >= snapshotRange.EndOffset) break;
	            }

                if (startOffset >= snapshotRange.EndOffset) break;

                // Skip intra-text spacers that are before the start offset
                while ((intraTextSpacerStartOffset != -1) && (intraTextSpacerStartOffset < startOffset)) {
                    intraTextSpacerStartOffset = ((intraTextSpacerTaggedRanges != null) && (++intraTextSpacerIndex < intraTextSpacerTaggedRanges.Count) ? intraTextSpacerTaggedRanges[intraTextSpacerIndex].SnapshotRange.StartOffset : -1);
                }

                // Get the remaining text up to the next tagged range
                TextSnapshotRange clippedRange = new TextSnapshotRange(snapshotRange.Snapshot, startOffset, (!taggedRange.IsDeleted && (taggedRange.StartOffset > startOffset) ? taggedRange.StartOffset : snapshotRange.EndOffset));
                startOffset = clippedRange.EndOffset;

                // Get the classification information
                var classificationTags = tagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { clippedRange }), snapshotRange);
                if (classificationTags != null) {
                    int lastEndOffset = int.MaxValue, classificationTagIndex = -1;
                    foreach (TagSnapshotRange<IClassificationTag> classificationTag in classificationTags) {
                        IClassificationTag tag = classificationTag.Tag;
                        if (tag == null) continue;

                        IClassificationType classificationType = tag.ClassificationType;
                        if ((classificationType == null) || classificationTag.SnapshotRange.IsZeroLength || !clippedRange.OverlapsWith(classificationTag.SnapshotRange)) continue;

                        // Reset the insertion index when the tag starts before the last one ended
                        if (classificationTag.SnapshotRange.StartOffset < lastEndOffset) classificationTagIndex = -1;

                        // Get the highlighting style
                        IHighlightingStyle highlightingStyle = HighlightStyleResolver.GetHighlightingStyle(highlightingStyleRegistry, tag, classificationType);
                        if ((highlightingStyle == null) || highlightingStyle.HasDefaultFormatting) continue;

                        TextSnapshotRange forcedClippedTaggedRange = classificationTag.SnapshotRange;
                        if ((forcedClippedTaggedRange.StartOffset < clippedRange.StartOffset) || (forcedClippedTaggedRange.EndOffset > clippedRange.EndOffset)) {
                            forcedClippedTaggedRange = new TextSnapshotRange(forcedClippedTaggedRange.Snapshot, Math.Max(forcedClippedTaggedRange.StartOffset, clippedRange.StartOffset), Math.Min(forcedClippedTaggedRange.EndOffset, clippedRange.EndOffset));
                        }

                        // Single segment
                        classificationTagIndex = InsertSegment(resultSet, classificationTagIndex, forcedClippedTaggedRange, highlightingStyle, true);
                        lastEndOffset = classificationTag.SnapshotRange.EndOffset;
                    }
                }

                // Insert intra-text spacers that are within the remaining text
                while ((intraTextSpacerStartOffset != -1) && (intraTextSpacerStartOffset < startOffset)) {
                    RenderingCache.InsertIntraTextSpacerTaggedRange(resultSet, -1, intraTextSpacerStartOffset, intraTextSpacerTaggedRanges[intraTextSpacerIndex]);
                    intraTextSpacerStartOffset = ((intraTextSpacerTaggedRanges != null) && (++intraTextSpacerIndex < intraTextSpacerTaggedRanges.Count) ? intraTextSpacerTaggedRanges[intraTextSpacerIndex].SnapshotRange.StartOffset : -1);
                }
            }

            // Insert intra-text spacers that are at the end offset
            while ((intraTextSpacerStartOffset != -1) && (intraTextSpacerStartOffset == startOffset)) {
                RenderingCache.InsertIntraTextSpacerTaggedRange(resultSet, -1, intraTextSpacerStartOffset, intraTextSpacerTaggedRanges[intraTextSpacerIndex]);
                intraTextSpacerStartOffset = ((intraTextSpacerTaggedRanges != null) && (++intraTextSpacerIndex < intraTextSpacerTaggedRanges.Count) ? intraTextSpacerTaggedRanges[intraTextSpacerIndex].SnapshotRange.StartOffset : -1);
            }

            // Remove items that can be split with the previous item
            for (int i = resultSet.Count - 1; i > 0; i--) {
                if (resultSet[i - 1].CanSplitWith(resultSet[i])) resultSet.RemoveAt(i);
            }

			return resultSet;
		}
		
		/// <summary>
		/// Clears the style cache.
		/// </summary>
		internal void ClearStyleCache() {
            this.textFormattingRunPropertiesDictionary.Clear();
		}

		/// <summary>
		/// Refreshes the default run properties.
		/// </summary>
		internal void RefreshDefaultRunProperties(SyntaxEditor syntaxEditor) {
            this.defaultTextRunProperties = new TextFormattingRunProperties(
				syntaxEditor, 
				new Typeface(
					this.PlainTextFontFamily ?? syntaxEditor.FontFamily, 
					syntaxEditor.FontStyle, 
					syntaxEditor.FontWeight, 
					syntaxEditor.FontStretch
				),
				(PlainTextFontSize > 0 ? PlainTextFontSize : syntaxEditor.FontSize), 
				PlainTextForeground ?? syntaxEditor.Foreground ?? Brushes.Black, 
				null, 
				null
			);
			
			this.ClearStyleCache();
		}

		/// <summary>
		/// Gets the default <see cref="TextFormattingRunProperties"/>.
		/// </summary>
		internal TextFormattingRunProperties DefaultTextRunProperties {
			get { return this.defaultTextRunProperties; }
		}
		
		/// <summary>
		/// Returns the <see cref="TextFormattingRunProperties"/> for the specified run.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> to use.</param>
		/// <param name="runSegment">A <see cref="RunSegment"/>.</param>
		/// <returns>A <see cref="TextFormattingRunProperties"/>.</returns>
		internal TextFormattingRunProperties GetRunProperties(SyntaxEditor syntaxEditor, RunSegment runSegment) {
			IHighlightingStyle highlightingStyle = runSegment.GetStyle();
			if (highlightingStyle == null) return this.defaultTextRunProperties;

            TextFormattingRunProperties result;
			if (this.textFormattingRunPropertiesDictionary.TryGetValue(highlightingStyle, out result)) return result;
			
			result = new TextFormattingRunProperties(
				syntaxEditor,
				new Typeface(
					(highlightingStyle.FontFamilyName != null ? new FontFamily(highlightingStyle.FontFamilyName) : this.defaultTextRunProperties.Typeface.FontFamily),
					(highlightingStyle.Italic.HasValue ? (highlightingStyle.Italic.Value ? FontStyles.Italic : FontStyles.Normal) : this.defaultTextRunProperties.Typeface.Style),
					(highlightingStyle.Bold.HasValue ? (highlightingStyle.Bold.Value ? FontWeights.Bold : FontWeights.Normal) : this.defaultTextRunProperties.Typeface.Weight),
					this.defaultTextRunProperties.Typeface.Stretch
				),
				(highlightingStyle.FontSize > 0 ? highlightingStyle.FontSize : this.defaultTextRunProperties.FontRenderingEmSize),
				runSegment.GetStyle().Foreground ?? this.defaultTextRunProperties.ForegroundBrush,
				null,
				runSegment.GetDecorations()
			);

			// Add to cache
			this.textFormattingRunPropertiesDictionary[highlightingStyle] = result;

            return result;
		}

		/// <summary>
        /// Gets the indicator margin background.
		/// </summary>
        internal Brush IndicatorMarginBackground {
			get { return this.indicatorMarginBackground; }
			private set { this.indicatorMarginBackground = value; }
		}

        /// <summary>
        /// Loads the rendering cache from the registry.
        /// </summary>
        /// <param name="highlightingStyleRegistry">A <see cref="IHighlightingStyleRegistry"/>.</param>
        /// <returns><c>true</c> if one of the settings changed; otherwise, <c>false</c>.</returns>
        [
        SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")
        ]
        internal bool UpdateFromStyleRegistry(IHighlightingStyleRegistry highlightingStyleRegistry) {
            if (highlightingStyleRegistry == null) throw new ArgumentNullException("highlightingStyleRegistry");
            bool result = false;

            // Indicator margin
            IHighlightingStyle highlightingStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.IndicatorMargin];
            Brush newIndicatorMarginBackground = (highlightingStyle != null ? highlightingStyle.Background : null);
            if (IndicatorMarginBackground != newIndicatorMarginBackground) {
                IndicatorMarginBackground = newIndicatorMarginBackground;
                result = true;
            }

            // Line number margin
            highlightingStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.LineNumbers];
            Brush newLineNumberMarginBackground = (highlightingStyle != null ? highlightingStyle.Background : null);
            if (LineNumberMarginBackground != newLineNumberMarginBackground) {
                LineNumberMarginBackground = newLineNumberMarginBackground;
                result = true;
            }
            Brush newLineNumberMarginForeground = (highlightingStyle != null ? highlightingStyle.Foreground : null);
            if (LineNumberMarginForeground != newLineNumberMarginForeground) {
                LineNumberMarginForeground = newLineNumberMarginForeground;
                result = true;
            }

            // Find source matching our object
            string familyName = (highlightingStyle != null ? highlightingStyle.FontFamilyName : null);
            FontFamily newLineNumberMarginFontFamily = null;
			if (familyName != null) {
				foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
					if (string.CompareOrdinal(fontFamily.Source, familyName) == 0) {
						newLineNumberMarginFontFamily = fontFamily;
						break;
					}
				}
			}
            if (LineNumberMarginFontFamily != newLineNumberMarginFontFamily) {
                LineNumberMarginFontFamily = newLineNumberMarginFontFamily;
                result = true;
            }

            // Convert from points to pixels
            double newLineNumberMarginFontSize = (highlightingStyle != null ? highlightingStyle.FontSize : 0d) * 96d / 72d;
            if (LineNumberMarginFontSize != newLineNumberMarginFontSize) {
                LineNumberMarginFontSize = newLineNumberMarginFontSize;
                result = true;
            }

            // Plain text
            highlightingStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.PlainText];
            Brush newPlainTextBackground = (highlightingStyle != null ? highlightingStyle.Background : null);
            if (PlainTextBackground != newPlainTextBackground) {
                PlainTextBackground = newPlainTextBackground;
                result = true;
            }
            Brush newPlainTextForeground = (highlightingStyle != null ? highlightingStyle.Foreground : null);
            if (PlainTextForeground != newPlainTextForeground) {
                PlainTextForeground = newPlainTextForeground;
                result = true;
            }

            // Find source matching our object
            familyName = (highlightingStyle != null ? highlightingStyle.FontFamilyName : null);
            FontFamily newPlainTextFontFamily = null;
			if (familyName != null) {
				foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
					if (string.CompareOrdinal(fontFamily.Source, familyName) == 0) {
						newPlainTextFontFamily = fontFamily;
						break;
					}
				}
			}
            if (this.PlainTextFontFamily != newPlainTextFontFamily) {
                this.PlainTextFontFamily = newPlainTextFontFamily;
                result = true;
            }

            // Convert from points to pixels
            double newPlainTextFontSize = (highlightingStyle != null ? highlightingStyle.FontSize : 0d) * 96d / 72d;
            if (PlainTextFontSize != newPlainTextFontSize) {
                PlainTextFontSize = newPlainTextFontSize;
                result = true;
            }

            // Visible whitespace
            highlightingStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.VisibleWhitespace];
            Brush newVisibleWhitespaceForeground = (highlightingStyle != null ? highlightingStyle.Foreground : null);
            if (VisibleWhitespaceForeground != newVisibleWhitespaceForeground) {
                VisibleWhitespaceForeground = newVisibleWhitespaceForeground;
                result = true;
            }

            this.ClearStyleCache();
            return result;
        }

		/// <summary>
		/// Gets the line number margin background.
		/// </summary>
		internal Brush LineNumberMarginBackground {
			get { return this.lineNumberMarginBackground; }
			private set { this.lineNumberMarginBackground = value; }
		}
		
        /// <summary>
        /// Gets the font family to use for the line number margin.
        /// </summary>
        internal FontFamily LineNumberMarginFontFamily {
        	get { return this.lineNumberMarginFontFamily; }
        	private set { this.lineNumberMarginFontFamily = value; }
        }
        
        /// <summary>
        /// Gets the font size to use for the line number margin.
        /// </summary>
        internal double LineNumberMarginFontSize {
        	get { return this.lineNumberMarginFontSize; }
        	private set { this.lineNumberMarginFontSize = value; }
        }

        /// <summary>
		/// Gets the line number margin foreground.
		/// </summary>
		internal Brush LineNumberMarginForeground {
        	get { return this.lineNumberMarginForeground; }
        	private set { this.lineNumberMarginForeground = value; }
        }

		/// <summary>
		/// Gets the plain text background.
		/// </summary>
		internal Brush PlainTextBackground {
			get { return this.plainTextBackground; }
			private set { this.plainTextBackground = value; }
		}

        /// <summary>
        /// Gets the font family to use for plain text areas.
        /// </summary>
        internal FontFamily PlainTextFontFamily {
        	get { return this.plainTextFontFamily; }
        	private set { this.plainTextFontFamily = value; }
        }
        
        /// <summary>
        /// Gets the font size to use for plain text areas.
        /// </summary>
        internal double PlainTextFontSize {
        	get { return this.plainTextFontSize; }
        	private set { this.plainTextFontSize = value; }
        }
        
		/// <summary>
		/// Gets the plain text foreground.
		/// </summary>
		internal Brush PlainTextForeground {
        	get { return this.plainTextForeground; }
        	private set { this.plainTextForeground = value; }
        }

		/// <summary>
		/// Gets the visible whitespace foreground.
		/// </summary>
		internal Brush VisibleWhitespaceForeground {
        	get { return this.visibleWhitespaceForeground; }
        	private set { this.visibleWhitespaceForeground = value; }
        }

		private static int InsertSegment(RunCollection resultSet, int index, TextSnapshotRange snapshotRange, IHighlightingStyle highlightingStyle, bool forceSegment) {
			int result = -1;

			// Find start index
			int startResultIndex = -1;
			if ((index >= 0) && (index < resultSet.Count) && (snapshotRange.StartOffset >= resultSet[index].TextRange.EndOffset)) {
				if (index + 1 == resultSet.Count) startResultIndex = resultSet.Count;
				else if (snapshotRange.StartOffset <= resultSet[index + 1].TextRange.StartOffset) startResultIndex = index + 1;
			}
			if (startResultIndex == -1) {
				startResultIndex = resultSet.BinarySearch(snapshotRange.StartOffset);
				if (startResultIndex < 0) startResultIndex = ~startResultIndex;
			}

			if (startResultIndex >= resultSet.Count) {
				resultSet.Add(new StyledRun((TextRange)snapshotRange, highlightingStyle));
				return resultSet.Count - 1;
			}

			// Split existing runs at the segment boundaries
			for (int i = startResultIndex; i < resultSet.Count; i++) {
				RunSegment existingRange = resultSet[i];
				if (snapshotRange.EndOffset <= existingRange.TextRange.StartOffset) break;

				if (existingRange.TextRange.OverlapsWith((TextRange)snapshotRange)) {
					if (snapshotRange.StartOffset > existingRange.TextRange.StartOffset) {
						resultSet.Insert(i + 1, existingRange.Split(snapshotRange.StartOffset));
						result = i + 1;
					} else if (existingRange.TextRange.Contains(snapshotRange.EndOffset)) {
						resultSet.Insert(i + 1, existingRange.Split(snapshotRange.EndOffset));
						result = i + 1;
					}
				}
			}

			// Fill gaps and apply the style to overlapping runs
			int startOffset = snapshotRange.StartOffset;
			int j = startResultIndex;
			while (j < resultSet.Count) {
				RunSegment existingRange = resultSet[j];

				if (startOffset < existingRange.TextRange.StartOffset) {
					if (snapshotRange.EndOffset < existingRange.TextRange.StartOffset) {
						resultSet.Insert(j, new StyledRun((TextRange)new TextSnapshotRange(snapshotRange.Snapshot, startOffset, snapshotRange.EndOffset), highlightingStyle));
						result = j;
						startOffset = snapshotRange.EndOffset;
						break;
					}

					resultSet.Insert(j, new StyledRun((TextRange)new TextSnapshotRange(snapshotRange.Snapshot, startOffset, existingRange.TextRange.StartOffset), highlightingStyle));
					result = j;
					startOffset = existingRange.TextRange.StartOffset;
				} else {
					startOffset = existingRange.TextRange.EndOffset;
					if (snapshotRange.EndOffset <= existingRange.TextRange.StartOffset) break;

					if (existingRange.TextRange.OverlapsWith((TextRange)snapshotRange)) {
						existingRange.ApplyStyle(highlightingStyle, forceSegment);
						result = j;
					}
				}

				j++;
			}

            if (startOffset < snapshotRange.EndOffset) {
                resultSet.Add(new StyledRun((TextRange)new TextSnapshotRange(snapshotRange.Snapshot, startOffset, snapshotRange.EndOffset), highlightingStyle));
                result = resultSet.Count - 1;
            }

			return result;
		}
		
		private static int InsertIntraTextSpacerTaggedRange(RunCollection resultSet, int index, int startOffset, TagSnapshotRange<IIntraTextSpacerTag> taggedRange) {
			// Find start index
			int startResultIndex = -1;
			if ((index >= 0) && (index < resultSet.Count) && (startOffset >= resultSet[index].TextRange.EndOffset)) {
				if (index + 1 == resultSet.Count) startResultIndex = resultSet.Count;
				else if (startOffset <= resultSet[index + 1].TextRange.StartOffset) startResultIndex = index + 1;
			}
			if (startResultIndex == -1) {
				startResultIndex = resultSet.BinarySearch(startOffset);
				if (startResultIndex < 0) startResultIndex = ~startResultIndex;
			}

			for (int i = startResultIndex; i < resultSet.Count; i++) {
				RunSegment existingRange = resultSet[i];

				if (startOffset <= existingRange.TextRange.StartOffset) {
					resultSet.Insert(i, new LeadingSpacer(startOffset, taggedRange));
					return i;
				}

				if (startOffset < existingRange.TextRange.EndOffset) {
					RunSegment splitRange = existingRange.Split(startOffset);
					resultSet.Insert(i + 1, new LeadingSpacer(startOffset, taggedRange));
					resultSet.Insert(i + 2, splitRange);
					return i + 1;
				}
			}

			resultSet.Add(new LeadingSpacer(startOffset, taggedRange));
			return resultSet.Count - 1;
		}
    }
}
