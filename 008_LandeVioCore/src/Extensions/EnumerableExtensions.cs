namespace LandeVio.Core.Extensions
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Sequence helpers.
	/// </summary>
	public static class EnumerableExtensions
	{
		/// <summary>Runs the action on each item of the sequence, in order.</summary>
		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (T item in items)
			{
				action(item);
			}
		}
	}
}
