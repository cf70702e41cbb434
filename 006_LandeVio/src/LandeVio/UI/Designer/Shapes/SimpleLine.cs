/*
 * Draws a straight line on the designer surface inside the content control that the base shape
 * manages, and keeps two coordinate systems in step. The absolute start and end points are canvas
 * positions. The inner Line holds the same points as offsets from the bounding rectangle's
 * top-left corner. MoveTo and AdjustTo set the absolute points and place the shape, and AdjustTo
 * also rewrites the offsets and raises change notifications. The line's SizeChanged handler
 * rebuilds the absolute points from Origin and the offsets. The shape starts dashed while it is
 * being drawn and turns solid with the document's default line colour once creation finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Common.Logging;
using Microsoft.Practices.Unity;
using LandeVio.UI.Designer.Behaviors;
using LandeVio.UI.Extensions;

namespace LandeVio.UI.Designer.Shapes
{
	public sealed class SimpleLine : SimpleShape, ISimpleLine, ISimpleShape, IDisposable
	{
		private static readonly ILog Log = LogManager.GetCurrentClassLogger();
		private Line line;
		/// <summary>
		/// Canvas-space endpoints; the inner line's X1/Y1/X2/Y2 are relative to the bounding
		/// rectangle instead.
		/// </summary>
		private Point startPointAbsolute;
		private Point endPointAbsolute;
		public Point StartPointAbsolute
		{
			get
			{
				return this.startPointAbsolute;
			}
			private set
			{
				this.startPointAbsolute = value;
			}
		}
		public Point EndPointAbsolute
		{
			get
			{
				return this.endPointAbsolute;
			}
			private set
			{
				this.endPointAbsolute = value;
			}
		}
		public double X1
		{
			get
			{
				return this.line.X1;
			}
		}
		public double Y1
		{
			get
			{
				return this.line.Y1;
			}
		}
		public double X2
		{
			get
			{
				return this.line.X2;
			}
		}
		public double Y2
		{
			get
			{
				return this.line.Y2;
			}
		}
		public override Size Size
		{
			get
			{
				// Built from the relative coordinates, so direction does not matter: X1 0, X2 20,
				// Y1 30, Y2 0 gives 20 by 30.
				return new Size(Math.Abs(this.X1 - this.X2), Math.Abs(this.Y1 - this.Y2));
			}
		}
		public SimpleLine(Point origin, IDesignerContext context)
		{
			base.InitializeComponent(this.CreateLine(), origin, context);
			this.ContentControl.Margin = new Thickness(1.0);
			// The line starts with zero length at the origin, so IsZeroSizeElement stays true
			// until a drag gives it length.
			this.MoveTo(base.Origin, base.Origin);
			// Subscribed only after the initial placement; Dispose removes the same handler.
			this.line.SizeChanged += new SizeChangedEventHandler(this.OnLineSizeChanged);
		}
		private Line CreateLine()
		{
			// A dashed black stroke marks a line still being drawn; FinishCreatingShape replaces
			// it.
			this.line = new Line
			{
				Stroke = new SolidColorBrush(Colors.Black),
				StrokeThickness = 1.0,
				StrokeDashArray = new DoubleCollection
				{
					2.0,
					2.0
				},
				X1 = 0.0,
				Y1 = 0.0,
				X2 = 0.0,
				Y2 = 0.0
			};
			return this.line;
		}
		protected override void InitializeIocContainer(Microsoft.Practices.Unity.IUnityContainer iocContainer)
		{
			// Registers this instance and the line-specific draw, move and resize behaviours in
			// the shape's own container.
			iocContainer.RegisterInstance<ISimpleLine>(this);
			iocContainer.RegisterInstance<ISimpleShape>(this);
			iocContainer.RegisterType<IBasicBehavior, ShapeBasicBehavior>(new Microsoft.Practices.Unity.InjectionMember[0]);
			iocContainer.RegisterType<IDrawBehavior, LineDrawBehavior>(new Microsoft.Practices.Unity.InjectionMember[0]);
			iocContainer.RegisterType<IMoveBehavior, LineMoveBehavior>(new Microsoft.Practices.Unity.InjectionMember[0]);
			iocContainer.RegisterType<IResizeBehavior, LineResizeBehavior>(new Microsoft.Practices.Unity.InjectionMember[0]);
		}
		public override bool IsZeroSizeElement
		{
			get
			{
				// Compares the absolute endpoints exactly, so any nonzero difference on either
				// axis counts as a real line.
				Vector vector = this.StartPointAbsolute - this.EndPointAbsolute;
				return vector.X == 0.0 && vector.Y == 0.0;
			}
		}
		public override void FinishCreatingShape()
		{
			this.line.StrokeDashArray = null;
			this.line.Stroke = base.DocumentContext.DefaultFormatting.LineColor;
			base.FinishCreatingShape();
		}
		public override bool IntersectsWith(Rect selection)
		{
			// A selection holding both endpoints contains the whole segment.
			if (selection.Contains(this.StartPointAbsolute) && selection.Contains(this.EndPointAbsolute))
			{
				return true;
			}
			// Otherwise the segment must cross the selection outline, so edge lines are built from
			// the four corners in order.
			IEnumerable<Line> lines = new PointCollection
			{
				selection.TopLeft,
				selection.TopRight,
				selection.BottomRight,
				selection.BottomLeft
			}.GetLines(true);
			var enumerable = from selectedEdge in lines
			let start = new Point(selectedEdge.X1, selectedEdge.Y1)
			let end = new Point(selectedEdge.X2, selectedEdge.Y2)
			where SimpleShape.FindLineIntersection(start, end, this.StartPointAbsolute, this.EndPointAbsolute).HasValue
			select start;
			// Returns true as soon as one edge yields an intersection point.
			return enumerable.Any<Point>();
		}
		public override void SetWidthHeight(double width, double height)
		{
			base.SetWidthHeight(width, height);
			Point origin = base.Origin;
			// The end point is placed at Origin plus the size, so a resized line always runs down
			// and right from Origin: width 50 and height 0 give a horizontal line.
			Point endPointAbsolute = new Point(origin.X + width, base.Origin.Y + height);
			this.AdjustTo(base.Origin, endPointAbsolute);
		}
		public void MoveTo(Point startPointAbsolute, Point endPointAbsolute)
		{
			this.StartPointAbsolute = startPointAbsolute;
			this.EndPointAbsolute = endPointAbsolute;
			// Only the bounding rectangle's top-left is applied here; the inner line's offsets are
			// left unchanged.
			Rect rect = new Rect(startPointAbsolute, endPointAbsolute);
			this.AdjustAndLockTopLeft(rect.TopLeft);
		}
		public void AdjustTo(Point startPointAbsolute, Point endPointAbsolute)
		{
			this.StartPointAbsolute = startPointAbsolute;
			this.EndPointAbsolute = endPointAbsolute;
			Point startOffset = default(Point);
			Point endOffset = default(Point);
			Rect rect = new Rect(startPointAbsolute, endPointAbsolute);
			// Taking the maximum with the stroke thickness keeps a purely horizontal or vertical
			// line from getting a zero-width or zero-height box: thickness 1 gives at least 1.
			this.ContentControl.Width = Math.Max(rect.Width, Math.Ceiling(this.line.StrokeThickness));
			this.ContentControl.Height = Math.Max(rect.Height, Math.Ceiling(this.line.StrokeThickness));
			// The sign of start minus end tells which corner of the bounding rectangle each
			// endpoint occupies.
			Vector vector = startPointAbsolute - endPointAbsolute;
			// Each diagonal case maps the endpoints to opposite corners. For start (10,40) and end
			// (30,20), the vector is (-20,20), so the next branch gives start offset (0,20) and
			// end offset (20,0).
			if (vector.X < 0.0 && vector.Y < 0.0)
			{
				startOffset.X = 0.0;
				startOffset.Y = 0.0;
				endOffset.X = rect.Width;
				endOffset.Y = rect.Height;
			}
			else
			{
				if (vector.X < 0.0 && vector.Y > 0.0)
				{
					startOffset.X = 0.0;
					startOffset.Y = rect.Height;
					endOffset.X = rect.Width;
					endOffset.Y = 0.0;
				}
				else
				{
					if (vector.X > 0.0 && vector.Y < 0.0)
					{
						startOffset.X = rect.Width;
						startOffset.Y = 0.0;
						endOffset.X = 0.0;
						endOffset.Y = rect.Height;
					}
					else
					{
						if (vector.X > 0.0 && vector.Y > 0.0)
						{
							startOffset.X = rect.Width;
							startOffset.Y = rect.Height;
							endOffset.X = 0.0;
							endOffset.Y = 0.0;
						}
						else
						{
							// Axis-aligned and zero-length lines reach this branch; a zero
							// component pins both offsets on that axis to 0.
							if (vector.X == 0.0)
							{
								startOffset.X = 0.0;
								endOffset.X = 0.0;
							}
							if (vector.Y == 0.0)
							{
								startOffset.Y = 0.0;
								endOffset.Y = 0.0;
							}
							// The start is at or above and left of the end. Start (10,10) and end
							// (10,30) give rect 0 by 20, start offset (0,0) and end offset (0,20).
							if (vector.X <= 0.0 && vector.Y <= 0.0)
							{
								endOffset.X = rect.Width;
								endOffset.Y = rect.Height;
							}
							else
							{
								if (!(endOffset.X == 0.0) || !(endOffset.Y == 0.0))
								{
									Log.Error(delegate(FormatMessageHandler formatMessage)
									{
										string text = "New End Point.X { 0 }, New End Point.Y { 1 }, New Start Point.X { 2 }, New Start Point.Y { 3 }, Input Start Point.X { 4 }, Input Start Point.Y { 5 }, Input End Point.X { 6 }, Input End Point.Y { 7 }";
										object[] array = new object[8];
										array[0] = startOffset.X;
										array[1] = startOffset.Y;
										array[2] = endOffset.X;
										array[3] = endOffset.Y;
										array[4] = startPointAbsolute.X;
										array[5] = startPointAbsolute.Y;
										array[6] = endPointAbsolute.X;
										array[7] = endPointAbsolute.Y;
										formatMessage(text, array);
									});
								}
								// Here one component is positive and the other is zero, so the
								// start sits at the far corner and the end at (0,0). A vector of
								// (0,5) gives start offset (0,5).
								startOffset.X = rect.Width;
								startOffset.Y = rect.Height;
							}
						}
					}
				}
			}
			// The rectangle's top-left is the point the offsets below are measured from.
			this.AdjustAndLockTopLeft(rect.TopLeft);
			this.line.X1 = startOffset.X;
			this.line.Y1 = startOffset.Y;
			this.line.X2 = endOffset.X;
			this.line.Y2 = endOffset.Y;
			// Notifications follow the coordinate writes, so listeners read the updated values.
			base.NotifyPropertyChanged("StartPoint");
			base.NotifyPropertyChanged("StartPointAbsolute");
			base.NotifyPropertyChanged("EndPoint");
			base.NotifyPropertyChanged("EndPointAbsolute");
			base.NotifyPropertyChanged("Size");
		}
		private void OnLineSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps the absolute endpoints in step with the line's relative coordinates whenever
			// the rendered line changes size.
			this.StartPointAbsolute = new Point(base.Origin.X + this.line.X1, base.Origin.Y + this.line.Y1);
			this.EndPointAbsolute = new Point(base.Origin.X + this.line.X2, base.Origin.Y + this.line.Y2);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Pairs with the subscription made in the constructor.
				this.line.SizeChanged -= new SizeChangedEventHandler(this.OnLineSizeChanged);
			}
			base.Dispose(disposing);
		}
	}
}
