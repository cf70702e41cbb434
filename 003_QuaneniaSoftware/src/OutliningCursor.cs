/*
 * Walks and edits a tree of OutliningNode objects as a cursor. currentNode is the node in focus,
 * and stack holds its ancestors, nearest first, each paired with the child index selected in it.
 * parentOffset is the sum of the ancestors' g() values, so StartOffset and EndOffset turn
 * node-relative values into document positions. Navigation (MoveToOffset, SelectChild, PushNode,
 * PopNode, MoveNextNode) keeps these three fields in step. Editing methods such as
 * TryOutlineRange, ShiftRegion and ResizeRegion first place the cursor with MoveToOffset, change
 * node values and child lists, and report affected ranges to host.a.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;

internal class OutliningCursor
{
	/// <summary>
	/// One stack frame: an ancestor and the child index that was selected in it when the cursor
	/// descended; Offset holds that index, not a text position.
	/// </summary>
	private struct OutliningEntry
	{
		public int Offset;

		public OutliningNode Node;

		public OutliningEntry(OutliningNode node, int offset)
		{
			Node = node;
			Offset = offset;
		}
	}

	/// <summary>
	/// PushNode adds the departing node's g() and PopNode subtracts the restored node's g(), so
	/// this always equals the sum of g() over the stack; Reset sets it to zero.
	/// </summary>
	private int parentOffset;

	private OutliningNode currentNode;

	private EditorHost host;

	/// <summary>
	/// Index into currentNode.b(); it may equal Count, meaning past the last child.
	/// </summary>
	private int childIndex;

	/// <summary>
	/// Created lazily; index 0 is the parent of currentNode and the last entry is the root that
	/// Reset returns to.
	/// </summary>
	private List<OutliningEntry> stack;

	public OutliningCursor(EditorHost host, OutliningNode node)
	{
		this.host = host;
		currentNode = node;
	}

	/// <summary>
	/// The stack is copied into a new list, so pushing or popping on the clone leaves this cursor's
	/// stack unchanged.
	/// </summary>
	private OutliningCursor(OutliningCursor other)
	{
		parentOffset = other.parentOffset;
		currentNode = other.currentNode;
		host = other.host;
		if (other.stack != null && other.stack.Count > 0)
		{
			stack = new List<OutliningEntry>(other.stack);
		}
		childIndex = other.childIndex;
	}

	/// <summary>
	/// Converts offset into currentNode's child space and tests g() &lt;= num &lt;
	/// GetChildEnd(index); out-of-range indexes give false. Example: parentOffset 10,
	/// currentNode.g() 5 and offset 20 give num 5, which a child with g() 3 and end 8 contains.
	/// </summary>
	private bool ChildContainsOffset(int index, int offset)
	{
		int num = offset - parentOffset - currentNode.g();
		if (index < 0)
		{
			return false;
		}
		if (index >= currentNode.b().Count)
		{
			return false;
		}
		if (currentNode.b()[index].g() > num)
		{
			return false;
		}
		return GetChildEnd(index) > num;
	}

	/// <summary>
	/// Skips children that end before limit, removes any starting exactly at limit - 1 (keeping
	/// their children), and recurses into one that reaches past limit; then moves every remaining
	/// child into target at insertIndex, adding shift to its values.
	/// </summary>
	private void MoveTrailingChildren(OutliningNode target, int insertIndex, int shift, int limit)
	{
		while (childIndex < currentNode.b().Count)
		{
			int start = currentNode.b()[childIndex].g();
			if (start + currentNode.g() >= limit)
			{
				break;
			}
			if (start + currentNode.g() == limit - 1)
			{
				SelectChild(childIndex);
				RemoveCurrentNode(true);
				// RemoveCurrentNode returns to this level with childIndex on the spliced-in
				// children, so the same index is checked again.
				continue;
			}
			int end = GetChildEnd(childIndex);
			if (end + currentNode.g() < limit)
			{
				childIndex++;
				continue;
			}
			// nodeStart is read before SelectChild changes currentNode, so the nested call's limit
			// is expressed in the child's space.
			int nodeStart = currentNode.g();
			SelectChild(childIndex);
			MoveTrailingChildren(target, insertIndex, shift + currentNode.g(), limit - nodeStart);
			PopNode();
			if (childIndex < currentNode.b().Count)
			{
				currentNode.b()[childIndex++].a(-1);
			}
		}
		// RemoveAt leaves childIndex pointing at the next child, so the loop ends when the list is
		// emptied from childIndex on.
		while (childIndex < currentNode.b().Count)
		{
			OutliningNode child = currentNode.b()[childIndex];
			child.b(child.g() + shift);
			// c() is shifted only when f() is false, matching GetChildEnd, which ignores c() for
			// such children.
			if (!child.f())
			{
				child.a(child.c() + shift);
			}
			target.b().Insert(insertIndex++, child);
			currentNode.b().RemoveAt(childIndex);
		}
	}

	/// <summary>
	/// Where a() is true every offset counts as contained; otherwise the test is g() &lt;= offset -
	/// parentOffset &lt; GetRelativeEnd().
	/// </summary>
	private bool ContainsOffset(int offset)
	{
		int num = offset - parentOffset;
		if (currentNode.a())
		{
			return true;
		}
		if (currentNode.g() > num)
		{
			return false;
		}
		return GetRelativeEnd() > num;
	}

	/// <summary>
	/// For a child with f() true the end is taken from currentNode's end minus currentNode.g(),
	/// putting it in the child's space.
	/// </summary>
	private int GetChildEnd(int index)
	{
		if (currentNode.b()[index].f())
		{
			return GetRelativeEnd() - currentNode.g();
		}
		return currentNode.b()[index].c();
	}

	/// <summary>
	/// When f() is true, ancestors are walked outward, subtracting each one's g(), until one with
	/// f() false supplies c(); host.h() is used if none does. Example: a parent with g() 4 and f()
	/// true, then a grandparent with g() 6 and c() 30, gives 30 - 4 - 6 = 20.
	/// </summary>
	private int GetRelativeEnd()
	{
		if (!currentNode.f())
		{
			return currentNode.c();
		}
		int num = 0;
		if (stack != null)
		{
			foreach (OutliningEntry item in stack)
			{
				num -= item.Node.g();
				if (!item.Node.f())
				{
					return item.Node.c() + num;
				}
			}
		}
		return host.h() + num;
	}

	private void PushNode(OutliningNode node)
	{
		if (stack == null)
		{
			stack = new List<OutliningEntry>(2);
		}
		// Saving childIndex lets PopNode resume at the same child in the parent.
		stack.Insert(0, new OutliningEntry(currentNode, childIndex));
		parentOffset += currentNode.g();
		currentNode = node;
		childIndex = 0;
	}

	/// <summary>
	/// With an empty or absent stack the cursor is left unchanged.
	/// </summary>
	private void PopNode()
	{
		if (stack == null)
		{
			return;
		}
		if (stack.Count == 0)
		{
			return;
		}
		OutliningEntry entry = stack[0];
		stack.RemoveAt(0);
		parentOffset -= entry.Node.g();
		currentNode = entry.Node;
		childIndex = entry.Offset;
	}

	/// <summary>
	/// Removes, keeping their children, nodes around range.StartOffset that start there, have their
	/// last position there, or end at or before range.EndOffset, and does the same at the end
	/// boundary. It then inserts a node spanning range and moves into it each following sibling
	/// starting before its c(). Always returns true.
	/// </summary>
	public bool TryOutlineRange(IOutliningNodeDefinition definition, TextRange range)
	{
		MoveToOffset(range.StartOffset);
		while (!currentNode.a())
		{
			if (StartOffset != range.StartOffset && EndOffset - 1 != range.StartOffset && EndOffset > range.EndOffset)
			{
				break;
			}
			RemoveCurrentNode(true);
		}
		MoveToOffset(range.EndOffset - 1);
		while (!currentNode.a())
		{
			if (StartOffset != range.EndOffset && EndOffset - 1 != range.EndOffset && StartOffset < range.StartOffset)
			{
				break;
			}
			RemoveCurrentNode(true);
		}
		MoveToOffset(range.StartOffset);
		OutliningNode outline = new OutliningNode(definition);
		// Values are made relative to currentNode, since the new node joins its child list.
		outline.b(range.StartOffset - parentOffset - currentNode.g());
		outline.a(range.EndOffset - parentOffset - currentNode.g());
		currentNode.b().Insert(childIndex++, outline);
		while (childIndex < currentNode.b().Count)
		{
			OutliningNode child = currentNode.b()[childIndex];
			if (child.g() >= outline.c())
			{
				break;
			}
			currentNode.b().RemoveAt(childIndex);
			// Moved children are rebased by outline.g() to become relative to the new node.
			child.b(child.g() - outline.g());
			if (!child.f())
			{
				child.a(child.c() - outline.g());
			}
			outline.b().Add(child);
		}
		// Navigates again so parentOffset, stack and childIndex match the changed tree.
		MoveToOffset(range.StartOffset);
		host.a(new TextSnapshotRange(host.Document.CurrentSnapshot, range));
		return true;
	}

	/// <summary>
	/// The new node is placed at childIndex, its a() value is read back from g(), and after
	/// selecting it NormalizeOutlining may pull later siblings into it.
	/// </summary>
	public void InsertOutline(IOutliningNodeDefinition definition, int offset)
	{
		OutliningNode node = new OutliningNode(definition);
		node.b(offset - parentOffset - currentNode.g());
		node.a(node.g());
		currentNode.b().Insert(childIndex, node);
		host.a(new TextSnapshotRange(host.Document.CurrentSnapshot, offset, offset));
		SelectChild(childIndex);
		NormalizeOutlining();
	}

	/// <summary>
	/// Advances from the current position instead of restarting at the root: it enters the child at
	/// childIndex if that child contains offset, or, with children exhausted and offset outside the
	/// node, climbs until a node contains it. Returns the next child's absolute start, or the
	/// current node's last position if no child remains.
	/// </summary>
	public int GetNextOffset(int offset)
	{
		if (offset < host.h())
		{
			if (childIndex < currentNode.b().Count)
			{
				if (ChildContainsOffset(childIndex, offset))
				{
					PushNode(currentNode.b()[childIndex]);
				}
			}
			else if (!ContainsOffset(offset))
			{
				while (!currentNode.a())
				{
					PopNode();
					// Incrementing after each pop makes the ancestor resume after the child just
					// left.
					childIndex++;
					if (ContainsOffset(offset))
					{
						break;
					}
				}
				if (childIndex < currentNode.b().Count && ChildContainsOffset(childIndex, offset))
				{
					PushNode(currentNode.b()[childIndex]);
				}
			}
		}
		if (childIndex >= currentNode.b().Count)
		{
			return parentOffset + GetRelativeEnd() - 1;
		}
		return parentOffset + currentNode.g() + currentNode.b()[childIndex].g();
	}

	/// <summary>
	/// Pre-order step: enters the child at childIndex unless skipCollapsed is set and d() is true;
	/// otherwise climbs one level, moves to the next sibling and recurses, returning false once a()
	/// is true.
	/// </summary>
	public bool MoveNextNode(bool skipCollapsed)
	{
		if ((!skipCollapsed || !currentNode.d()) && childIndex < currentNode.b().Count)
		{
			SelectChild(childIndex);
			return true;
		}
		if (currentNode.a())
		{
			return false;
		}
		PopNode();
		childIndex++;
		return MoveNextNode(skipCollapsed);
	}

	public OutliningCursor GetChildCursor(int index)
	{
		if (index < 0)
		{
			return null;
		}
		if (index < currentNode.b().Count)
		{
			// The clone descends, so this cursor stays where it is; out-of-range indexes return
			// null.
			OutliningCursor cursor = new OutliningCursor(this);
			cursor.childIndex = index;
			cursor.PushNode(currentNode.b()[index]);
			return cursor;
		}
		return null;
	}

	public OutliningCursor Clone()
	{
		return new OutliningCursor(this);
	}

	public OutliningCursor EnterChild()
	{
		if (currentNode.a())
		{
			return null;
		}
		// The clone is popped one level, to currentNode's parent.
		OutliningCursor cursor = new OutliningCursor(this);
		cursor.PopNode();
		return cursor;
	}

	public void InsertOutliningAt(int offset)
	{
		if (currentNode.a())
		{
			return;
		}
		// offset must lie after StartOffset, or ArgumentOutOfRangeException is thrown.
		int num = offset - parentOffset;
		if (currentNode.g() >= num)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		// Trailing children need moving only if some remain and the last one reaches num.
		bool flag = childIndex < currentNode.b().Count && currentNode.b()[currentNode.b().Count - 1].c() + currentNode.g() >= num;
		currentNode.a(num);
		if (flag)
		{
			OutliningCursor cursor = Clone();
			// stack[0] is the parent; its saved index + 1 is the slot right after this node.
			cursor.MoveTrailingChildren(stack[0].Node, stack[0].Offset + 1, currentNode.g(), num);
		}
		host.a(new TextSnapshotRange(host.Document.CurrentSnapshot, offset, offset));
		PopNode();
		childIndex++;
	}

	public int EndOffset
	{
		get
		{
			return parentOffset + GetRelativeEnd();
		}
	}

	public TextSnapshotRange CurrentRange
	{
		get
		{
			return new TextSnapshotRange(host.Document.CurrentSnapshot, StartOffset, EndOffset);
		}
	}

	public int StartOffset
	{
		get
		{
			return parentOffset + currentNode.g();
		}
	}

	public OutliningNode Node
	{
		get
		{
			return currentNode;
		}
	}

	/// <summary>
	/// Binary search over children ordered by g(). Returns the containing child's index, else the
	/// bitwise complement of the insertion index. Example: children [0,5) and [10,15) with num 7
	/// end with high 0 and return ~1, which is -2.
	/// </summary>
	public int FindChildIndex(int offset)
	{
		int num = offset - parentOffset - currentNode.g();
		int low = 0;
		int high = currentNode.b().Count - 1;
		while (low <= high)
		{
			int mid = (low + high) / 2;
			if (num >= currentNode.b()[mid].g() && num < GetChildEnd(mid))
			{
				return mid;
			}
			if (num >= currentNode.b()[mid].g())
			{
				low = mid + 1;
			}
			else
			{
				high = mid - 1;
			}
		}
		if (high < 0)
		{
			return -1;
		}
		if (num >= currentNode.b()[high].g())
		{
			return ~(high + 1);
		}
		return ~high;
	}

	public EditorHost Host
	{
		get
		{
			return host;
		}
	}

	public void MoveToOffset(int offset)
	{
		Reset();
		// At host.h(), descends only through last children with f() true and leaves childIndex
		// past the end.
		if (offset == host.h())
		{
			while (currentNode.b().Count > 0 && currentNode.b()[currentNode.b().Count - 1].f())
			{
				SelectChild(currentNode.b().Count - 1);
			}
			childIndex = currentNode.b().Count;
			return;
		}
		int index;
		while ((index = FindChildIndex(offset)) >= 0)
		{
			childIndex = index;
			PushNode(currentNode.b()[childIndex]);
		}
		// ~index turns FindChildIndex's complement back into an insertion index.
		childIndex = ~index;
	}

	public void SelectChild(int index)
	{
		if (index >= 0 && index < currentNode.b().Count)
		{
			childIndex = index;
			PushNode(currentNode.b()[index]);
		}
	}

	public void PopIfNested()
	{
		if (!currentNode.a())
		{
			PopNode();
		}
	}

	public int StackDepth
	{
		get
		{
			if (stack == null)
			{
				return 0;
			}
			return stack.Count;
		}
	}

	/// <summary>
	/// Where a() and f() are both false, passes -1 to a() and moves every later sibling into this
	/// node, or into its deepest chain of last children with f() true. Each sibling is shifted by
	/// the negated sum of g() down to that target, and siblings whose shifted g() is zero or less
	/// are dropped.
	/// </summary>
	public void NormalizeOutlining()
	{
		if (currentNode.a() || currentNode.f())
		{
			return;
		}
		// Read before a(-1) so the reported range spans the change.
		int num = EndOffset;
		currentNode.a(-1);
		OutliningNode parent = stack[0].Node;
		int index = stack[0].Offset + 1;
		if (index < parent.b().Count)
		{
			OutliningNode target = currentNode;
			int shift = -target.g();
			while (target.b().Count > 0 && target.b()[target.b().Count - 1].f())
			{
				target = target.b()[target.b().Count - 1];
				shift -= target.g();
			}
			while (index < parent.b().Count)
			{
				OutliningNode sibling = parent.b()[index];
				parent.b().RemoveAt(index);
				sibling.b(sibling.g() + shift);
				if (sibling.g() <= 0)
				{
					continue;
				}
				if (!sibling.f())
				{
					sibling.a(sibling.c() + shift);
				}
				target.b().Add(sibling);
			}
		}
		host.a(new TextSnapshotRange(host.Document.CurrentSnapshot, num, EndOffset));
	}

	/// <summary>
	/// Reports the node's range, pops to the parent and removes the node there; with keepChildren
	/// its children are spliced into its slot, rebased by adding its g().
	/// </summary>
	public void RemoveCurrentNode(bool keepChildren)
	{
		if (currentNode.a())
		{
			return;
		}
		OutliningNode removed = currentNode;
		host.a(CurrentRange);
		PopNode();
		if (childIndex < currentNode.b().Count)
		{
			int index = childIndex;
			currentNode.b().RemoveAt(index);
			if (keepChildren)
			{
				foreach (OutliningNode child in removed.b())
				{
					child.b(child.g() + removed.g());
					if (!child.f())
					{
						child.a(child.c() + removed.g());
					}
					currentNode.b().Insert(index++, child);
				}
			}
		}
	}

	public void Reset()
	{
		parentOffset = 0;
		childIndex = 0;
		if (stack != null && stack.Count > 0)
		{
			// The last stack entry is the root; the list is cleared, not discarded.
			currentNode = stack[stack.Count - 1].Node;
			stack.Clear();
		}
	}

	/// <summary>
	/// Moves to offset, then visits nodes in tree order and subtracts length from their values
	/// according to where offset..offset+length falls: shifting nodes after it, shortening or
	/// normalizing nodes it starts inside, and removing nodes it covers.
	/// </summary>
	public void ShiftRegion(int offset, int length)
	{
		MoveToOffset(offset);
		if (!currentNode.a() && currentNode.d())
		{
			// If d() is true for the node at offset, host.a(this, false) runs before any change.
			host.a(this, false);
		}
		if (!currentNode.a() && offset == StartOffset)
		{
			RemoveCurrentNode(true);
		}
		if (childIndex < currentNode.b().Count)
		{
			SelectChild(childIndex);
		}
		int end = offset + length;
		while (!currentNode.a())
		{
			bool descend = false;
			bool removed = false;
			if (offset > StartOffset)
			{
				if (end >= EndOffset)
				{
					if (host.ActiveMode != OutliningMode.Automatic)
					{
						RemoveCurrentNode(true);
						removed = true;
					}
					else
					{
						NormalizeOutlining();
						descend = true;
					}
				}
				else
				{
					if (!currentNode.f())
					{
						currentNode.a(currentNode.c() - length);
					}
					descend = true;
				}
			}
			else if (end <= StartOffset)
			{
				currentNode.b(currentNode.g() - length);
				if (!currentNode.f())
				{
					currentNode.a(currentNode.c() - length);
				}
			}
			else if (end >= EndOffset)
			{
				RemoveCurrentNode(false);
				removed = true;
			}
			else
			{
				RemoveCurrentNode(true);
				removed = true;
				descend = true;
			}
			// With descend set, the loop continues inside the child at childIndex.
			if (descend && childIndex < currentNode.b().Count)
			{
				SelectChild(childIndex);
				continue;
			}
			PopNode();
			if (!removed)
			{
				childIndex++;
			}
			if (childIndex < currentNode.b().Count)
			{
				SelectChild(childIndex);
			}
		}
	}

	/// <summary>
	/// Because child values are relative to their parent, only the nodes reached from offset, the
	/// following siblings at each level and the ancestors need length added; descendants of shifted
	/// siblings move with them.
	/// </summary>
	public void ResizeRegion(int offset, int length)
	{
		MoveToOffset(offset);
		if (!currentNode.a() && currentNode.d() && offset > StartOffset)
		{
			host.a(this, false);
		}
		if (offset > StartOffset && childIndex < currentNode.b().Count)
		{
			SelectChild(childIndex);
		}
		while (!currentNode.a())
		{
			if (offset <= StartOffset)
			{
				currentNode.b(currentNode.g() + length);
			}
			if (!currentNode.f())
			{
				currentNode.a(currentNode.c() + length);
			}
			PopNode();
			childIndex++;
			if (childIndex < currentNode.b().Count)
			{
				SelectChild(childIndex);
			}
		}
	}
}
