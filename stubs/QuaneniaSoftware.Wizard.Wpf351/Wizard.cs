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
		public WizardSelectedPageChangeEventArgs(WizardPage oldSelectedPage, WizardPage newSelectedPage)
		{
			OldSelectedPage = oldSelectedPage;
			NewSelectedPage = newSelectedPage;
		}

		public WizardPage OldSelectedPage { get; private set; }

		public WizardPage NewSelectedPage { get; private set; }

		public bool Cancel { get; set; }
	}

	[ContentProperty("Items")]
	public class Wizard : Border
	{
		public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
			"SelectedIndex", typeof(int), typeof(Wizard), new FrameworkPropertyMetadata(-1, (d, e) => ((Wizard) d).ShowSelectedPage()));

		private readonly ContentPresenter presenter = new ContentPresenter();
		private readonly Button backButton = new Button { Content = "< Back", MinWidth = 75, Margin = new Thickness(4) };
		private readonly Button nextButton = new Button { Content = "Next >", MinWidth = 75, Margin = new Thickness(4), IsDefault = true };
		private readonly Button finishButton = new Button { Content = "Finish", MinWidth = 75, Margin = new Thickness(4) };
		private readonly Button cancelButton = new Button { Content = "Cancel", MinWidth = 75, Margin = new Thickness(4), IsCancel = true };

		public Wizard()
		{
			Items = new ObservableCollection<WizardPage>();
			Items.CollectionChanged += (s, e) =>
			{
				if (SelectedIndex < 0 && Items.Count > 0)
				{
					SelectedIndex = 0;
				}
				else
				{
					ShowSelectedPage();
				}
			};

			backButton.Click += (s, e) => MoveTo(SelectedIndex - 1);
			nextButton.Click += (s, e) => MoveTo(SelectedIndex + 1);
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

		/// <summary>Raised after the wizard moved to another page.</summary>
		public event EventHandler SelectedPageChanged;

		public ObservableCollection<WizardPage> Items { get; private set; }

		public int SelectedIndex
		{
			get { return (int) GetValue(SelectedIndexProperty); }
			set { SetValue(SelectedIndexProperty, value); }
		}

		public WizardPage SelectedPage
		{
			get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; }
			set { MoveTo(Items.IndexOf(value)); }
		}

		/// <summary>Moves to the page at index unless it is out of range or a SelectedPageChanging handler cancels.</summary>
		public bool MoveTo(int index)
		{
			if (index < 0 || index >= Items.Count || index == SelectedIndex)
			{
				return false;
			}
			var args = new WizardSelectedPageChangeEventArgs(SelectedPage, Items[index]);
			if (SelectedPageChanging != null)
			{
				SelectedPageChanging(this, args);
			}
			if (args.Cancel)
			{
				return false;
			}
			SelectedIndex = index;
			if (SelectedPageChanged != null)
			{
				SelectedPageChanged(this, EventArgs.Empty);
			}
			return true;
		}

		private void ShowSelectedPage()
		{
			presenter.Content = SelectedPage;
			backButton.IsEnabled = SelectedIndex > 0;
			nextButton.IsEnabled = SelectedIndex >= 0 && SelectedIndex < Items.Count - 1;
			finishButton.IsEnabled = Items.Count > 0 && SelectedIndex == Items.Count - 1;
		}
	}
}
