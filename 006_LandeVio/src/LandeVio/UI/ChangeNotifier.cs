using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using LandeVio.UI.Core;

namespace LandeVio.UI
{
	/// <summary>
	/// Value changed notifications helper.
	/// </summary>
	/// <typeparam name="TValue">Type of value.</typeparam>
	public sealed class ChangeNotifier<TValue>
	{
		private readonly Func<PropertyChangedEventHandler> notifier;
		private TValue value;
		private readonly IDispatcher Dispatcher;

		/// <summary>
		/// Property changed event arguments.
		/// </summary>
		private readonly PropertyChangedEventArgs eventArgs;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChangeNotifier{TValue}" /> class.
		/// </summary>
		/// <param name="expression">Expression of notifier. Must be lambda expression.</param>
		/// <param name="notifier">Method for getting notifier.</param>
		/// <param name="dispatcher">Dispatcher for onvoking notify.</param>
		/// <exception cref="ArgumentException">Thrown if expression is not a lambda expression.</exception>
		/// <exception cref="ArgumentException">Thrown if expression body is not member expression.</exception>
		/// <exception cref="ArgumentNullException">Thrown if dispatcher is null</exception>
		public ChangeNotifier(Expression<Func<TValue>> expression, Func<PropertyChangedEventHandler> notifier, IDispatcher dispatcher)
		{
			// The expression must be a property or field access such as () => Name; its member
			// name becomes the PropertyChanged argument.
			if (expression.NodeType != ExpressionType.Lambda)
			{
				throw new ArgumentException("Expression type mast be lambda expression.", "expression");
			}

			if (!(expression.Body is MemberExpression))
			{
				throw new ArgumentException("Expression body must be member expression.", "expression");
			}
			if (dispatcher == null)
			{
				// The exception carries no parameter name.
				throw new ArgumentNullException();
			}

			var memberExpression = (MemberExpression)expression.Body;

			this.notifier = notifier;
			this.Dispatcher = dispatcher;
			// The event args are built once and reused for every notification.
			this.eventArgs = new PropertyChangedEventArgs(memberExpression.Member.Name);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChangeNotifier{TValue}" /> class.
		/// </summary>
		/// <param name="expression">Expression of notifier. Must be lambda expression.</param>
		/// <param name="notifier">Method for getting notifier.</param>
		/// <param name="dispatcher">Dispatcher for onvoking notify.</param>
		/// <param name="initialValue">Initial value of notifier.</param>
		/// <exception cref="ArgumentException">Thrown if expression is not a lambda expression.</exception>
		/// <exception cref="ArgumentException">Thrown if expression body is not member expression.</exception>
		/// <exception cref="ArgumentNullException">Thrown if dispatcher is null</exception>
		public ChangeNotifier(Expression<Func<TValue>> expression, Func<PropertyChangedEventHandler> notifier, IDispatcher dispatcher, TValue initialValue)
			: this(expression, notifier, dispatcher)
		{
			this.value = initialValue;
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public TValue Value
		{
			get
			{
				return this.value;
			}

			set
			{
				// Setting an equal value does nothing: no event is raised and nothing is queued.
				if (!EqualityComparer<TValue>.Default.Equals(this.value, value))
				{
					this.value = value;
					// The handler is fetched on every set, so subscribers added after construction
					// are still notified.
					var inpcHandler = this.notifier();

					if (inpcHandler != null)
					{
						// The event is raised asynchronously through the dispatcher, so listeners
						// run later and may already see a newer value; the sender is the target of
						// the notifier delegate.
						this.Dispatcher.BeginInvoke(() => { inpcHandler(this.notifier.Target, this.eventArgs); });
					}
				}
			}
		}
	}
}
