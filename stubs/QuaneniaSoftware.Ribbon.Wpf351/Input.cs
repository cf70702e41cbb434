// Stands in for the command parameters of the Quanenia ribbon library (namespace
// QuaneniaSoftware.Windows.Controls.Ribbon.Input): objects a ribbon control passes to its command.
// On CanExecute the command handler fills in the state to show (IsChecked, UpdatedValue) and sets
// Handled; on Execute the parameter carries the value the user chose.
using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input
{
	/// <summary>Parameter of a command whose control shows a checked state.</summary>
	public interface ICheckableCommandParameter
	{
		bool Handled { get; set; }

		bool IsChecked { get; set; }
	}

	/// <summary>Parameter of a command whose control shows and picks a value.</summary>
	public interface IValueCommandParameter
	{
		bool Handled { get; set; }

		/// <summary>The value chosen in the control.</summary>
		object Value { get; }

		/// <summary>Set by the CanExecute handler: the value the control should show.</summary>
		object UpdatedValue { get; set; }
	}

	/// <summary>What a value command is asked to do.</summary>
	public enum ValueCommandParameterAction
	{
		/// <summary>Apply the value.</summary>
		Execute,
		/// <summary>Show the value as a live preview.</summary>
		Preview
	}

	/// <summary>The checked-state parameter a ribbon toggle button passes; it reports IsChecked changes to its control.</summary>
	public class CheckableCommandParameter : ICheckableCommandParameter
	{
		private bool isChecked;

		public bool Handled { get; set; }

		public bool IsChecked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				if (IsCheckedChanged != null)
				{
					IsCheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler IsCheckedChanged;
	}

	/// <summary>A value parameter of type T.</summary>
	public class ValueCommandParameter<T> : IValueCommandParameter
	{
		public ValueCommandParameterAction Action { get; set; }

		public bool Handled { get; set; }

		public T Value { get; set; }

		/// <summary>The value last shown as a preview.</summary>
		public T PreviewValue { get; set; }

		public T UpdatedValue { get; set; }

		object IValueCommandParameter.Value
		{
			get { return Value; }
		}

		object IValueCommandParameter.UpdatedValue
		{
			get { return UpdatedValue; }
			set
			{
				if (value is T)
				{
					UpdatedValue = (T) value;
				}
				else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
				{
					UpdatedValue = (T) Convert.ChangeType(value, typeof(T));
				}
				else
				{
					UpdatedValue = default(T);
				}
			}
		}
	}

	public class FontFamilyValueCommandParameter : ValueCommandParameter<FontFamily>
	{
	}

	public class DoubleValueCommandParameter : ValueCommandParameter<double>
	{
	}

	public class BrushValueCommandParameter : ValueCommandParameter<Brush>
	{
	}
}
