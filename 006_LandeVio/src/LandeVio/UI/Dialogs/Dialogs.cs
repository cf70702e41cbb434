using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using global::App.Printing;
using LandeVio.UI.Core;

namespace LandeVio.UI.Dialogs
{
	/// <summary>
	/// Asks which of several open documents to use; Documents lists them by name.
	/// </summary>
	internal sealed class AssociationDialog : DialogViewModelBase2<DialogFormView>
	{
		private IEnumerable<string> documents;

		public AssociationDialog()
			: base(new DialogFormView())
		{
			OkCommand = new RelayCommand(ConfirmDialog, p => !string.IsNullOrEmpty(SelectedFile));
			CancelDialogCommand = new RelayCommand(CancelDialog);
			var list = new ListBox { MinHeight = 120 };
			list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Documents"));
			list.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedFile"));
			View.SetBody(list);
		}

		public override string Title { get { return LandeVio.UI.Core.Resources.Strings.General.ApplicationName; } }

		public IEnumerable<string> Documents
		{
			get { return documents; }
			set { documents = value; OnPropertyChanged("Documents"); }
		}

		public string SelectedFile { get; set; }

		public string SelectedDocumentTitle { get { return SelectedFile; } }

		public ICommand OkCommand { get; private set; }

		public ICommand CancelDialogCommand { get; private set; }
	}

	/// <summary>
	/// Asks the layout of a new pre-made (streamlined) design: rows, columns, double sided, reverse
	/// side rotated, and whether a data table opens with it.
	/// </summary>
	internal sealed class PreMadeTemplateDialog : DialogViewModelBase2<DialogFormView>
	{
		public PreMadeTemplateDialog()
			: base(new DialogFormView())
		{
			PreMadeTemplateRows = 1;
			PreMadeTemplateColumns = 1;
			OkCommand = new RelayCommand(ConfirmDialog, p => PreMadeTemplateRows > 0 && PreMadeTemplateColumns > 0);
			CancelDialogCommand = new RelayCommand(CancelDialog);
			var panel = new StackPanel();
			panel.Children.Add(DialogFormView.Field("Rows", "PreMadeTemplateRows"));
			panel.Children.Add(DialogFormView.Field("Columns", "PreMadeTemplateColumns"));
			panel.Children.Add(DialogFormView.Check("Double sided", "PreMadeTemplateDoubleSided"));
			panel.Children.Add(DialogFormView.Check("Rotate reverse side", "PreMadeTemplateRotateReverseSide"));
			panel.Children.Add(DialogFormView.Check("New data table", "ShouldCreateNewTable"));
			View.SetBody(panel);
		}

		public int PreMadeTemplateRows { get; set; }

		public int PreMadeTemplateColumns { get; set; }

		public bool PreMadeTemplateDoubleSided { get; set; }

		public bool PreMadeTemplateRotateReverseSide { get; set; }

		public bool ShouldCreateNewTable { get; set; }

		public ICommand OkCommand { get; private set; }

		public ICommand CancelDialogCommand { get; private set; }
	}

	/// <summary>
	/// Tells the user that the update check has finished.
	/// </summary>
	internal sealed class ModalDialog : DialogViewModelBase2<DialogFormView>
	{
		public ModalDialog()
			: base(new DialogFormView())
		{
			OkCommand = new RelayCommand(ConfirmDialog);
			CancelDialogCommand = new RelayCommand(CancelDialog);
			View.SetBody(new TextBlock { Text = "The update check has finished.", Margin = new Thickness(4) });
		}

		public ICommand OkCommand { get; private set; }

		public ICommand CancelDialogCommand { get; private set; }
	}

	/// <summary>
	/// Edits a date format string, showing the current date in that format.
	/// </summary>
	internal sealed class DateFormatDialog : DialogViewModelBase2<DialogFormView>
	{
		private string formatString;

		public DateFormatDialog(string formatString)
			: base(new DialogFormView())
		{
			this.formatString = formatString;
			OkCommand = new RelayCommand(ConfirmDialog, p => Preview != null);
			CancelDialogCommand = new RelayCommand(CancelDialog);
			var panel = new StackPanel();
			var box = new TextBox { MinWidth = 200 };
			box.SetBinding(TextBox.TextProperty, new Binding("FormatString") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			var preview = new TextBlock { Margin = new Thickness(0, 6, 0, 0) };
			preview.SetBinding(TextBlock.TextProperty, new Binding("Preview"));
			panel.Children.Add(box);
			panel.Children.Add(preview);
			View.SetBody(panel);
		}

		public string FormatString
		{
			get { return formatString; }
			set
			{
				formatString = value;
				OnPropertyChanged("FormatString");
				OnPropertyChanged("Preview");
			}
		}

		/// <summary>
		/// Today's date in the format; null when the format is not valid.
		/// </summary>
		public string Preview
		{
			get
			{
				try
				{
					return DateTime.Now.ToString(formatString ?? string.Empty, CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
					return null;
				}
			}
		}

		public ICommand OkCommand { get; private set; }

		public ICommand CancelDialogCommand { get; private set; }
	}

	/// <summary>
	/// The body of a simple dialog with OK and Cancel buttons bound to OkCommand and
	/// CancelDialogCommand.
	/// </summary>
	internal sealed class DialogFormView : DockPanel
	{
		private readonly ContentControl body = new ContentControl { Margin = new Thickness(8) };

		public DialogFormView()
		{
			MinWidth = 280;
			var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
			var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
			ok.SetBinding(Button.CommandProperty, new Binding("OkCommand"));
			var cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
			cancel.SetBinding(Button.CommandProperty, new Binding("CancelDialogCommand"));
			buttons.Children.Add(ok);
			buttons.Children.Add(cancel);
			SetDock(buttons, Dock.Bottom);
			Children.Add(buttons);
			Children.Add(body);
		}

		public void SetBody(UIElement content)
		{
			body.Content = content;
		}

		public static UIElement Field(string label, string path)
		{
			var panel = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
			var text = new TextBlock { Text = label, Width = 120, VerticalAlignment = VerticalAlignment.Center };
			SetDock(text, Dock.Left);
			var box = new TextBox();
			box.SetBinding(TextBox.TextProperty, new Binding(path));
			panel.Children.Add(text);
			panel.Children.Add(box);
			return panel;
		}

		public static UIElement Check(string label, string path)
		{
			var box = new CheckBox { Content = label, Margin = new Thickness(0, 2, 0, 2) };
			box.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding(path));
			return box;
		}
	}

	/// <summary>
	/// Asks for a line of text.
	/// </summary>
	public sealed class TextInputDialog : Window
	{
		private readonly TextBox box = new TextBox { MinWidth = 260, Margin = new Thickness(8) };

		public TextInputDialog()
		{
			Title = LandeVio.UI.Core.Resources.Strings.General.ApplicationName;
			SizeToContent = SizeToContent.WidthAndHeight;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			ResizeMode = ResizeMode.NoResize;
			Owner = Application.Current != null ? Application.Current.MainWindow : null;
			var panel = new DockPanel();
			var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
			var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75 };
			ok.Click += (s, e) => DialogResult = true;
			buttons.Children.Add(ok);
			buttons.Children.Add(new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) });
			DockPanel.SetDock(buttons, Dock.Bottom);
			panel.Children.Add(buttons);
			panel.Children.Add(box);
			Content = panel;
		}

		public string Text
		{
			get { return box.Text; }
			set { box.Text = value; }
		}
	}
}
