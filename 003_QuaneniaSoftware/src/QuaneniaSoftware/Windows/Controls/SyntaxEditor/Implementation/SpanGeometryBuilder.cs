namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	using QuaneniaSoftware.Text;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Media;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// Provides methods and properties for constructing highlight geometries.
	/// </summary>
	internal static class SpanGeometryBuilder {

		/// <summary>
		/// Builds a geometry covering the horizontal extent between the first and last positions of a range on each view line it spans.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/>.</param>
		/// <param name="spanRange">The <see cref="TextPositionRange"/> to be highlighted.</param>
		/// <returns>A <see cref="Geometry"/> instance, or a null reference if no geometry was created.</returns>
		internal static Geometry CreateSpanGeometry(IEditorView view, TextPositionRange spanRange) {
			// Normalize the range
			spanRange.Normalize();
			if (spanRange.IsZeroLength)
				return null;

			// Reset line/offset caches
			IList<IEditorViewLine> viewLines = new List<IEditorViewLine>(view.VisibleViewLines);  // Store a cache of visible view lines
			if (viewLines.Count == 0)
				return null;

			// Include the view line before the first visible view line
			IEditorViewLine viewLine = viewLines[0].PreviousLine;
			if (viewLine != null)
				viewLines.Insert(0, viewLine);

			// Include the view line after the last visible view line
			viewLine = viewLines[viewLines.Count - 1].NextLine;
			if (viewLine != null)
				viewLines.Add(viewLine);

			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.FillRule = FillRule.Nonzero;

			// Cache each bounds
			IList<IList<TextBounds>> allLinesOfTextBounds = new List<IList<TextBounds>>();

			// Get the X locations of the first and last positions
			TextPosition firstPosition = spanRange.FirstPosition;
			TextPosition lastPosition = spanRange.LastPosition;
			IEditorViewLine firstViewLine = view.GetViewLine(firstPosition);
			IEditorViewLine lastViewLine = view.GetViewLine(lastPosition);
			TextBounds firstCharacterBounds = firstViewLine.GetCharacterBounds(firstPosition);
			TextBounds lastCharacterBounds = lastViewLine.GetCharacterBounds(lastPosition);
			int firstX = (int)Math.Round(firstCharacterBounds.IsLeftToRight ? firstCharacterBounds.Left : firstCharacterBounds.Right);
			int lastX = (int)Math.Round(lastCharacterBounds.IsLeftToRight ? lastCharacterBounds.Left : lastCharacterBounds.Right);
			Range allLinesOfXLocations = new Range(firstX, lastX);  // This is the outer X range for a series of rectangle geometries
			allLinesOfXLocations.Normalize();
			if (allLinesOfXLocations.Length == 0)
				allLinesOfXLocations = new Range(0, 3578000);

			// Build the complex geometry by unioning simple rectangles
			{
				foreach (IEditorViewLine currentViewLine in viewLines) {
					bool isIncluded = spanRange.IntersectsWith(new TextPositionRange(currentViewLine.StartPosition, currentViewLine.EndPosition));
					if ((!isIncluded) && (currentViewLine.HasHardLineBreak)) {
						// Include a line that ends before a range start located on the same line
						TextPosition endPosition = currentViewLine.EndPosition;
						isIncluded = (endPosition.Line == spanRange.StartPosition.Line) && (endPosition.Character < spanRange.StartPosition.Character);
					}
					if (!isIncluded)
						continue;

					// Build geometry
					TextPositionRange resultRange = new TextPositionRange(currentViewLine.LocationToPosition(allLinesOfXLocations.Min, LocationToPositionAlgorithm.BestFit, true), currentViewLine.LocationToPosition(allLinesOfXLocations.Max, LocationToPositionAlgorithm.BestFit, true));
					IList<TextBounds> lineOfTextBounds = currentViewLine.GetTextBounds(resultRange);
					if (lineOfTextBounds.Count <= 0)
						continue;

					allLinesOfTextBounds.Add(lineOfTextBounds);

					foreach (TextBounds textBounds in lineOfTextBounds) {
						if (!textBounds.IsYValid)
							continue;
						Rect rect = new Rect(Math.Round(textBounds.Left) + 0.5, Math.Round(textBounds.Top) + 0.5, Math.Max(0d, Math.Round(textBounds.Right) - Math.Round(textBounds.Left) - 1), Math.Max(0d, Math.Round(textBounds.Height - 1)));
						RectangleGeometry rectangleGeometry = new RectangleGeometry();
						rectangleGeometry.Rect = rect;
						rectangleGeometry.Freeze();
						pathGeometry.AddGeometry(rectangleGeometry);
					}
				}
			}

			// Join rectangles if possible
			CombineRectilinear(pathGeometry, allLinesOfTextBounds);

			// Freeze the path geometry
			pathGeometry.Freeze();

			// Return outlined path geometry
			return pathGeometry.GetOutlinedPathGeometry();
		}

		/// <summary>
		/// Builds the geometry for the specified text range.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/>.</param>
		/// <param name="textRangeProvider">An <see cref="ITextRangeProvider"/> to be highlighted.</param>
		/// <param name="isLineHighlight">A value indicating whether this is a line highlight geometry build.</param>
		/// <returns>A <see cref="Geometry"/> instance, or a null reference if no geometry was created.</returns>
		internal static Geometry CreateTextRangeGeometry(IEditorView view, ITextRangeProvider textRangeProvider, bool isLineHighlight) {
			if (textRangeProvider == null)
				throw new ArgumentNullException(nameof(textRangeProvider));

			// Get the text range
			TextRange textRange = textRangeProvider.TextRange;
			if (textRange.IsZeroLength)
				return null;

			// Reset line/offset caches
			IList<IEditorViewLine> viewLines = new List<IEditorViewLine>(view.VisibleViewLines);  // Store a cache of visible view lines
			if (viewLines.Count == 0)
				return null;

			// Include the view line before the first visible view line
			IEditorViewLine viewLine = viewLines[0].PreviousLine;
			if (viewLine != null)
				viewLines.Insert(0, viewLine);

			// Include the view line after the last visible view line
			viewLine = viewLines[viewLines.Count - 1].NextLine;
			if (viewLine != null)
				viewLines.Add(viewLine);

			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.FillRule = FillRule.Nonzero;

			// Cache each line bounds
			IList<IList<TextBounds>> allLinesOfTextBounds = new List<IList<TextBounds>>();
			{
				foreach (IEditorViewLine currentViewLine in viewLines) {
					if (!textRange.IntersectsWith(currentViewLine.TextRange))
						continue;
					IList<TextBounds> textBoundsList = currentViewLine.GetTextBounds(textRange);
					if (textBoundsList.Count <= 0)
						continue;

					if (isLineHighlight) {
						// Adjust first character to ignore left indent on wrapped rows
						TextBounds firstCharacterBounds = textBoundsList[0];
						if (firstCharacterBounds.Left == 0) {
							if (textRange.StartOffset < currentViewLine.StartOffset) {
								firstCharacterBounds = new TextBounds(-1, firstCharacterBounds.Top, firstCharacterBounds.Width + 1, firstCharacterBounds.Height, firstCharacterBounds.FlowDirection);
								textBoundsList[0] = firstCharacterBounds;
							}
						}

						// Extend to the far right when the range continues past the end of the line
						bool isRangeEndOnLine = textRange.EndOffset <= currentViewLine.EndOffset;
						if (!isRangeEndOnLine) {
							if (textBoundsList.Count != 1) {
								TextBounds characterBounds = currentViewLine.GetCharacterBounds(currentViewLine.EndOffset);
								textBoundsList.Add(new TextBounds(characterBounds.Left, characterBounds.Top, 1000000 - characterBounds.Left, characterBounds.Height, characterBounds.FlowDirection));
							} else {
								TextBounds characterBounds = textBoundsList[0];
								textBoundsList[0] = new TextBounds(characterBounds.Left, characterBounds.Top, 1000000 - characterBounds.Left, characterBounds.Height, characterBounds.FlowDirection);
							}
						}
					}

					allLinesOfTextBounds.Add(textBoundsList);

					// Build the complex geometry by unioning simple rectangles
					foreach (TextBounds textBounds in textBoundsList) {
						if (!textBounds.IsYValid)
							continue;
						Rect rect = new Rect(Math.Round(textBounds.Left) + 0.5, Math.Round(textBounds.Top) + 0.5, Math.Max(0d, Math.Round(textBounds.Right) - Math.Round(textBounds.Left) - 1), Math.Max(0d, Math.Round(textBounds.Height - 1)));
						RectangleGeometry rectangleGeometry = new RectangleGeometry();
						rectangleGeometry.Rect = rect;
						rectangleGeometry.Freeze();
						pathGeometry.AddGeometry(rectangleGeometry);
					}
				}
			}

			// Join rectangles if possible
			CombineRectilinear(pathGeometry, allLinesOfTextBounds);

			// Freeze the path geometry
			pathGeometry.Freeze();

			// Return outlined path geometry
			return pathGeometry.GetOutlinedPathGeometry();
		}

		/// <summary>
		/// Builds a full-width band geometry covering the view lines that the specified range spans.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/>.</param>
		/// <param name="textRangeProvider">An <see cref="ITextRangeProvider"/> to be highlighted.</param>
		/// <returns>A <see cref="Geometry"/> instance, or a null reference if no geometry was created.</returns>
		internal static Geometry CreateLineBandGeometry(IEditorView view, ITextRangeProvider textRangeProvider) {
			if (textRangeProvider == null)
				throw new ArgumentNullException(nameof(textRangeProvider));

			// Get the text range
			TextRange textRange = textRangeProvider.TextRange;
			textRange = textRange.NormalizedTextRange;
			if (textRange.IsZeroLength)
				return null;

			// Reset line/offset caches
			IList<IEditorViewLine> viewLines = new List<IEditorViewLine>(view.VisibleViewLines);  // Store a cache of visible view lines
			if (viewLines.Count == 0)
				return null;

			// Build geometry spanning the full width of the lines
			{
				double minTop = double.PositiveInfinity;
				double maxBottom = double.NegativeInfinity;

				// Iterate through all the view lines in the range
				{
					foreach (IEditorViewLine currentViewLine in viewLines) {
						// Do this to quickly prevent unnecessary rectangle creation
						if (currentViewLine.EndOffset >= textRange.StartOffset) {
							int leftmost = currentViewLine.StartOffset;
							if (textRange.IsZeroLength)
								leftmost--;
							if (leftmost < textRange.EndOffset) {
								Rect rectangle = currentViewLine.Bounds;
								minTop = Math.Min(minTop, rectangle.Top);
								maxBottom = Math.Max(maxBottom, rectangle.Bottom);
							}
						}
					}
				}

				// Build the geometry
				if ((!double.IsInfinity(minTop)) && (!double.IsInfinity(maxBottom))) {
					RectangleGeometry rectangleGeometry = new RectangleGeometry();
					rectangleGeometry.Rect = new Rect(-1, minTop + 0.5, 1000000, maxBottom - minTop - 1);
					rectangleGeometry.Freeze();
					return rectangleGeometry.GetOutlinedPathGeometry();
				}

				// No intersection
				return null;
			}
		}

		/// <summary>
		/// Combines rectilinear rectangles.
		/// </summary>
		/// <param name="pathGeometry">A <see cref="PathGeometry"/> that the combined rectangles are added to.</param>
		/// <param name="allLinesOfTextBounds">A cache of all the <see cref="TextBounds"/> for a single accumulated highlight geometry.</param>
		private static void CombineRectilinear(PathGeometry pathGeometry, IList<IList<TextBounds>> allLinesOfTextBounds) {
			// Position the outer lines whose bounds have no valid vertical location
			CombineBounds(allLinesOfTextBounds);
			CombineNonBounds(allLinesOfTextBounds);

			if (allLinesOfTextBounds.Count > 1) {
				for (int index = 1; index < allLinesOfTextBounds.Count; index++) {
					// Get the current and previous line
					IList<TextBounds> currentLineOfTextBounds = allLinesOfTextBounds[index];
					IList<TextBounds> previousLineOfTextBounds = allLinesOfTextBounds[index - 1];
					if (previousLineOfTextBounds == null)
						continue;

					// Only join lines that touch vertically
					if (previousLineOfTextBounds[0].Bottom != currentLineOfTextBounds[0].Top)
						continue;

					// Find intersection between rectangles on the current and previous line
					int currentLineIndex = 0;
					int previousLineIndex = 0;
					while ((previousLineIndex < previousLineOfTextBounds.Count) && (currentLineIndex < currentLineOfTextBounds.Count)) {
						TextBounds currentTextBounds = currentLineOfTextBounds[currentLineIndex];
						TextBounds previousLineTextBounds = previousLineOfTextBounds[previousLineIndex];

						// Build geometry
						if (previousLineTextBounds.Rect.IntersectsWith(currentTextBounds.Rect)) {
							Rect unionRect = BindingFactory.Union(previousLineTextBounds.Rect, currentTextBounds.Rect);
							unionRect.Width = Math.Max(0, Math.Round(unionRect.Right) - Math.Round(unionRect.Left) - 1);
							unionRect.Height += 2;
							unionRect.X = Math.Round(unionRect.X) + 0.5;
							unionRect.Y -= 1;
							RectangleGeometry rectangleGeometry = new RectangleGeometry();
							rectangleGeometry.Rect = unionRect;
							rectangleGeometry.Freeze();
							pathGeometry.AddGeometry(rectangleGeometry);
						}

						// Move to the next span in the line whose current span ends first
						if (currentTextBounds.Right == previousLineTextBounds.Right) {
							previousLineIndex++;
							currentLineIndex++;
						}
						else if (currentTextBounds.Right > previousLineTextBounds.Right)
							previousLineIndex++;
						else
							currentLineIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Places the first line above the line after it when its bounds have no valid vertical location, or drops it when no location can be found.
		/// </summary>
		/// <param name="allLinesOfTextBounds">A cache of all the <see cref="TextBounds"/> for a single accumulated highlight geometry.</param>
		private static void CombineBounds(IList<IList<TextBounds>> allLinesOfTextBounds) {
			if (allLinesOfTextBounds.Count > 0) {
				IList<TextBounds> listOfTextBounds = allLinesOfTextBounds[0];
				if ((listOfTextBounds.Count > 0) && (!listOfTextBounds[0].IsYValid)) {
					allLinesOfTextBounds.RemoveAt(0);

					// Get the top from the next line
					double top = double.NaN;
					if ((allLinesOfTextBounds.Count > 0) && (allLinesOfTextBounds[0].Count > 0)) {
						TextBounds textBounds = allLinesOfTextBounds[0][0];
						if (textBounds.IsYValid)
							top = textBounds.Y - listOfTextBounds[0].Height;
					}
					if (double.IsNaN(top))
						return;

					for (int offset = listOfTextBounds.Count - 1; offset >= 0; offset--) {
						TextBounds removeBounds = listOfTextBounds[offset];
						Rect rect = removeBounds.Rect;
						rect.Y = top;
						listOfTextBounds[offset] = new TextBounds(rect, removeBounds.FlowDirection);
					}

					allLinesOfTextBounds.Insert(0, listOfTextBounds);
				}
			}
		}

		/// <summary>
		/// Places the last line below the line before it when its bounds have no valid vertical location, or drops it when no location can be found.
		/// </summary>
		/// <param name="allLinesOfTextBounds">A cache of all the <see cref="TextBounds"/> for a single accumulated highlight geometry.</param>
		private static void CombineNonBounds(IList<IList<TextBounds>> allLinesOfTextBounds) {
			if (allLinesOfTextBounds.Count > 0) {
				IList<TextBounds> lastListOfTextBounds = allLinesOfTextBounds[allLinesOfTextBounds.Count - 1];
				if ((lastListOfTextBounds.Count > 0) && (!lastListOfTextBounds[0].IsYValid)) {
					allLinesOfTextBounds.RemoveAt(allLinesOfTextBounds.Count - 1);

					// Get the bottom from the previous line
					double highestBottom = double.NaN;
					if ((allLinesOfTextBounds.Count > 0) && (allLinesOfTextBounds[allLinesOfTextBounds.Count - 1].Count > 0)) {
						TextBounds lowTextBounds = allLinesOfTextBounds[allLinesOfTextBounds.Count - 1][0];
						if (lowTextBounds.IsYValid)
							highestBottom = lowTextBounds.Bottom;
					}
					if (double.IsNaN(highestBottom))
						return;

					for (int offset = lastListOfTextBounds.Count - 1; offset >= 0; offset--) {
						TextBounds removedBounds = lastListOfTextBounds[offset];
						Rect rect = removedBounds.Rect;
						rect.Y = highestBottom;
						lastListOfTextBounds[offset] = new TextBounds(rect, removedBounds.FlowDirection);
					}

					allLinesOfTextBounds.Add(lastListOfTextBounds);
				}
			}
		}
	}
}
