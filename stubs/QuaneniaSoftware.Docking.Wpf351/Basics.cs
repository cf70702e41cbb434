// Stands in for the small types of the Quanenia docking library (QuaneniaSoftware.Docking.Wpf351):
// Direction, IDockTarget, DockingWindowEventArgs and the window collections of a DockSite.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Windows.Controls.Docking
{
	/// <summary>A side of a dock target, or Content for the document area.</summary>
	public enum Direction
	{
		Left,
		Top,
		Right,
		Bottom,
		Content
	}

	/// <summary>Something a tool window can dock against: a DockSite or another docking window.</summary>
	public interface IDockTarget
	{
	}

	/// <summary>Event data naming a docking window; Cancel stops a closing window from closing.</summary>
	public class DockingWindowEventArgs : EventArgs
	{
		public DockingWindowEventArgs(DockingWindow window)
		{
			Window = window;
		}

		public DockingWindow Window { get; private set; }

		public bool Cancel { get; set; }
	}

	/// <summary>The live, read-only list of document windows that belong to a DockSite.</summary>
	public sealed class DocumentWindowCollection : ReadOnlyCollection<DocumentWindow>
	{
		internal DocumentWindowCollection(IList<DocumentWindow> list) : base(list)
		{
		}
	}

	/// <summary>The live, read-only list of tool windows that belong to a DockSite.</summary>
	public sealed class ToolWindowCollection : ReadOnlyCollection<ToolWindow>
	{
		internal ToolWindowCollection(IList<ToolWindow> list) : base(list)
		{
		}
	}
}
