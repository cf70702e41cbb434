/*
 * Defines the typed Prism aggregator events that the designer and label views publish and
 * subscribe to, one event class per payload type. It also defines the argument object for
 * view-option changes, and a Stateless helper that runs an exit action only when leaving toward
 * one chosen state. FormatDrawingElementEvent packs its mode and optional context into a single
 * tuple payload so subscribers receive one object.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Stateless;
using LandeVio.UI.Designer;

namespace App.Printing
{
	internal sealed class DesignerElementsChangedEvent : CompositePresentationEvent<DesignerElementCollection>
	{
	}
	internal sealed class SizeChangedEvent : CompositePresentationEvent<Size>
	{
	}
	internal sealed class PointChangedEvent : CompositePresentationEvent<Point>
	{
	}
}
namespace LandeVio.UI.Events
{
	public sealed class FormatDrawingElementEvent : CompositePresentationEvent<Tuple<FormatOptions, object>>
	{
		public FormatDrawingElementEvent()
		{
		}
		public void Publish(FormatOptions mode)
		{
			// The single-argument overload sends a null context, so subscribers must accept a null
			// second item.
			base.Publish(new Tuple<FormatOptions, object>(mode, null));
		}
		public void Publish(FormatOptions mode, object context)
		{
			base.Publish(new Tuple<FormatOptions, object>(mode, context));
		}
	}
	public sealed class LabelTemplateChangedEvent : CompositePresentationEvent<LandeVio.Core.Label.LabelTemplate>
	{
	}
}
namespace LandeVio.UI.Events
{
	public sealed class ZoomScaleChangedEvent : CompositePresentationEvent<double>
	{
	}
}
namespace LandeVio.UI.Events
{
	public sealed class LabelViewOptionChangedEventArgs : EventArgs
	{
		private ViewOptions option;
		private bool newValue;
		public ViewOptions Option
		{
			get
			{
				return this.option;
			}
			private set
			{
				this.option = value;
			}
		}
		public bool NewValue
		{
			get
			{
				return this.newValue;
			}
			private set
			{
				this.newValue = value;
			}
		}
		/// <summary>
		/// Both values are fixed at construction; the private setters keep subscribers from
		/// changing them.
		/// </summary>
		public LabelViewOptionChangedEventArgs(ViewOptions option, bool newValue)
		{
			this.Option = option;
			this.NewValue = newValue;
		}
	}
	public sealed class LabelViewOptionsChangedEvent : CompositePresentationEvent<LabelViewOptionChangedEventArgs>
	{
	}
}
namespace LandeVio.UI.Extensions
{
	public static class StateMachineExtensions
	{
		/// <summary>
		/// Wraps the exit action in a filter and registers it through OnExit, returning the
		/// configuration so calls can be chained.
		/// </summary>
		public static StateMachine<TState, TTrigger>.StateConfiguration OnExitTo<TState, TTrigger>(this StateMachine<TState, TTrigger>.StateConfiguration configuration, TState destination, Action<StateMachine<TState, TTrigger>.Transition> exitAction)
		{
			return configuration.OnExit(delegate(StateMachine<TState, TTrigger>.Transition transition)
			{
				// Exits toward any other state pass through the filter without calling exitAction.
				if (transition.Destination.Equals(destination))
				{
					exitAction(transition);
				}
			});
		}
	}
}
