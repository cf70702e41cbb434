using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting
{
	/// <summary>
	/// Represents the layout for a text frame.
	/// </summary>
	internal class TextViewLineLayout : DisposableObject, ITextRangeProvider
	{
		private double baseline;
		private RunCollection correlatedMarkerList;
		private bool hasHardLineBreak = false;
		private IList<TextRunSpan> intraTextSpacerList;
		private Dictionary<object, TextRunSpan> intraTextSpacerMap;
		private TextLine line = null;
		private TextRange textRange;
		private Size size;
		private Range textSourceCharacterRange;
		private Dictionary<int, TextRunSpan> textSourceIntraTextSpacerMap;
		private TextViewLineTransform transform;
		private TextViewLineVisual visualBackground;
		private TextViewLineVisual visualForeground;
		private int wordWrapIndex;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewLineLayout" /> class.
		/// </summary>
		/// <param name="wordWrapIndex">The word wrap index.</param>
		/// <param name="startOffset">The snapshot start offset.</param>
		/// <param name="startCharacterIndex">The text source character start index.</param>
		/// <param name="hasHardLineBreak">Whether the text view line has a hard line break at the end.</param>
		/// <param name="baseLineAfterTop">The baseline after the top.</param>
		/// <param name="line">The <see cref="TextLine" /> for the text frame.</param>
		/// <param name="markerList">The collection of highlight runs associated with the text frame.</param>
		/// <param name="intraTextSpacerList">The list of intra-text spacer spans that may be associated with the text frame.</param>
		internal TextViewLineLayout(int wordWrapIndex, int startOffset, int startCharacterIndex, bool hasHardLineBreak, double baseLineAfterTop, TextLine line, RunCollection markerList, IList<TextRunSpan> intraTextSpacerList)
		{
			this.wordWrapIndex = wordWrapIndex;
			this.hasHardLineBreak = hasHardLineBreak;
			this.line = line;
			correlatedMarkerList = markerList;
			size = new Size(0, baseLineAfterTop);

			int textCharacterCount = 0;
			if (line != null)
			{
				baseline = Math.Max(baseline, line.Baseline);
				textCharacterCount += line.Length;
				size = new Size(line.WidthIncludingTrailingWhitespace, Math.Max(line.Height, line.TextHeight));
			}
			textSourceCharacterRange = new Range(startCharacterIndex, startCharacterIndex + textCharacterCount);

			int intraTextSpacerTextCharacterCount = 0;
			if (intraTextSpacerList != null)
			{
				this.intraTextSpacerList = new List<TextRunSpan>();
				foreach (TextRunSpan intraTextSpacer in intraTextSpacerList)
				{
					if (textSourceCharacterRange.Contains(intraTextSpacer.Offset()))
						this.intraTextSpacerList.Add(intraTextSpacer);
				}

				if (this.intraTextSpacerList.Count > 0)
				{
					foreach (TextRunSpan intraTextSpacer in this.intraTextSpacerList)
					{
						if (textSourceIntraTextSpacerMap == null)
							textSourceIntraTextSpacerMap = new Dictionary<int, TextRunSpan>();
						textSourceIntraTextSpacerMap.Add(intraTextSpacer.Offset(), intraTextSpacer);
						intraTextSpacerTextCharacterCount += intraTextSpacer.GetLastPosition();

						if ((intraTextSpacer.Spacer() != null) && (intraTextSpacer.Spacer().Tag != null) && (intraTextSpacer.Spacer().Tag.Key != null))
						{
							if (intraTextSpacerMap == null)
								intraTextSpacerMap = new Dictionary<object, TextRunSpan>();
							intraTextSpacerMap.Add(intraTextSpacer.Spacer().Tag.Key, intraTextSpacer);
						}
					}
				}
				else
					this.intraTextSpacerList = null;
			}

			textRange = new TextRange(startOffset, startOffset + textCharacterCount + intraTextSpacerTextCharacterCount);
		}

		private IList<TextBounds> GetTextBounds(Rect box, Range textSourceCharacterRange, bool lastLayoutTextLine)
		{
			var textBoundsList = new List<TextBounds>();
			if (textSourceCharacterRange.Length == 0)
			{
				var spaceOffset = line.GetDistanceFromCharacterHit(new CharacterHit(textSourceCharacterRange.Min, 0));
				textBoundsList.Add(new TextBounds(box.Left + spaceOffset, box.Top, 0, box.Height, FlowDirection.LeftToRight));
			}
			else
			{
				var lastTextBounds = new TextBounds(0, 0, 0, 0, FlowDirection.LeftToRight);

				int charCount = Math.Max(0, textSourceCharacterRange.Length - (lastLayoutTextLine ? 1 : 0));
				if (charCount > 0)
				{
					IList<System.Windows.Media.TextFormatting.TextBounds> textBoundsCollection = line.GetTextBounds(textSourceCharacterRange.Min, charCount);
					foreach (System.Windows.Media.TextFormatting.TextBounds tempBounds in textBoundsCollection)
					{
						var textBounds = new TextBounds(box.Left + tempBounds.Rectangle.Left, box.Top, tempBounds.Rectangle.Width, box.Height, tempBounds.FlowDirection);

						if ((lastTextBounds.Width > 0) && (lastTextBounds.a(textBounds)))
							textBoundsList[textBoundsList.Count - 1] = lastTextBounds;
						else
						{
							textBoundsList.Add(textBounds);
							lastTextBounds = textBounds;
						}
					}
				}

				if (lastLayoutTextLine)
				{
					double spaceWidth = 8;
					IList<TextSpan<TextRun>> textRunSpanList = line.GetTextRunSpans();
					if ((textRunSpanList != null) && (textRunSpanList.Count > 0))
					{
						var textRunSpan = textRunSpanList[textRunSpanList.Count - 1];
						if (textRunSpan != null)
						{
							var textEndOfLine = textRunSpan.Value as TextEndOfLine;
							if (textEndOfLine != null)
							{
								var runProperties = textEndOfLine.Properties as TextFormattingRunProperties;
								if (runProperties != null)
									spaceWidth = runProperties.SpaceSize.Width;
							}
						}
					}

					var spaceOffset = box.Left + line.GetDistanceFromCharacterHit(new CharacterHit(Math.Max(0, textSourceCharacterRange.Max - 1), 0));
					var spaceBounds = new TextBounds(spaceOffset, box.Top, spaceWidth, box.Height, FlowDirection.LeftToRight);

					if ((lastTextBounds.Width > 0) && (lastTextBounds.a(spaceBounds)))
						textBoundsList[textBoundsList.Count - 1] = lastTextBounds;
					else
						textBoundsList.Add(spaceBounds);
				}
			}

			return textBoundsList;
		}

		/// <summary>
		/// Returns the character index for a specific distance from the start of the main layout text.
		/// </summary>
		/// <param name="distance">The distance to retrieve the character index for.</param>
		/// <returns>A <see cref="Int32" /> indicating the character index.</returns>
		private int GetCharacterIndex(double distance)
		{
			// Retrieve character hit
			return line.GetCharacterHitFromDistance(distance).FirstCharacterIndex;
		}

		/// <summary>
		/// Shifts the snapshot offsets of the layout.
		/// </summary>
		/// <param name="offset">The relative amount that is being adjusted based on edits prior to the current document offset.</param>
		public void ShiftOffsets(int offset)
		{
			textRange = new TextRange(textRange.StartOffset + offset, textRange.EndOffset + offset);
		}

		/// <summary>
		/// Gets a value indicating the Y-coordinate of the text layout line baseline.
		/// </summary>
		/// <value>The Y-coordinate of the text layout line. The default value is 0.</value>
		public double Baseline
		{
			get { return transform.TopMargin + baseline; }
		}

		/// <summary>
		/// Releases all resources used by the <see cref="TextViewLineLayout" />.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources, false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (visualBackground != null)
				{
					visualBackground.Dispose();
					visualBackground = null;
				}
				if (visualForeground != null)
				{
					visualForeground.Dispose();
					visualForeground = null;
				}
				if (line != null)
				{
					line.Dispose();
					line = null;
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the snapshot end offset of the layout.
		/// </summary>
		/// <value>The snapshot end offset.</value>
		public int EndOffset
		{
			get { return textRange.EndOffset; }
		}

		/// <summary>
		/// Gets the box of the text frame.
		/// </summary>
		/// <returns>The box of the text frame.</returns>
		public Rect GetLayoutRect()
		{
			TextViewLineVisual visualForeground = VisualForeground;
			Size size = Size;
			return new Rect(0, visualForeground.Y, size.Width, size.Height);
		}

		/// <summary>
		/// Returns the <see cref="TextBounds" /> of the character at the specified offset.
		/// </summary>
		/// <param name="view">The view to use as context for the operation.</param>
		/// <param name="offset">The offset to retrieve a character <see cref="TextBounds" /> for.</param>
		/// <param name="extraSpaces">The number of additional space widths to indicate the <see cref="TextBounds" /> results extend by.</param>
		/// <returns>The <see cref="TextBounds" /> that is associated with the position.</returns>
		public TextBounds GetBoundsAtOffset(ITextView view, int offset, int extraSpaces)
		{
			Rect box = GetLayoutRect();
			if (box.IsEmpty)
				return TextBounds.Empty;

			offset = Math.Max(textRange.StartOffset, Math.Min(textRange.EndOffset - (((hasHardLineBreak) && (extraSpaces > 0)) ? 1 : 0), offset));
			int charIndex = ToVisualOffset(offset);

			bool lastLayoutTextLine =
				((hasHardLineBreak) && (charIndex + 1 == textSourceCharacterRange.Max));

			IList<TextBounds> textBoundsCollection = GetTextBounds(box, new Range(charIndex, charIndex + 1), lastLayoutTextLine);
			if (textBoundsCollection.Count > 0)
			{
				var textBounds = textBoundsCollection[0];

				// Include extra spaces at the end if necessary
				if (extraSpaces-- > 0)
					textBounds = new TextBounds(textBounds.Right + extraSpaces * view.SyntaxEditor.SpaceWidth, textBounds.Y, textBounds.Width, textBounds.Height, textBounds.FlowDirection);

				return textBounds;
			}
			else
				throw new System.ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, SR.GetString(SRName.ExUnableToRetrieveTextBoundsForOffset), offset));
		}

		/// <summary>
		/// Returns the <see cref="TextBounds" /> for the intra-text spacer with the specified key.
		/// </summary>
		/// <param name="intraTextSpacerKey">The key of the intra-text spacer.</param>
		/// <returns>The <see cref="TextBounds" /> that is associated with the intra-text spacer.</returns>
		public TextBounds GetBoundsForKey(object intraTextSpacerKey)
		{
			TextRunSpan intraTextSpacer;
			if ((intraTextSpacerMap != null) && (intraTextSpacerMap.TryGetValue(intraTextSpacerKey, out intraTextSpacer)))
			{
				Rect box = GetLayoutRect();
				if (box.IsEmpty)
					return TextBounds.Empty;

				var textBoundsCollection = GetTextBounds(box, new Range(intraTextSpacer.Offset(), intraTextSpacer.Offset() + 1), false);
				if (textBoundsCollection.Count > 0)
					return textBoundsCollection[0];
			}

			return TextBounds.Empty;
		}

		/// <summary>
		/// Returns the intra-text spacer tag range at the specified text source character index.
		/// </summary>
		/// <param name="offset">The text source character index.</param>
		/// <returns>The intra-text spacer tag range at the index; otherwise, <c>null</c>.</returns>
		public TagSnapshotRange<IIntraTextSpacerTag> GetSpacerTagAtOffset(int offset)
		{
			TextRunSpan intraTextSpacer;
			if ((textSourceIntraTextSpacerMap != null) && (textSourceIntraTextSpacerMap.TryGetValue(offset, out intraTextSpacer)))
			{
				if ((intraTextSpacer.Spacer() != null) && (intraTextSpacer.Spacer().Tag != null))
					return intraTextSpacer.Spacer();
			}

			return null;
		}

		/// <summary>
		/// Returns the intra-text spacer tag ranges whose tag is of the specified type.
		/// </summary>
		/// <returns>The intra-text spacer tag ranges.</returns>
		public IEnumerable<TagSnapshotRange<T>> GetSpacerTags<T>()
			where T : IIntraTextSpacerTag
		{
			if (this.intraTextSpacerList != null)
			{
				foreach (var intraTextSpacer in this.intraTextSpacerList)
				{
					if (intraTextSpacer.Spacer() == null)
						continue;
					if (intraTextSpacer.Spacer().Tag == null)
						continue;
					if (intraTextSpacer.Spacer().Tag.GetType() != typeof(T))
						continue;

					yield return new TagSnapshotRange<T>(intraTextSpacer.Spacer().SnapshotRange, (T)intraTextSpacer.Spacer().Tag);
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="TextBounds" /> collection for the specified <see cref="TextRange" />.
		/// </summary>
		/// <param name="view">The view to use as context for the operation.</param>
		/// <param name="lineRange">The text line snapshot range offsets to retrieve <see cref="TextBounds" /> for.</param>
		/// <param name="leadingPseudoSpaces">The number of additional pseudo space widths to prefix the first <see cref="TextBounds" /> with.</param>
		/// <param name="trailingPseudoSpaces">The number of additional pseudo space widths to suffix the last <see cref="TextBounds" /> with.</param>
		/// <returns>The <see cref="TextBounds" /> collection that is associated with the range.</returns>
		public IList<TextBounds> GetRangeBounds(ITextView view, TextRange lineRange, int leadingPseudoSpaces, int trailingPseudoSpaces)
		{
			Rect box = GetLayoutRect();
			if (box.IsEmpty)
				return new List<TextBounds>(new TextBounds[] { TextBounds.Empty });

			int startOffset = Math.Max(textRange.StartOffset, Math.Min(textRange.EndOffset - (((hasHardLineBreak) && (leadingPseudoSpaces > 0)) ? 1 : 0), lineRange.FirstOffset));
			int endOffset = Math.Max(textRange.StartOffset, Math.Min(textRange.EndOffset - (((hasHardLineBreak) && (trailingPseudoSpaces > 0)) ? 1 : 0), lineRange.LastOffset));
			lineRange = new TextRange(startOffset, endOffset);

			var textBoundsList = new List<TextBounds>();

			// Calculate the size of a char occurrence range
			var charRange = new Range(Math.Max(textSourceCharacterRange.Min, ToVisualOffset(lineRange.FirstOffset)), Math.Min(textSourceCharacterRange.Max, ToVisualOffset(lineRange.LastOffset)));

			bool lastLayoutTextLine =
				((hasHardLineBreak) && (charRange.Max == textSourceCharacterRange.Max));

			var tempBoundsCollection = GetTextBounds(box, charRange, lastLayoutTextLine);
			textBoundsList.AddRange(tempBoundsCollection);

			if (textBoundsList.Count > 0)
			{
				// Include leading space offset if necessary
				if (leadingPseudoSpaces > 0)
				{
					double extraSpaceWidth = leadingPseudoSpaces * view.SyntaxEditor.SpaceWidth;
					double extraSpaceRightOffset = (trailingPseudoSpaces - leadingPseudoSpaces) * view.SyntaxEditor.SpaceWidth;

					TextBounds lastTextBounds = textBoundsList[textBoundsList.Count - 1];
					textBoundsList[textBoundsList.Count - 1] = new TextBounds(lastTextBounds.Right + extraSpaceWidth, lastTextBounds.Y, extraSpaceRightOffset, lastTextBounds.Height, lastTextBounds.FlowDirection);
				}
				else
				// Include trailing space offset if necessary
				if (trailingPseudoSpaces > 0)
				{
					double extraSpaceWidth = trailingPseudoSpaces * view.SyntaxEditor.SpaceWidth;
					TextBounds lastTextBounds = textBoundsList[textBoundsList.Count - 1];
					textBoundsList[textBoundsList.Count - 1] = new TextBounds(lastTextBounds.X, lastTextBounds.Y, lastTextBounds.Width + extraSpaceWidth, lastTextBounds.Height, lastTextBounds.FlowDirection);
				}
			}

			return textBoundsList;
		}

		/// <summary>
		/// Gets a value indicating whether the layout ends in a hard line break.
		/// </summary>
		/// <value>true if the layout ends in a hard line break; otherwise, false.</value>
		public bool HasHardLineBreak
		{
			get { return hasHardLineBreak; }
		}

		/// <summary>
		/// Returns the text source character index nearest to the specified distance.
		/// </summary>
		/// <param name="view">The view to use as context for the operation.</param>
		/// <param name="distance">The horizontal distance to use for retrieving the nearest character index.</param>
		/// <param name="algorithm">A <see cref="LocationToPositionAlgorithm" /> indicating the specific algorithm to use when analyzing the proper snap position.</param>
		/// <returns>The index of the character at the specified location. If no character is found, -1.</returns>
		public int GetOffsetAtLocation(IEditorView view, double distance, LocationToPositionAlgorithm algorithm)
		{
			TextViewLineVisual visualForeground = VisualForeground;
			var locationPoint = new Point(distance, visualForeground.Y);

			int index = GetCharacterIndex(locationPoint.X);

			switch (algorithm)
			{
				case LocationToPositionAlgorithm.BestFit:
					double charBoundsLeftPoint = line.GetDistanceFromCharacterHit(new CharacterHit(index, 0));
					double charBoundsRightPoint = line.GetDistanceFromCharacterHit(new CharacterHit(index, 1));
					if (charBoundsLeftPoint < charBoundsRightPoint)
					{
						if (locationPoint.X > charBoundsLeftPoint + (charBoundsRightPoint - charBoundsLeftPoint) / 2)
							return index + 1;
					}
					else if (locationPoint.X < charBoundsRightPoint + (charBoundsLeftPoint - charBoundsRightPoint) / 2)
						return index + 1;

					return index;

				case LocationToPositionAlgorithm.Block:
					return index;

				case LocationToPositionAlgorithm.Absolute:
					double charBoundsLeftPointAbsolute = line.GetDistanceFromCharacterHit(new CharacterHit(index, 0));
					double charBoundsRightPointAbsolute = line.GetDistanceFromCharacterHit(new CharacterHit(index, 1));
					double charBoundsMaxPointAbsolute = Math.Max(charBoundsLeftPointAbsolute, charBoundsRightPointAbsolute);

					if (locationPoint.X > charBoundsMaxPointAbsolute)
					{
						if ((hasHardLineBreak) && (locationPoint.X < charBoundsMaxPointAbsolute + view.SyntaxEditor.SpaceWidth))
							return index + 1;

						return -1;
					}

					return index;
			}

			return index;
		}

		/// <summary>
		/// Returns the nearest snapshot offset to the specified distance.
		/// </summary>
		/// <param name="view">The view to use as context for the operation.</param>
		/// <param name="distance">The horizontal distance to use for retrieving the nearest offset.</param>
		/// <param name="algorithm">A <see cref="LocationToPositionAlgorithm" /> indicating the specific algorithm to use when analyzing the proper snap position.</param>
		/// <returns>The snapshot offset of the character at the specified location. If no index is found, -1.</returns>
		public int GetNearestOffset(IEditorView view, double distance, LocationToPositionAlgorithm algorithm)
		{
			int characterIndex = GetOffsetAtLocation(view, distance, algorithm);
			if (characterIndex != -1)
				return ToSourceOffset(Math.Min(characterIndex, textSourceCharacterRange.Max - 1));

			return characterIndex;
		}

		internal TextPosition GetPositionAtLocation(IEditorView view, double distance, LocationToPositionAlgorithm algorithm, bool isVertical)
		{
			if ((isVertical) || (view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled))
			{
				Rect box = GetLayoutRect();

				// Calculate an adjustment for width based on mouse position after the
				//  last character in the line
				if (distance >= box.Right)
				{
					double charWidth = view.SyntaxEditor.SpaceWidth;
					int charactersAfterLast = (int)((distance - box.Right + ((algorithm == LocationToPositionAlgorithm.Absolute) ? charWidth / 2 : 0)) / charWidth);
					TextPosition textPosition = view.OffsetToPosition(textRange.EndOffset - (hasHardLineBreak ? 1 : 0));
					return new TextPosition(textPosition.Line, textPosition.Character + charactersAfterLast);
				}
			}

			int offset = GetNearestOffset(view, distance, algorithm);
			if (offset != -1)
			{
				return view.OffsetToPosition(offset);
			}
			else
				return TextPosition.Empty;
		}

		/// <summary>
		/// Given an offset in the document, returns the character index from the source text.
		/// </summary>
		/// <param name="offset">The document offset to use to resolve the character index.</param>
		/// <returns>The character index from the source text.</returns>
		public int ToVisualOffset(int offset)
		{
			int charIndex = textSourceCharacterRange.Min + offset - textRange.StartOffset;

			if (intraTextSpacerList != null)
			{
				foreach (TextRunSpan intraTextSpacer in intraTextSpacerList)
				{
					if (intraTextSpacer.Offset() + (intraTextSpacer.Length() > 0 ? 1 : 0) <= charIndex)
						charIndex -= intraTextSpacer.GetLastPosition();
					else
						break;
				}
			}

			return charIndex;
		}

		/// <summary>
		/// Prepares this layout object for rendering.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="lineRect">The layout line's rectangle.</param>
		public void RenderVisuals(ITextView view, Rect lineRect)
		{
			TextViewLineVisual visualBackground = VisualBackground;
			if (visualBackground != null)
				visualBackground.Render(view, lineRect);

			TextViewLineVisual visualForeground = VisualForeground;
			if (visualForeground != null)
				visualForeground.Render(view, lineRect);
		}

		/// <summary>
		/// Gets the line layout's size.
		/// </summary>
		/// <value>The line layout's size.</value>
		public Size Size
		{
			get { return new Size(size.Width, Math.Ceiling(transform.TopMargin + size.Height + transform.BottomMargin)); }
		}

		/// <summary>
		/// The line layout's source snapshot start offset.
		/// </summary>
		/// <value>The line layout's source snapshot start offset.</value>
		public int StartOffset
		{
			get { return textRange.StartOffset; }
		}

		/// <summary>
		/// Gets the <see cref="TextRange" /> that this line layout encompasses.
		/// </summary>
		/// <value>The <see cref="TextRange" />.</value>
		public TextRange TextRange
		{
			get { return textRange; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Given a character index from the source text, returns an offset in the document.
		/// </summary>
		/// <param name="charIndex">The character index from the source text.</param>
		/// <returns>The document offset.</returns>
		public int ToSourceOffset(int charIndex)
		{
			int offset = textRange.StartOffset + (charIndex - textSourceCharacterRange.Min);

			if (intraTextSpacerList != null)
			{
				foreach (TextRunSpan intraTextSpacer in intraTextSpacerList)
				{
					if (intraTextSpacer.Offset() + (intraTextSpacer.Length() > 0 ? 1 : 0) <= charIndex)
						offset += intraTextSpacer.GetLastPosition();
					else
						break;
				}
			}

			return Math.Max(textRange.StartOffset, offset);
		}

		/// <summary>
		/// Gets the range of text source characters that this line layout encompasses.
		/// </summary>
		/// <value>The text source character range.</value>
		public Range TextSourceCharacterRange
		{
			get { return textSourceCharacterRange; }
		}

		/// <summary>
		/// Returns the string representation of the line layout.
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.LineLayout_ToString, this.TextRange);
		}

		/// <summary>
		/// Gets or sets the layout's <see cref="TextViewLineTransform" />.
		/// </summary>
		/// <value>A <see cref="TextViewLineTransform" />.</value>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public TextViewLineTransform Transform
		{
			get { return transform; }
			set { transform = value; }
		}

		/// <summary>
		/// Gets the page's background visual.  Use carefully; changes made to the visual could break other classes.
		/// </summary>
		/// <value>A <see cref="TextViewLineVisual" />.</value>
		public TextViewLineVisual VisualBackground
		{
			get
			{
				if ((visualBackground == null) && (correlatedMarkerList.Count > 0))
					visualBackground = new BackgroundVisual(this);

				return visualBackground;
			}
		}

		/// <summary>
		/// Gets the page's foreground visual.  Use carefully; changes made to the visual could break other classes.
		/// </summary>
		/// <value>A <see cref="TextViewLineVisual" />.</value>
		public TextViewLineVisual VisualForeground
		{
			get
			{
				if (visualForeground == null)
					visualForeground = new ForegroundVisual(this);
				return visualForeground;
			}
		}

		/// <summary>
		/// Gets the word wrap index.
		/// </summary>
		/// <value>An <see cref="Int32" /> indicating the word wrap index.</value>
		public int WordWrapIndex
		{
			get { return wordWrapIndex; }
		}

		/// <summary>
		/// Represents a visual that is drawn for a <see cref="TextViewLineLayout" />.
		/// </summary>
		internal abstract class TextViewLineVisual : DrawingVisual, IDisposable
		{
			internal TextViewLineLayout owner;

			/// <summary>
			/// Renders a cached view of the visual.
			/// </summary>
			/// <param name="view">The view.</param>
			/// <param name="lineRect">The layout line's rectangle.</param>
			public abstract void Render(ITextView view, Rect lineRect);

			/// <summary>
			/// Initializes a new instance of the <see cref="TextViewLineVisual" /> class.
			/// </summary>
			/// <param name="owner">The associated <see cref="TextViewLineLayout" />.</param>
			protected TextViewLineVisual(TextViewLineLayout owner)
			{
				this.owner = owner;

				// Set a default transform
				this.Transform = new TranslateTransform(0, 0);
				this.Transform.Freeze();
			}

			/// <summary>
			/// Releases all resources used by this <see cref="TextViewLineVisual" />.
			/// </summary>
			public void Dispose()
			{
				owner = null;
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Gets or sets the Y-coordinate of the visual.
			/// </summary>
			/// <value>The Y-coordinate of the visual.</value>
			public double Y
			{
				get { return ((TranslateTransform)this.Transform).Y; }
				set
				{
					this.Transform = new TranslateTransform(0, value);
					this.Transform.Freeze();
				}
			}
		}  // TextViewLineVisual

		/// <summary>
		/// Represents the background visual for a <see cref="TextViewLineLayout" />.
		/// </summary>
		internal class BackgroundVisual : TextViewLineVisual
		{
			private bool isPrepared;

			/// <summary>
			/// Initializes a new instance of the <see cref="BackgroundVisual" /> class.
			/// </summary>
			/// <param name="owner">The associated <see cref="TextViewLineLayout" />.</param>
			internal BackgroundVisual(TextViewLineLayout owner)
				: base(owner)
			{}

			/// <summary>
			/// Renders a cached view of the visual.
			/// </summary>
			/// <param name="view">The view.</param>
			/// <param name="lineRect">The layout line's rectangle.</param>
			public override void Render(ITextView view, Rect lineRect)
			{
				if ((owner == null) || (owner.line == null) || (isPrepared))
					return;

				if (owner.line.WidthIncludingTrailingWhitespace < lineRect.Left)
					return;

				RunCollection runs = owner.correlatedMarkerList;
				if (runs != null)
				{
					int runIndex = runs.a(owner.StartOffset);
					if (runIndex < 0)
						runIndex = ~runIndex;

					if ((runIndex < runs.Count) && (runs[runIndex].TextRange.StartOffset < owner.EndOffset))
					{
						var box = new Rect(new Point(0, 0), owner.Size);
						DrawingContext drawingContext = this.RenderOpen();

						while (runIndex < runs.Count)
						{
							TextRange textRange = runs[runIndex].TextRange;
							if (textRange.StartOffset >= owner.EndOffset)
								break;

							int charIndexMin = owner.ToVisualOffset(Math.Max(owner.StartOffset, textRange.StartOffset));
							int charIndexMax = owner.ToVisualOffset(Math.Min(owner.EndOffset, textRange.EndOffset));

							bool lastLayoutTextLine =
								((owner.HasHardLineBreak) && (charIndexMax == owner.TextSourceCharacterRange.Max));

							IList<TextBounds> textBoundsList = owner.GetTextBounds(box, new Range(charIndexMin, charIndexMax), lastLayoutTextLine);
							if (textBoundsList != null)
							{
								foreach (TextBounds textBounds in textBoundsList)
									drawingContext.DrawRectangle(runs[runIndex].ab().Background, null, textBounds.Rect);
							}

							runIndex++;
						}

						drawingContext.Close();
					}
				}

				this.isPrepared = true;
			}
		}  // BackgroundVisual

		/// <summary>
		/// Represents the foreground visual for a <see cref="TextViewLineLayout" />.
		/// </summary>
		internal class ForegroundVisual : TextViewLineVisual
		{
			private bool isPrepared;

			/// <summary>
			/// Initializes a new instance of the <see cref="ForegroundVisual" /> class.
			/// </summary>
			/// <param name="owner">The associated <see cref="TextViewLineLayout" />.</param>
			internal ForegroundVisual(TextViewLineLayout owner)
				: base(owner)
			{}

			private static void DrawWhitespace(DrawingContext drawingContext, ITextView view, Rect formatRectangle, TextLine line, int characterIndex, double offset)
			{
				int lineCharacterCount = 0;
				IList<TextSpan<TextRun>> textRunSpanList = line.GetTextRunSpans();
				if (textRunSpanList == null)
					return;

				Brush brush = view.SyntaxEditor.VisibleWhitespaceForeground;
				if (brush == null)
					return;

				PlainTextCharacters lastCharacters = null;
				int consumedCount = 0;
				foreach (TextSpan<TextRun> textRunSpan in textRunSpanList)
				{
					var characters = textRunSpan.Value as PlainTextCharacters;
					if (characters != null)
					{
						if (!object.ReferenceEquals(characters, lastCharacters))
						{
							lastCharacters = characters;
							consumedCount = 0;
						}

						string text = characters.Text();
						int length = text.Length;
						for (int i = consumedCount; i < length; i++)
						{
							if (lineCharacterCount + i >= line.Length)
								break;

							consumedCount++;
							char c = text[i];
							if (c == '\t')
							{
								// Draw tab offset markers
								double x = Math.Round(offset + line.GetDistanceFromCharacterHit(new CharacterHit(characterIndex + i, 0)));
								double endX = Math.Round(offset + line.GetDistanceFromCharacterHit(new CharacterHit(characterIndex + i, 1)));
								double y = Math.Round(formatRectangle.Top + (formatRectangle.Height - 2) / 2) + 0.5;
								Pen pen = new Pen(brush, 1);
								drawingContext.DrawLine(pen, new Point(x + 1, y), new Point(endX - 1, y));
								pen = new Pen(brush, .75);
								drawingContext.DrawLine(pen, new Point(endX - 1, y + .5), new Point(endX - 4.5, y - 3.5));
								drawingContext.DrawLine(pen, new Point(endX - 1, y - .5), new Point(endX - 4.5, y + 3.5));
							}
							else if ((c == ' ') || (c == '\u00a0'))
							{
								// Draw space offset markers
								double x = Math.Round(offset + line.GetDistanceFromCharacterHit(new CharacterHit(characterIndex + i, 0)));
								double endX = Math.Round(offset + line.GetDistanceFromCharacterHit(new CharacterHit(characterIndex + i, 1)));

								drawingContext.DrawRectangle(brush, null, new Rect((x) + Math.Round((Math.Max(0d, endX - x) - 2) / 2), Math.Round(formatRectangle.Top + (formatRectangle.Height - 2) / 2), 2, 2));
							}
						}
					}

					characterIndex += textRunSpan.Length;
					lineCharacterCount += textRunSpan.Length;
				}
			}

			/// <summary>
			/// Renders a cached view of the visual.
			/// </summary>
			/// <param name="view">The view.</param>
			/// <param name="lineRect">The layout line's rectangle.</param>
			public override void Render(ITextView view, Rect lineRect)
			{
				if ((owner == null) || (owner.line == null) || (isPrepared))
					return;

				// Make sure the layout has not been measured beyond the display point.  This means
				//  it has been cached and since Draw() does not account for later cached layouts, we
				//  do not want to draw it.
				if (owner.line.WidthIncludingTrailingWhitespace < lineRect.Left)
					return;

				DrawingContext drawingContext = this.RenderOpen();
				double offset = this.owner.Baseline - this.owner.line.Baseline;
				this.owner.line.Draw(drawingContext, new Point(0, offset), InvertAxes.None);

				if (view.ViewLineFormattingOptions.IsWhitespaceVisible)
					DrawWhitespace(drawingContext, view, new Rect(new Point(0, 0), owner.Size), owner.line, owner.TextSourceCharacterRange.Min, 0);

				drawingContext.Close();

				this.isPrepared = true;
			}
		}  // ForegroundVisual
	}
}
