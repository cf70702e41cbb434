// Stands in for the wizard controls of the Quanenia wizard library (namespace
// QuaneniaSoftware.Windows.Controls.Wizard), in plain WPF: a Wizard shows one WizardPage at a time
// with Back, Next, Finish and Cancel buttons. Moving between pages raises SelectedPageChanging,
// whose handlers may cancel the move; Finish and Cancel raise the events of the same names.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.Wizard
{
	/// <summary>One page of a wizard; Header is shown above its content.</summary>
	public class WizardPage : HeaderedContentControl
	{
	}

	/// <summary>Event data for a move between wizard pages; Cancel keeps the wizard on the old page.</summary>
	public class WizardSelectedPageChangeEventArgs : EventArgs
	{
		public WizardSelectedPageChangeEventArgs(WizardPage oldSelectedPage)
		{
			OldSelectedPage = oldSelectedPage;
		}

		public WizardPage OldSelectedPage { get; private set; }

		public bool Cancel { get; set; }
	}

	[ContentProperty("Items")]
	public class Wizard : Border
	{
		private readonly ContentPresenter presenter = new ContentPresenter();
		private readonly Button backButton = new Button { Content = "< Back", MinWidth = 75, Margin = new Thickness(4) };
		private readonly Button nextButton = new Button { Content = "Next >", MinWidth = 75, Margin = new Thickness(4), IsDefault = true };
		private readonly Button finishButton = new Button { Content = "Finish", MinWidth = 75, Margin = new Thickness(4) };
		private readonly Button cancelButton = new Button { Content = "Cancel", MinWidth = 75, Margin = new Thickness(4), IsCancel = true };
		private int selectedIndex = -1;

		public Wizard()
		{
			Items = new ObservableCollection<WizardPage>();
			Items.CollectionChanged += (s, e) =>
			{
				if (selectedIndex < 0 && Items.Count > 0)
				{
					selectedIndex = 0;
				}
				ShowSelectedPage();
			};

			backButton.Click += (s, e) => MoveTo(selectedIndex - 1);
			nextButton.Click += (s, e) => MoveTo(selectedIndex + 1);
			finishButton.Click += (s, e) => { if (Finish != null) Finish(this, new RoutedEventArgs()); };
			cancelButton.Click += (s, e) => { if (Cancel != null) Cancel(this, new RoutedEventArgs()); };

			var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
			buttons.Children.Add(backButton);
			buttons.Children.Add(nextButton);
			buttons.Children.Add(finishButton);
			buttons.Children.Add(cancelButton);
			var root = new DockPanel();
			DockPanel.SetDock(buttons, Dock.Bottom);
			root.Children.Add(buttons);
			root.Children.Add(presenter);
			Child = root;
			ShowSelectedPage();
		}

		/// <summary>Raised when the user clicks Finish.</summary>
		public event RoutedEventHandler Finish;

		/// <summary>Raised when the user clicks Cancel.</summary>
		public event RoutedEventHandler Cancel;

		/// <summary>Raised before the wizard moves to another page; a handler can cancel the move.</summary>
		public event EventHandler<WizardSelectedPageChangeEventArgs> SelectedPageChanging;

		public ObservableCollection<WizardPage> Items { get; private set; }

		private WizardPage SelectedPage
		{
			get { return selectedIndex >= 0 && selectedIndex < Items.Count ? Items[selectedIndex] : null; }
		}

		/// <summary>Moves to the page at index unless it is out of range or a SelectedPageChanging handler cancels.</summary>
		private void MoveTo(int index)
		{
			if (index < 0 || index >= Items.Count || index == selectedIndex)
			{
				return;
			}
			var args = new WizardSelectedPageChangeEventArgs(SelectedPage);
			if (SelectedPageChanging != null)
			{
				SelectedPageChanging(this, args);
			}
			if (!args.Cancel)
			{
				selectedIndex = index;
				ShowSelectedPage();
			}
		}

		private void ShowSelectedPage()
		{
			presenter.Content = SelectedPage;
			backButton.IsEnabled = selectedIndex > 0;
			nextButton.IsEnabled = selectedIndex >= 0 && selectedIndex < Items.Count - 1;
			finishButton.IsEnabled = Items.Count > 0 && selectedIndex == Items.Count - 1;
		}
	}
}
