using System;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>Manages the collection of <see cref="EditorView" /> objects for a <see cref="SyntaxEditor" />.</summary>
	internal class EditorViewManager {

		// Editor Views
		private EditorView activeView;
		private EditorView leftView;
		private EditorView defaultView;
		private EditorView upperLeftView;
		private EditorView upperView;

		/// <summary>Gets or sets the currently active <see cref="EditorView" />.</summary>
		/// <value>The <see cref="EditorView" /> to set as active; <c>null</c> is ignored.</value>
		/// <returns>The currently active <see cref="EditorView" />.</returns>
		internal EditorView ActiveView {
			get {
				// Until a view has been made active, the default view stands in and is flagged
				// active on first read; this stays null if no default view exists yet.
				if (activeView == null) {
					activeView = defaultView;
					if (activeView != null) {
						activeView.IsActive = true;
					}
				}
				return activeView;
			}
			set {
				EditorView ln;

				// Null is ignored, so there is always a view to return once one has been set.
				if (value == null) {
					return;
				}

				if (activeView != value) {
					ln = activeView;

					if (ln != null) {
						ln.IsActive = false;
					}

					activeView = value;
					activeView.IsActive = true;

					// Move the focus to the new view when the old one had it
					if ((ln != null) && (ln.IsKeyboardFocusWithin)) {
						activeView.Focus();
					}
				}
			}
		}

		/// <summary>Adds an <see cref="EditorView" /> to the layout at the specified <see cref="EditorViewPlacement" />.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		/// <param name="placement">The <see cref="EditorViewPlacement" />.</param>
		private void OpenView(SyntaxEditor owner, EditorViewPlacement placement) {
			EditorView editorView;
			EditorViewPlacement placementCore;

			// At most one view exists per placement; opening an already open placement does
			// nothing and raises no event.
			if (HasView(placement)) {
				return;
			}

			editorView = new EditorView(owner, placement);
			placementCore = placement;
			switch (placementCore) {
				case EditorViewPlacement.Default: 
					defaultView = editorView;
					break;
				case EditorViewPlacement.Left: 
					leftView = editorView;
					break;
				case EditorViewPlacement.Upper: 
					upperView = editorView;
					break;
				case EditorViewPlacement.UpperLeft: 
					upperLeftView = editorView;
					break;
			}

			owner.a(editorView, null);
			// Split capabilities are recomputed after each open so the default view's split
			// controls reflect the new layout.
			UpdateSplitCapabilities(owner);

			// Raise the ViewOpened event
			SyntaxEditor obj = owner;
			TextViewEventArgs textViewEventArgs = new TextViewEventArgs(editorView);
			textViewEventArgs.RoutedEvent = SyntaxEditor.ViewOpenedEvent;
			textViewEventArgs.Source = owner;
			obj.RaiseEvent(textViewEventArgs);

			owner.InvalidateArrange();
		}

		/// <summary>Closes the <see cref="EditorView" /> at the specified <see cref="EditorViewPlacement" />.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		/// <param name="placement">The <see cref="EditorViewPlacement" />.</param>
		private void CloseView(SyntaxEditor owner, EditorViewPlacement placement) {
			EditorView editorView;

			if (!HasView(placement)) {
				return;
			}

			editorView = GetView(placement);
			// The closing view gives up active status before it is detached.
			editorView.IsActive = false;

			// When the default view closes, the active view is cleared so the getter falls back to
			// whatever default view exists later; otherwise the default view takes over.
			if (editorView.Placement == EditorViewPlacement.Default) {
				activeView = null;
			}
			else {
				owner.a(defaultView);
			}
			// The field is cleared only after this call, so the view is still reachable through
			// GetView while it is torn down.
			editorView.n();

			switch (placement) {
				case EditorViewPlacement.Default: {
					defaultView = null;
					break;
				}
				case EditorViewPlacement.Upper: {
					upperView = null;
					break;
				}
				case EditorViewPlacement.Left: {
					leftView = null;
					break;
				}
				case EditorViewPlacement.UpperLeft: {
					upperLeftView = null;
					break;
				}
			}

			owner.a(null, editorView);
			UpdateSplitCapabilities(owner);

			owner.InvalidateArrange();
		}

		/// <summary>Returns the <see cref="EditorView" /> at a specified <see cref="EditorViewPlacement" />.</summary>
		/// <param name="placement">The <see cref="EditorViewPlacement" />.</param>
		/// <returns>
		/// The <see cref="EditorView" /> at <paramref name="placement" />; or <c>null</c> if no <see cref="EditorView" /> exists 
		/// at <paramref name="placement" />.
		/// </returns>
		internal EditorView GetView(EditorViewPlacement placement) {
			EditorViewPlacement placementCore = placement;
			switch (placementCore) {
				case EditorViewPlacement.Default: {
					return defaultView;
				}
				case EditorViewPlacement.Upper: {
					return upperView;
				}
				case EditorViewPlacement.Left: {
					return leftView;
				}
				case EditorViewPlacement.UpperLeft: {
					return upperLeftView;
				}
				// Any placement other than the four known ones has no view.
				default: {
					return null;
				}
			}
		}

		/// <summary>Gets a value indicating whether a horizontal split exists.</summary>
		/// <value>
		/// <c>true</c> if a horizontal split exists; otherwise, <c>false</c>.
		/// </value>
		private bool HasHorizontalSplit {
			get { 
				return this.HasView(EditorViewPlacement.Upper); 
			}
		}

		/// <summary>Gets a value indicating whether a vertical split exists.</summary>
		/// <value>
		/// <c>true</c> if a vertical split exists; otherwise, <c>false</c>.
		/// </value>
		private bool HasVerticalSplit {
			get { 
				return this.HasView(EditorViewPlacement.Left); 
			}
		}

		/// <summary>Gets a value indicating whether views exist.</summary>
		/// <value><c>true</c> if there are views; otherwise, <c>false</c>.</value>
		private bool HasViews {
			get { 
				return (
					(defaultView != null) || 
					(upperView != null) || 
					(leftView != null) || 
					(upperLeftView != null)
				); 
			}
		}

		/// <summary>Refreshes the layout of the editor views.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		internal void RefreshLayout(SyntaxEditor owner) {
			this.UpdateLayout(owner);
		}

		/// <summary>Invalidates the specified range in all editor views.</summary>
		/// <param name="deletedSnapshotRange">The <see cref="TextSnapshotRange" /> to invalidate.</param>
		internal void InvalidateRange(TextSnapshotRange deletedSnapshotRange) {
			IEditorView activeView = this.ActiveView;
			if (activeView == null) {
				return;
			}
			if (activeView.SyntaxEditor == null) {
				return;
			}
			// The per-view work is passed through the active view's editor rather than run
			// directly; nothing happens when no view or editor exists.
			BindingFactory.a<object>(activeView.SyntaxEditor, delegate(object state) {
				// The shared deleted range means every view is refreshed whole, whatever document
				// it shows.
				if (deletedSnapshotRange.IsDeleted) {
					if (upperLeftView != null) {
						upperLeftView.t();
					}
					if (upperView != null) {
						upperView.t();
					}
					if (leftView != null) {
						leftView.t();
					}
					if (defaultView != null) {
						defaultView.t();
					}
				}
				else {
					if (upperLeftView != null) {
						// A real range is applied only to views showing the same document as the
						// range's snapshot; views on other documents are left untouched.
						if (deletedSnapshotRange.Snapshot.Document == upperLeftView.CurrentSnapshot.Document) {
							((TextView)upperLeftView).a(deletedSnapshotRange);
						}
					}
					if (upperView != null) {
						if (deletedSnapshotRange.Snapshot.Document == upperView.CurrentSnapshot.Document) {
							((TextView)upperView).a(deletedSnapshotRange);
						}
					}
					if (leftView != null) {
						if (deletedSnapshotRange.Snapshot.Document == leftView.CurrentSnapshot.Document) {
							((TextView)leftView).a(deletedSnapshotRange);
						}
					}
					if (defaultView != null) {
						if (deletedSnapshotRange.Snapshot.Document == defaultView.CurrentSnapshot.Document) {
							((TextView)defaultView).a(deletedSnapshotRange);
						}
					}
				}
			}, null);
		}

		/// <summary>Invalidates all editor views with a deleted range.</summary>
		internal void InvalidateDeletedRange() {
			this.InvalidateRange(TextSnapshotRange.Deleted);
		}

		/// <summary>Occurs when a snapshot in the view changes.</summary>
		/// <param name="e">A <see cref="TextSnapshotChangedEventArgs" /> that contains event data.</param>
		internal void HandleSnapshotChanged(TextSnapshotChangedEventArgs e) {
			IEditorView activeView = this.ActiveView;
			if (activeView == null) {
				return;
			}
			if (activeView.SyntaxEditor == null) {
				return;
			}
			BindingFactory.a<object>(activeView.SyntaxEditor, delegate(object state) {
				// Every open pane receives the same new snapshot and change, so all panes of the
				// document stay in step.
				if (upperLeftView != null) {
					((TextView)upperLeftView).a(e.NewSnapshot, e.TextChange);
				}
				if (upperView != null) {
					((TextView)upperView).a(e.NewSnapshot, e.TextChange);
				}
				if (leftView != null) {
					((TextView)leftView).a(e.NewSnapshot, e.TextChange);
				}
				if (defaultView != null) {
					((TextView)defaultView).a(e.NewSnapshot, e.TextChange);
				}
			}, null);
		}

		/// <summary>Occurs when the horizontal split location has changed.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		internal void UpdateHorizontalSplit(SyntaxEditor owner) {
			Double horizontalSplitPercentage;

			bool splitAdded = false;
			bool splitMoved = false;
			bool splitRemoved = false;

			// Splits only change once a view exists; before the first layout pass there is nothing
			// to split, so a percentage change is ignored rather than opening upper views without
			// a default view.
			if (!this.HasViews) {
				return;
			}

			horizontalSplitPercentage = owner.HorizontalSplitPercentage;

			// A percentage of exactly zero means no horizontal split; any other value either moves
			// an existing split or creates one.
			if (horizontalSplitPercentage == 0) {
				// Close the upper views
				splitRemoved = true;
				// UpperLeft exists only while both splits exist, so it is closed first, while Left
				// still reports a vertical split.
				if (this.HasVerticalSplit) {
					CloseView(owner, EditorViewPlacement.UpperLeft);
				}
				CloseView(owner, EditorViewPlacement.Upper);
			}
			else if (this.HasHorizontalSplit) {
				splitMoved = true;
			}
			else {
				// Open the upper views
				splitAdded = true;
				// Upper must open before UpperLeft, which sits in the quadrant shared by both
				// splits and is only opened when a Left view already exists.
				OpenView(owner, EditorViewPlacement.Upper);
				if (this.HasVerticalSplit) {
					OpenView(owner, EditorViewPlacement.UpperLeft);
				}
			}

			// Raise the event
			if (splitAdded) {
				// Set the upper editors' first visible position
				this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				if (this.HasVerticalSplit) {
					this.GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = this.GetView(EditorViewPlacement.Left).FirstVisiblePosition;
				}
				owner.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, owner));
			}
			else if (splitMoved) {
				owner.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, owner));
			}
			else if (splitRemoved) {
				owner.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, owner));
			}
		}

		/// <summary>Releases all editor views.</summary>
		internal void ReleaseViews() {
			foreach (EditorView view in this.Views) {
				view.l();
			}
		}

		/// <summary>Activates all editor views.</summary>
		internal void ActivateViews() {
			foreach (EditorView view in this.Views) {
				view.p();
			}
		}

		/// <summary>Occurs when the vertical split location has changed.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		internal void UpdateVerticalSplit(SyntaxEditor owner) {
			Double verticalSplitPercentage;

			bool splitAdded = false;
			bool splitMoved = false;
			bool splitRemoved = false;

			// As with the horizontal split, nothing is done until a view exists.
			if (!this.HasViews) {
				return;
			}

			verticalSplitPercentage = owner.VerticalSplitPercentage;

			if (verticalSplitPercentage == 0) {
				// Close the left views
				splitRemoved = true;
				// UpperLeft is closed before Left so that the check for a horizontal split still
				// sees the Upper view it pairs with.
				if (this.HasHorizontalSplit) {
					CloseView(owner, EditorViewPlacement.UpperLeft);
				}
				CloseView(owner, EditorViewPlacement.Left);
			}
			else if (this.HasVerticalSplit) {
				splitMoved = true;
			}
			else {
				// Open the left views
				splitAdded = true;
				// Left opens before UpperLeft for the same reason as in the horizontal case:
				// UpperLeft needs both splits present.
				OpenView(owner, EditorViewPlacement.Left);
				if (this.HasHorizontalSplit) {
					OpenView(owner, EditorViewPlacement.UpperLeft);
				}
			}

			// Raise the event
			if (splitAdded) {
				// Set the left editors' first visible position
				this.GetView(EditorViewPlacement.Left).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				if (this.HasHorizontalSplit) {
					this.GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition;
				}
				owner.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, owner));
			}
			else if (splitMoved) {
				owner.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, owner));
			}
			else if (splitRemoved) {
				owner.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, owner));
			}
		}

		/// <summary>Shows all editor views.</summary>
		internal void ShowViews() {
			foreach (EditorView view in this.Views) {
				view.m();
			}
		}

		/// <summary>Refreshes all editor views.</summary>
		internal void RefreshViews() {
			foreach (EditorView view in this.Views) {
				view.q();
			}
			// After each view refreshes, all views are also invalidated in full.
			InvalidateDeletedRange();
		}

		/// <summary>Closes any split views, or creates the default view when no views exist.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		internal void UpdateLayout(SyntaxEditor owner) {
			// With views present this collapses the layout to the default view alone; the default
			// view itself is never closed here.
			if (this.HasViews) {
				if (HasView(EditorViewPlacement.Upper)) {
					CloseView(owner, EditorViewPlacement.Upper);
				}
				if (HasView(EditorViewPlacement.UpperLeft)) {
					CloseView(owner, EditorViewPlacement.UpperLeft);
				}
				if (HasView(EditorViewPlacement.Left)) {
					CloseView(owner, EditorViewPlacement.Left);
				}
			}
			else {
				// With no views at all, the default view is created, which is what later split
				// updates wait for.
				OpenView(owner, EditorViewPlacement.Default);
			}
		}

		/// <summary>Sets the state of all editor views.</summary>
		internal void SetViewsState(Boolean isZoomEnabled, Boolean isStandardZoomRange) {
			foreach (EditorView view in this.Views) {
				view.a(isZoomEnabled, isStandardZoomRange);
			}
		}

		/// <summary>Updates the state of the split controls.</summary>
		/// <param name="owner">The owning <see cref="SyntaxEditor" />.</param>
		internal void UpdateSplitCapabilities(SyntaxEditor owner) {
			if (defaultView != null) {
				// The default view offers a split control only while splitting is allowed and no
				// split of that direction is open yet.
				defaultView.CanSplitHorizontally = owner.CanSplitHorizontally && (owner.HorizontalSplitPercentage == 0);
				defaultView.CanSplitVertically = owner.CanSplitVertically && (owner.VerticalSplitPercentage == 0);
			}

			// Turning off a split capability removes any existing split by setting its percentage
			// to zero; this closes the panes only if the percentage change leads to
			// UpdateHorizontalSplit or UpdateVerticalSplit.
			if (!owner.CanSplitHorizontally) {
				if (this.HasHorizontalSplit) {
					owner.HorizontalSplitPercentage = 0;
				}
			}
			if (!owner.CanSplitVertically) {
				if (this.HasVerticalSplit) {
					owner.VerticalSplitPercentage = 0;
				}
			}
		}

		/// <summary>Gets a value indicating whether an <see cref="EditorView" /> exists at the specified <see cref="EditorViewPlacement" />.</summary>
		/// <param name="placement">The <see cref="EditorViewPlacement" />.</param>
		/// <returns>
		/// <c>true</c> if an <see cref="EditorView" /> exists at <paramref name="placement" />; otherwise <c>false</c>.
		/// </returns>
		private Boolean HasView(EditorViewPlacement placement) {
			return (GetView(placement) != null);
		}

		/// <summary>Gets a collection of editor views.</summary>
		/// <value>A collection of editor views.</value>
		internal ICollection<EditorView> Views {
			get {
				// A new list is built on every read, so callers can iterate it while views are
				// opened or closed; the order is UpperLeft, Upper, Left, Default.
				List<EditorView> views = new List<EditorView>();

				if (upperLeftView != null) {
					views.Add(upperLeftView);
				}
				if (upperView != null) {
					views.Add(upperView);
				}
				if (leftView != null) {
					views.Add(leftView);
				}
				if (defaultView != null) {
					views.Add(defaultView);
				}

				return views;
			}
		}
	}
}
