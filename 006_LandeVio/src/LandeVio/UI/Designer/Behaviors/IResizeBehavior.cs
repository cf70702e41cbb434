/*
 * Resize contract started from the dragged ResizeThumb, whose ResizeTo gets both a drag delta and
 * an absolute point.
 */
using System.Windows;
using LandeVio.UI.Thumbs;

namespace LandeVio.UI.Designer.Behaviors
{
	public interface IResizeBehavior
	{
		void ResizeBegin(ResizeThumb thumb);

		void ResizeTo(Point dragDelta, Point absolute);

		void ResizeEnd();
	}
}
