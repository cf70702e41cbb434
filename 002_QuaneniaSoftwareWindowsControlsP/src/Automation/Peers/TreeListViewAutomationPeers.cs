using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers {

	/// <summary>
	/// Exposes a <see cref="TreeListView"/> to UI automation as a tree.
	/// </summary>
	public class TreeListViewAutomationPeer : TreeViewAutomationPeer {
		public TreeListViewAutomationPeer(TreeListView owner) : base(owner) {}

		protected override string GetClassNameCore() {
			return "TreeListView";
		}
	}

	/// <summary>
	/// Exposes a <see cref="TreeListViewItem"/> to UI automation as a tree item.
	/// </summary>
	public class TreeListViewItemAutomationPeer : TreeViewItemAutomationPeer {
		public TreeListViewItemAutomationPeer(TreeListViewItem owner) : base(owner) {}

		protected override string GetClassNameCore() {
			return "TreeListViewItem";
		}
	}

	/// <summary>
	/// Exposes a <see cref="TreeListViewSplitter"/> to UI automation as a thumb.
	/// </summary>
	public class TreeListViewSplitterAutomationPeer : FrameworkElementAutomationPeer {
		public TreeListViewSplitterAutomationPeer(TreeListViewSplitter owner) : base(owner) {}

		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Thumb;
		}

		protected override string GetClassNameCore() {
			return "TreeListViewSplitter";
		}
	}
}
