namespace QuaneniaSoftware.Windows.Controls.Views.Primitives {
	using System;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Represents cached page flip data.
	/// </summary>
	internal class BookPageFlipData {

		/// <summary>
		/// Initializes a new instance of the <see cref="BookPageFlipData"/> class.
		/// </summary>
		private BookPageFlipData() {
		}
	
		/// <summary>
		/// Creates new page flip data for the specified <see cref="Book"/> and active <see cref="Corner"/>.
		/// </summary>
		/// <param name="sourceBook">The source <see cref="Book"/>.</param>
		/// <param name="activeCorner">The active <see cref="Corner"/>.</param>
		/// <returns>A new <see cref="BookPageFlipData"/> instance.</returns>
		public static BookPageFlipData Create(Book sourceBook, Corner activeCorner) {
			if (sourceBook == null) throw new ArgumentNullException("sourceBook");

			var flipData = new BookPageFlipData() {
				ActiveCorner = activeCorner,
				IsHorizontal = (sourceBook.Orientation == Orientation.Horizontal)
			};
			int[] secondaryItemIndexes = null;
			int[] tertiaryItemIndexes = null;
			int? pendingViewIndex = sourceBook.PendingViewIndex;

			if (pendingViewIndex.HasValue) {
				tertiaryItemIndexes = sourceBook.ViewIndexToItemIndexes(pendingViewIndex.Value);
				secondaryItemIndexes = new int[] { tertiaryItemIndexes[1], tertiaryItemIndexes[0] };
			}
			else {
				secondaryItemIndexes = new int[] { sourceBook.SelectedBackIndex - 1, sourceBook.SelectedFrontIndex + 1 };
				tertiaryItemIndexes = new int[] { sourceBook.SelectedBackIndex - 2, sourceBook.SelectedFrontIndex + 2 };
			}

			// Horizontal
			if (flipData.IsHorizontal) {
				flipData.PageWidth = sourceBook.ActualWidth / 2;
				flipData.PageHeight = sourceBook.ActualHeight;
				flipData.PageRadius = flipData.PageWidth;
				flipData.SpineRadius = Math.Sqrt(Math.Pow(flipData.PageRadius, 2) + Math.Pow(flipData.PageHeight, 2));
				flipData.SpineRadiusEffective = flipData.SpineRadius - 8;
				flipData.MaskSize = new Size(flipData.PageWidth, flipData.PageHeight * 1.6);

				switch (flipData.ActiveCorner) {
					case Corner.TopLeft:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedBackIndex);
						flipData.ObversePageOrigin = new Point(0, 0);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[0]);
						flipData.ReversePageOrigin = new Point(flipData.PageWidth, 0);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[0]);
						flipData.NearestEdgePoint = new Point(0, 0);
						flipData.OppositeEdgePoint = new Point(sourceBook.ActualWidth, 0);
						flipData.NearestSpinePoint = new Point(flipData.PageWidth, 0);
						flipData.FarthestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.MaskOrigin = new Point(flipData.MaskSize.Width, flipData.MaskSize.Height * -0.15);
						flipData.RotationAdjustmentPage = 180;
						break;
					case Corner.TopRight:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedFrontIndex);
						flipData.ObversePageOrigin = new Point(flipData.PageWidth, 0);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[1]);
						flipData.ReversePageOrigin = new Point(0, 0);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[1]);
						flipData.NearestEdgePoint = new Point(sourceBook.ActualWidth, 0);
						flipData.OppositeEdgePoint = new Point(0, 0);
						flipData.NearestSpinePoint = new Point(flipData.PageWidth, 0);
						flipData.FarthestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.MaskOrigin = new Point(-flipData.MaskSize.Width, flipData.MaskSize.Height * -0.15);
						break;
					case Corner.BottomLeft:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedBackIndex);
						flipData.ObversePageOrigin = new Point(0, flipData.PageHeight);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[0]);
						flipData.ReversePageOrigin = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[0]);
						flipData.NearestEdgePoint = new Point(0, sourceBook.ActualHeight);
						flipData.OppositeEdgePoint = new Point(sourceBook.ActualWidth, sourceBook.ActualHeight);
						flipData.NearestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.FarthestSpinePoint = new Point(flipData.PageWidth, 0);
						flipData.MaskOrigin = new Point(flipData.MaskSize.Width, flipData.MaskSize.Height * -0.15);
						flipData.RotationAdjustmentPage = 180;
						break;
					case Corner.BottomRight:
					default:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedFrontIndex);
						flipData.ObversePageOrigin = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[1]);
						flipData.ReversePageOrigin = new Point(0, flipData.PageHeight);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[1]);
						flipData.NearestEdgePoint = new Point(sourceBook.ActualWidth, sourceBook.ActualHeight);
						flipData.OppositeEdgePoint = new Point(0, sourceBook.ActualHeight);
						flipData.NearestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.FarthestSpinePoint = new Point(flipData.PageWidth, 0);
						flipData.MaskOrigin = new Point(-flipData.MaskSize.Width, flipData.MaskSize.Height * -0.15);
						break;
				}
			}
			// Vertical
			else {
				flipData.PageWidth = sourceBook.ActualWidth;
				flipData.PageHeight = sourceBook.ActualHeight / 2;
				flipData.PageRadius = flipData.PageHeight;
				flipData.SpineRadius = Math.Sqrt(Math.Pow(flipData.PageWidth, 2) + Math.Pow(flipData.PageRadius, 2));
				flipData.SpineRadiusEffective = flipData.SpineRadius - 8;
				flipData.MaskSize = new Size(flipData.PageWidth * 1.6, flipData.PageHeight);
				flipData.RotationAdjustmentMask = 90;

				switch (flipData.ActiveCorner) {
					case Corner.TopLeft:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedBackIndex);
						flipData.ObversePageOrigin = new Point(0, 0);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[0]);
						flipData.ReversePageOrigin = new Point(0, flipData.PageHeight);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[0]);
						flipData.NearestEdgePoint = new Point(0, 0);
						flipData.OppositeEdgePoint = new Point(0, sourceBook.ActualHeight);
						flipData.NearestSpinePoint = new Point(0, flipData.PageHeight);
						flipData.FarthestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.MaskOrigin = new Point(flipData.MaskSize.Width * -0.15, flipData.MaskSize.Height);
						flipData.RotationAdjustmentPage = 90;
						break;
					case Corner.TopRight:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedBackIndex);
						flipData.ObversePageOrigin = new Point(flipData.PageWidth, 0);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[0]);
						flipData.ReversePageOrigin = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[0]);
						flipData.NearestEdgePoint = new Point(sourceBook.ActualWidth, 0);
						flipData.OppositeEdgePoint = new Point(sourceBook.ActualWidth, sourceBook.ActualHeight);
						flipData.NearestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.FarthestSpinePoint = new Point(0, flipData.PageHeight);
						flipData.MaskOrigin = new Point(flipData.MaskSize.Width * -0.15, flipData.MaskSize.Height);
						flipData.RotationAdjustmentPage = 90;
						break;
					case Corner.BottomLeft:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedFrontIndex);
						flipData.ObversePageOrigin = new Point(0, flipData.PageHeight);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[1]);
						flipData.ReversePageOrigin = new Point(0, 0);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[1]);
						flipData.NearestEdgePoint = new Point(0, sourceBook.ActualHeight);
						flipData.OppositeEdgePoint = new Point(0, 0);
						flipData.NearestSpinePoint = new Point(0, flipData.PageHeight);
						flipData.FarthestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.MaskOrigin = new Point(flipData.MaskSize.Width * -0.15, -flipData.MaskSize.Height);
						flipData.RotationAdjustmentPage = -90;
						break;
					case Corner.BottomRight:
					default:
						flipData.ObversePage = sourceBook.GetPage(sourceBook.SelectedFrontIndex);
						flipData.ObversePageOrigin = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.ReversePage = sourceBook.GetPage(secondaryItemIndexes[1]);
						flipData.ReversePageOrigin = new Point(flipData.PageWidth, 0);
						flipData.RevealedPage = sourceBook.GetPage(tertiaryItemIndexes[1]);
						flipData.NearestEdgePoint = new Point(sourceBook.ActualWidth, sourceBook.ActualHeight);
						flipData.OppositeEdgePoint = new Point(sourceBook.ActualWidth, 0);
						flipData.NearestSpinePoint = new Point(flipData.PageWidth, flipData.PageHeight);
						flipData.FarthestSpinePoint = new Point(0, flipData.PageHeight);
						flipData.MaskOrigin = new Point(flipData.MaskSize.Width * -0.15, -flipData.MaskSize.Height);
						flipData.RotationAdjustmentPage = -90;
						break;
				}
			}
			return flipData;
		}

		/// <summary>
		/// Gets the active <see cref="Corner"/>.
		/// </summary>
		/// <value>The active <see cref="Corner"/>.</value>
		public Corner ActiveCorner { get; private set; }

		/// <summary>
		/// Gets the point on the spine farthest from the active corner.
		/// </summary>
		/// <value>The farthest spine <see cref="Point"/>.</value>
		public Point FarthestSpinePoint { get; private set; }

		/// <summary>
		/// Gets a point by clamping the specified position for a horizontal orientation.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns>A clamped <see cref="Point"/>.</returns>
		public Point GetHorizontalClampedPoint(Point position) {
			Point center = this.NearestSpinePoint;
			double radians = Math.Atan2(center.Y - position.Y, center.X - position.X);
			return new Point( // Clamped
				center.X - (Math.Cos(radians) * this.PageRadius),
				center.Y - (Math.Sin(radians) * this.PageRadius)
			);
		}

		/// <summary>
		/// Gets a point by clamping the specified position for a vertical orientation.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <param name="forSpine">A value indicating whether the clamping is for spine calculations.</param>
		/// <returns>A clamped <see cref="Point"/>.</returns>
		public Point GetVerticalClampedPoint(Point position, bool forSpine) {
			Point center = this.FarthestSpinePoint;
			double radians = Math.Atan2(center.Y - position.Y, center.X - position.X);
			double length = (forSpine) ? this.SpineRadiusEffective : this.SpineRadius;
			return new Point( // Clamped
				center.X - (Math.Cos(radians) * length),
				center.Y - (Math.Sin(radians) * length)
			);
		}

		/// <summary>
		/// Gets a value indicating whether the orientation is horizontal.
		/// </summary>
		/// <value>
		/// A value indicating whether the orientation is horizontal.
		/// </value>
		public bool IsHorizontal { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the object contains valid data.
		/// </summary>
		/// <value>
		/// A value indicating whether the object contains valid data.
		/// </value>
		public bool IsValid {
			get { return ((this.ReversePage != null) && (this.ObversePage != null)); }
		}

		/// <summary>
		/// Gets the point representing the offset of the region for the mask.
		/// </summary>
		/// <value>The mask offset <see cref="Point"/>.</value>
		public Point MaskOrigin { get; private set; }

		/// <summary>
		/// Gets the size of the mask region.
		/// </summary>
		/// <value>The mask <see cref="Size"/>.</value>
		public Size MaskSize { get; private set; }

		/// <summary>
		/// Gets the point representing the edge closest to the page's origin.
		/// </summary>
		/// <value>The nearest edge <see cref="Point"/>.</value>
		public Point NearestEdgePoint { get; private set; }

		/// <summary>
		/// Gets the point representing the edge closest to the book's spine.
		/// </summary>
		/// <value>The nearest spine <see cref="Point"/>.</value>
		public Point NearestSpinePoint { get; private set; }

		/// <summary>
		/// Gets the obverse <see cref="BookPage"/>.
		/// </summary>
		/// <value>The obverse <see cref="BookPage"/>.</value>
		public BookPage ObversePage { get; private set; }

		/// <summary>
		/// Gets the offset of the obverse <see cref="BookPage"/>.
		/// </summary>
		/// <value>The obverse <see cref="BookPage"/> origin <see cref="Point"/>.</value>
		public Point ObversePageOrigin { get; private set; }

		/// <summary>
		/// Gets the height of a page.
		/// </summary>
		/// <value>The page height.</value>
		public double PageHeight { get; private set; }

		/// <summary>
		/// Gets the radius of the page.
		/// </summary>
		/// <value>The page radius.</value>
		public double PageRadius { get; private set; }

		/// <summary>
		/// Gets the width of a page.
		/// </summary>
		/// <value>The page width.</value>
		public double PageWidth { get; private set; }

		/// <summary>
		/// Gets the point representing the edge opposite the page's origin.
		/// </summary>
		/// <value>The opposite edge <see cref="Point"/>.</value>
		public Point OppositeEdgePoint { get; private set; }

		/// <summary>
		/// Reports a cancelled flip operation to the involved pages.
		/// </summary>
		public void ReportCancel() {
			if (this.ObversePage != null)
				this.ObversePage.ReportCancel();
			if (this.RevealedPage != null)
				this.RevealedPage.ReportCancel();
			if (this.ReversePage != null)
				this.ReversePage.ReportCancel();
		}

		/// <summary>
		/// Gets the revealed <see cref="BookPage"/>.
		/// </summary>
		/// <value>The revealed <see cref="BookPage"/>.</value>
		public BookPage RevealedPage { get; private set; }

		/// <summary>
		/// Gets the reverse <see cref="BookPage"/>.
		/// </summary>
		/// <value>The reverse <see cref="BookPage"/>.</value>
		public BookPage ReversePage { get; private set; }

		/// <summary>
		/// Gets the offset of the reverse <see cref="BookPage"/>.
		/// </summary>
		/// <value>The reverse <see cref="BookPage"/> origin <see cref="Point"/>.</value>
		public Point ReversePageOrigin { get; private set; }

		/// <summary>
		/// Gets the rotation adjustment for the mask.
		/// </summary>
		/// <value>The mask rotation adjustment.</value>
		public double RotationAdjustmentMask { get; private set; }

		/// <summary>
		/// Gets the rotation adjustment for the page.
		/// </summary>
		/// <value>The page rotation adjustment.</value>
		public double RotationAdjustmentPage { get; private set; }
		
		/// <summary>
		/// Gets the spine radius.
		/// </summary>
		/// <value>The spine radius.</value>
		public double SpineRadius { get; private set; }

		/// <summary>
		/// Gets the spine radius effective for shadow clipping.
		/// </summary>
		/// <value>
		/// The spine radius effective.
		/// </value>
		public double SpineRadiusEffective { get; private set; }
	}
}
