/*
 * Contract for a designer shape's behavior: select, unselect, create, delete and apply one
 * FormatOptions value, with access to the ISimpleShape it controls.
 */
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.UI.Designer.Shapes;
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
	public interface IBasicBehavior
	{
		void Select();

		void Unselect();

		void Create();

		void Delete();

		ISimpleShape Shape { get; }

		void Format(FormatOptions formatOption, object formatValue);
	}
}
