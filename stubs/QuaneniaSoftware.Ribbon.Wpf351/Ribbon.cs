// Stands in for the Ribbon control of the Quanenia ribbon library (namespace
// QuaneniaSoftware.Windows.Controls.Ribbon), in plain WPF: an application button that opens the
// ApplicationMenu, a quick access toolbar, and the tabs below them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon
{
	[ContentProperty("Tabs")]
	public class Ribbon : Border
	{
		public static readonly DependencyProperty ApplicationMenuProperty = DependencyProperty.Register(
			"ApplicationMenu", typeof(ApplicationMenu), typeof(Ribbon),
			new FrameworkPropertyMetadata(null, (d, e) => ((Ribbon) d).popup.Child = (UIElement) e.NewValue));

		private readonly TabControl tabControl = new TabControl();
		private readonly ToolBar quickAccessToolBar = new ToolBar();
		private readonly Popup popup = new Popup { StaysOpen = false };

		public Ribbon()
		{
			var applicationButton = new System.Windows.Controls.Button { Content = "File", Padding = new Thickness(8, 2, 8, 2) };
			applicationButton.Click += (s, e) => popup.IsOpen = popup.Child != null;
			popup.PlacementTarget = applicationButton;
			popup.Placement = PlacementMode.Bottom;
			// A click on any button inside the menu closes it.
			popup.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => popup.IsOpen = false));

			var top = new DockPanel();
			DockPanel.SetDock(applicationButton, Dock.Left);
			top.Children.Add(applicationButton);
			top.Children.Add(popup);
			top.Children.Add(quickAccessToolBar);

			var root = new DockPanel();
			DockPanel.SetDock(top, Dock.Top);
			root.Children.Add(top);
			root.Children.Add(tabControl);
			Child = root;
		}

		/// <summary>The menu the application button opens.</summary>
		public ApplicationMenu ApplicationMenu
		{
			get { return (ApplicationMenu) GetValue(ApplicationMenuProperty); }
			set { SetValue(ApplicationMenuProperty, value); }
		}

		/// <summary>The ribbon's tabs (Tab elements).</summary>
		public IList Tabs
		{
			get { return tabControl.Items; }
		}

		/// <summary>
		/// Fills the quick access toolbar from a list of ribbon control names separated by ';' or
		/// new lines: each named button found on a tab gets a button on the toolbar with the same
		/// command, parameter and label. Returns the names that were not found.
		/// </summary>
		public IList<string> DeserializeQuickAccessToolBarItems(string data)
		{
			var failed = new List<string>();
			if (data == null)
			{
				return failed;
			}
			quickAccessToolBar.Items.Clear();
			foreach (string name in data.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).Where(n => n.Length > 0))
			{
				var source = FindNamed(name) as ButtonBase;
				if (source == null)
				{
					failed.Add(name);
					continue;
				}
				var label = source is Controls.Button ? ((Controls.Button) source).Label : source.Content;
				var copy = new System.Windows.Controls.Button
				{
					Content = label is UIElement ? null : label,
					CommandTarget = source.CommandTarget,
					ToolTip = source.ToolTip
				};
				// The source's command may be bound after the toolbar is filled: the copy follows it.
				copy.SetBinding(ButtonBase.CommandProperty, new Binding("Command") { Source = source });
				copy.SetBinding(ButtonBase.CommandParameterProperty, new Binding("CommandParameter") { Source = source });
				quickAccessToolBar.Items.Add(copy);
			}
			return failed;
		}

		private object FindNamed(string name)
		{
			foreach (object tab in tabControl.Items)
			{
				var found = Find(tab as DependencyObject, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static DependencyObject Find(DependencyObject element, string name)
		{
			if (element == null)
			{
				return null;
			}
			var framework = element as FrameworkElement;
			if (framework != null && framework.Name == name)
			{
				return element;
			}
			foreach (object child in LogicalTreeHelper.GetChildren(element))
			{
				var found = Find(child as DependencyObject, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
