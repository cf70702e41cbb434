// Stand-in for Prism 4's event aggregation (Microsoft.Practices.Prism.Events): written from the
// LandeVio callers (GetEvent<T>(), Subscribe with/without ThreadOption.UIThread, Publish, Unsubscribe).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Events
{
	/// <summary>Where a subscriber is called: on the publishing thread or posted to the UI dispatcher.</summary>
	public enum ThreadOption
	{
		PublisherThread,
		UIThread
	}

	/// <summary>Handle returned by Subscribe; identifies one subscription.</summary>
	public sealed class SubscriptionToken
	{
	}

	public interface IEventAggregator
	{
		TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
	}

	/// <summary>Holds one event instance per event type, created on first request.</summary>
	public class EventAggregator : IEventAggregator
	{
		private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

		public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
		{
			lock (events)
			{
				EventBase existing;
				if (!events.TryGetValue(typeof(TEventType), out existing))
				{
					existing = new TEventType();
					events[typeof(TEventType)] = existing;
				}
				return (TEventType)existing;
			}
		}
	}

	/// <summary>Base of all aggregated events (the constraint of IEventAggregator.GetEvent).</summary>
	public abstract class EventBase
	{
	}

	/// <summary>
	/// An event with a payload of type T. Subscribers are held by weak reference to the delegate's
	/// target, so an object that never unsubscribes stops receiving the event once it is collected.
	/// </summary>
	public class CompositePresentationEvent<TPayload> : EventBase
	{
		private readonly List<Subscription> subscriptions = new List<Subscription>();

		public SubscriptionToken Subscribe(Action<TPayload> action)
		{
			return Subscribe(action, ThreadOption.PublisherThread);
		}

		public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
		{
			if (action == null)
				throw new ArgumentNullException("action");
			var subscription = new Subscription(action, threadOption == ThreadOption.UIThread ? CreateUIThreadPoster() : null);
			lock (subscriptions)
				subscriptions.Add(subscription);
			return subscription.Token;
		}

		/// <summary>Removes the subscription made with an equal delegate (same target and method).</summary>
		public void Unsubscribe(Action<TPayload> subscriber)
		{
			lock (subscriptions)
			{
				subscriptions.RemoveAll(s => s.IsDead || s.Matches(subscriber));
			}
		}

		/// <summary>Calls every live subscriber; UIThread subscribers are posted to their dispatcher.</summary>
		public virtual void Publish(TPayload payload)
		{
			var targets = new List<KeyValuePair<Action<TPayload>, Action<Action<TPayload>, TPayload>>>();
			lock (subscriptions)
			{
				subscriptions.RemoveAll(s => s.IsDead);
				foreach (var s in subscriptions)
				{
					var action = s.GetAction();
					if (action != null)
						targets.Add(new KeyValuePair<Action<TPayload>, Action<Action<TPayload>, TPayload>>(action, s.Poster));
				}
			}
			foreach (var target in targets)
			{
				if (target.Value != null)
					target.Value(target.Key, payload);
				else
					target.Key(payload);
			}
		}

		/// <summary>
		/// Posts a call to the application's dispatcher (or this thread's when there is no
		/// application). Kept apart so that publisher-thread events never load WPF assemblies.
		/// </summary>
		private static Action<Action<TPayload>, TPayload> CreateUIThreadPoster()
		{
			Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
			return (action, payload) => dispatcher.BeginInvoke(action, payload);
		}

		private sealed class Subscription
		{
			private readonly WeakReference target;
			private readonly MethodInfo method;
			private readonly Action<TPayload> staticAction;

			public Subscription(Action<TPayload> action, Action<Action<TPayload>, TPayload> poster)
			{
				Poster = poster;
				Token = new SubscriptionToken();
				method = action.Method;
				if (action.Target == null)
					staticAction = action;
				else
					target = new WeakReference(action.Target);
			}

			public SubscriptionToken Token { get; private set; }
			public Action<Action<TPayload>, TPayload> Poster { get; private set; }

			public bool IsDead
			{
				get { return staticAction == null && !target.IsAlive; }
			}

			public Action<TPayload> GetAction()
			{
				if (staticAction != null)
					return staticAction;
				object instance = target.Target;
				if (instance == null)
					return null;
				return (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), instance, method);
			}

			public bool Matches(Action<TPayload> action)
			{
				if (action == null || action.Method != method)
					return false;
				return staticAction != null ? action.Target == null : ReferenceEquals(target.Target, action.Target);
			}
		}
	}
}
