#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

/// <summary>
/// Provides IntelliPrompt functionality for a <see cref="SyntaxEditor"/>.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
internal class IntelliPromptSessionManager : IIntelliPromptManager {
	private IntelliPromptSessionManager.FocusLossWatcher activityManager;	// Activity manager
	private IntelliPromptSessionCollection sessions;						// The session objects

	/// <summary>
	/// Initializes a new instance of the IntelliPromptSessionManager class.
	/// </summary>
	internal IntelliPromptSessionManager() {
		this.sessions = new IntelliPromptSessionCollection();
		this.sessions.ItemAdded += new EventHandler<CollectionChangeEventArgs<IIntelliPromptSession>>(this.OnSessionsItemAddedOrRemoved);
		this.sessions.ItemRemoved += new EventHandler<CollectionChangeEventArgs<IIntelliPromptSession>>(this.OnSessionsItemAddedOrRemoved);
	}

	/// <summary>
	/// Returns whether a session is active that cares about getting focus changed events.
	/// </summary>
	/// <returns>
	/// <b>true</b> if a session is active and cares about getting focus changed events; otherwise, <b>false</b>.
	/// </returns>
	private bool GetIsClosesOnLostFocusActive() {
		foreach (IIntelliPromptSession session in this.sessions) {
			if (session.ClosesOnLostFocus)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Gets the <see cref="SyntaxEditor"/> associated with this manager.
	/// </summary>
	/// <returns>
	/// A <see cref="SyntaxEditor"/>.
	/// </returns>
	private SyntaxEditor GetSyntaxEditor() {
		foreach (IIntelliPromptSession session in this.sessions) {
			if ((session.View != null) && (session.View.SyntaxEditor != null))
				return session.View.SyntaxEditor;
		}

		return null;
	}

	/// <summary>
	/// Called when the focus leaves the editor and its popups.
	/// </summary>
	/// <param name="sender">The sender of the event.</param>
	/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
	private void OnActivityManagerClosed(object sender, EventArgs e) {
		IIntelliPromptSession[] sessionArray = new IIntelliPromptSession[this.sessions.Count];
		this.sessions.CopyTo(sessionArray, 0);
		foreach (IIntelliPromptSession session in sessionArray)
			if ((session.ClosesOnLostFocus) && (session.IsOpen))
				session.Close(true);
	}
	
	/// <summary>
	/// Called when an item is added to or removed from the sessions collection.
	/// </summary>
	/// <param name="sender">The sender of the event.</param>
	/// <param name="e">An <see cref="CollectionChangeEventArgs{T}"/> that contains the event data.</param>
	private void OnSessionsItemAddedOrRemoved(object sender, CollectionChangeEventArgs<IIntelliPromptSession> e) {
		this.UpdateActivityManager();
	}

	/// <summary>
	/// Updates the state of the activity manager.
	/// </summary>
	private void UpdateActivityManager() {
		bool start = this.GetIsClosesOnLostFocusActive();
		if ((this.activityManager != null) == start)
			return;

		if (start) {
			SyntaxEditor syntaxEditor = this.GetSyntaxEditor();
			if (syntaxEditor != null) {
				this.activityManager = new FocusLossWatcher(syntaxEditor);
				this.activityManager.AddClosedHandler(new EventHandler(this.OnActivityManagerClosed));
				if (this.activityManager.HasFocusWithin()) {
					this.activityManager.RaiseClosedIfUnfocused();
					return;
				}
			}
		}

		if (this.activityManager != null) {
			this.activityManager.RemoveClosedHandler(new EventHandler(this.OnActivityManagerClosed));
			this.activityManager.Dispose();
			this.activityManager = null;
		}
	}

	/// <summary>
	/// Closes all sessions.
	/// </summary>
	public void CloseAllSessions() {
		this.sessions.CloseAll();
	}

	/// <summary>
	/// Closes specified sessions.
	/// </summary>
	/// <param name="sessionType">The type of sessions to close.</param>
	public void CloseSessions(IIntelliPromptSessionType sessionType) {
		this.sessions.Close(sessionType, (IIntelliPromptSession)null);
	}

	/// <summary>
	/// Repositions all sessions.
	/// </summary>
	public void RepositionAll() {
		this.sessions.Reposition();
	}

	/// <summary>
	/// Gets the collection of sessions.
	/// </summary>
	/// <value>The collection of sessions.</value>
	public IIntelliPromptSessionCollection Sessions {
		get {
			return this.sessions;
		}
	}

	/// <summary>
	/// Represents a class that watches keyboard focus on behalf of a specific <see cref="SyntaxEditor"/>.
	/// </summary>
	private class FocusLossWatcher : DisposableObject {
		private UIElement deactivityElement;		// Represents the element being monitored for deactivity
		private SyntaxEditor syntaxEditor;			// Represents the editor with which this object is associated
		private EventHandler closed;

		/// <summary>
		/// Adds a handler that is called when the focus leaves the <see cref="SyntaxEditor"/> and its popups.
		/// </summary>
		/// <param name="handler">The handler to add.</param>
		public void AddClosedHandler(EventHandler handler) {
			EventHandler currentEvent;
			EventHandler newEvent;
			do {
				currentEvent = this.closed;
				newEvent = (EventHandler)Delegate.Combine(currentEvent, handler);
			} while (currentEvent != System.Threading.Interlocked.CompareExchange(ref this.closed, newEvent, currentEvent));
		}

		/// <summary>
		/// Removes a handler that is called when the focus leaves the <see cref="SyntaxEditor"/> and its popups.
		/// </summary>
		/// <param name="handler">The handler to remove.</param>
		public void RemoveClosedHandler(EventHandler handler) {
			EventHandler currentEvent;
			EventHandler newEvent;
			do {
				currentEvent = this.closed;
				newEvent = (EventHandler)Delegate.Remove(currentEvent, handler);
			} while (currentEvent != System.Threading.Interlocked.CompareExchange(ref this.closed, newEvent, currentEvent));
		}

		/// <summary>
		/// Initializes a new instance of the FocusLossWatcher class.
		/// </summary>
		/// <param name="syntaxEditor">A <see cref="SyntaxEditor"/> with which this object is associated.</param>
		public FocusLossWatcher(SyntaxEditor syntaxEditor) {
			if (syntaxEditor == null)
				throw new ArgumentNullException("syntaxEditor");

			this.syntaxEditor = syntaxEditor;
		}
		
		/// <summary>
		/// Handles event subscription changes for the element being monitored for deactivity.
		/// </summary>
		/// <param name="newElement">The new element to monitor for deactivity or <b>null</b> to unhook events.</param>
		private void ChangeDeactivityElement(UIElement newElement) {
			if (this.deactivityElement != newElement) {
				// Unsubscribe
				if (this.deactivityElement != null)
					BindingFactory.BeginInvoke<object>(this.deactivityElement, new Action<object>(this.OnDispatcherUnsubscribeFromDeactivityElementLostKeyboardFocus), this.deactivityElement);
				
				// Set new element
				this.deactivityElement = newElement;
				
				// Subscribe
				if (this.deactivityElement != null)
					this.deactivityElement.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.OnDeactivityElementLostKeyboardFocus);
			}
		}
		
		/// <summary>
		/// Called when the deactivity element loses keyboard focus.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A <see cref="KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		private void OnDeactivityElementLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
			this.RaiseClosedIfUnfocused();
		}
		
		/// <summary>
		/// Disposes of the object by disconnecting all listeners and freeing references.
		/// </summary>
		/// <param name="disposing">Whether the object is currently being disposed of.</param>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			
			this.ChangeDeactivityElement(null);
		}

		/// <summary>
		/// Returns whether the keyboard focus is within the <see cref="SyntaxEditor"/> or a popup placed on it.
		/// </summary>
		/// <returns>
		/// <b>true</b> if the keyboard focus is within the <see cref="SyntaxEditor"/> or a popup placed on it; otherwise, <b>false</b>.
		/// </returns>
		public bool HasFocusWithin() {
			// If the focused element is the syntax editor or a child of it...
			if (BindingFactory.IsChildOfFocusedElement(this.syntaxEditor))
				return true;

			UIElement keyboardFocusedElement = BindingFactory.GetFocusedElement() as UIElement;
			if (keyboardFocusedElement == null)
				return false;

			Popup popup = VisualTreeHelperExtended.GetAncestorPopup(keyboardFocusedElement);
			if (popup == null)
				return false;

			// Walk up the chain of popups and check whether one is placed within the syntax editor
			UIElement elementToCheck = popup.PlacementTarget;
			while (elementToCheck != null) {
				if (this.syntaxEditor.IsAncestorOf(elementToCheck))
					return true;

				popup = VisualTreeHelperExtended.GetAncestorPopup(elementToCheck);
				elementToCheck = (popup == null ? null : popup.PlacementTarget);
			}

			return false;
		}

		/// <summary>
		/// Monitors the focused element if the focus is within the editor; otherwise raises the closed handlers.
		/// </summary>
		public void RaiseClosedIfUnfocused() {
			if (this.HasFocusWithin()) {
				UIElement keyboardFocusedElement = BindingFactory.GetFocusedElement() as UIElement;
				if (keyboardFocusedElement != null) {
					this.ChangeDeactivityElement(keyboardFocusedElement);
					return;
				}
			}

			this.ChangeDeactivityElement(null);

			// Call the event
			EventHandler eh = this.closed;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}

		/// <summary>
		/// Unsubscribes from the deactivity element <see cref="UIElement.LostKeyboardFocus"/> event.
		/// </summary>
		/// <param name="arg">The element that was monitored, provided by the dispatcher.</param>
		private void OnDispatcherUnsubscribeFromDeactivityElementLostKeyboardFocus(object arg) {
			((UIElement)arg).LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(this.OnDeactivityElementLostKeyboardFocus);
		}

	} // Class IntelliPromptSessionManager.FocusLossWatcher

} // Class IntelliPromptSessionManager
