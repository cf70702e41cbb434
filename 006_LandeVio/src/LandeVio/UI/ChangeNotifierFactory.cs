using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using LandeVio.UI.Core;

namespace LandeVio.UI
{
	/// <summary>
	/// Factory for creating change notifiers.
	/// </summary>
	public sealed class ChangeNotifierFactory
	{
		private readonly Func<PropertyChangedEventHandler> notifier;
		private readonly IDispatcher dispatcher;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChangeNotifierFactory"/> class.
		/// </summary>
		/// <param name="notifier">Method for getting notifier.</param>
		/// <param name="dispatcher">Dispatcher for onvoking notify.</param>
		public ChangeNotifierFactory(Func<PropertyChangedEventHandler> notifier, IDispatcher dispatcher)
		{
			this.notifier = notifier;
			this.dispatcher = dispatcher;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChangeNotifierFactory"/> class.
		/// </summary>
		/// <param name="notifier">Method for getting notifier.</param>
		public ChangeNotifierFactory(Func<PropertyChangedEventHandler> notifier)
		{
			this.notifier = notifier;
			// This must run after Application.Current exists, otherwise it throws a
			// NullReferenceException.
			this.dispatcher = new WindowsDispatcher(Application.Current.Dispatcher);
		}

		/// <summary>
		/// Creates change notifier.
		/// </summary>
		/// <typeparam name="T">Type of notifier variable.</typeparam>
		/// <param name="expression">Expression of notifier. Must be lambda expression.</param>
		/// <returns>New instance of change notifier</returns>
		public ChangeNotifier<T> CreateNotifier<T>(Expression<Func<T>> expression)
		{
			// Every notifier created by this factory shares the same handler source and
			// dispatcher.
			return new ChangeNotifier<T>(expression, this.notifier, this.dispatcher);
		}

		/// <summary>
		/// Creates change notifier.
		/// </summary>
		/// <typeparam name="T">Type of notifier variable.</typeparam>
		/// <param name="expression">Expression of notifier. Must be lambda expression.</param>
		/// <param name="initalValue">Initial value of notifier.</param>
		/// <returns>New instance of change notifier with specified initial value.</returns>
		public ChangeNotifier<T> CreateNotifier<T>(Expression<Func<T>> expression, T initalValue)
		{
			// The initial value is stored without raising a change notification.
			return new ChangeNotifier<T>(expression, this.notifier, this.dispatcher, initalValue);
		}
	}
}
