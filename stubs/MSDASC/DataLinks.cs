// Stand-in for the OLE DB service components' Data Links dialog (MSDASC.DataLinks): PromptNew asks
// for a connection string in a small WPF window, lets the user test it (through the ADODB
// stand-in over System.Data OleDb/ODBC) and returns an ADODB.Connection holding it, or null when
// the user cancels.
using System;
using System.Windows;
using System.Windows.Controls;

namespace MSDASC
{
	public class DataLinks
	{
		/// <summary>Shows the prompt; returns a closed ADODB.Connection with the entered string, or null.</summary>
		public object PromptNew()
		{
			var input = new TextBox { AcceptsReturn = false, MinWidth = 420, Margin = new Thickness(0, 4, 0, 8) };
			var status = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 420 };
			var test = new Button { Content = "Test", MinWidth = 75, Margin = new Thickness(0, 0, 8, 0) };
			var ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true, Margin = new Thickness(0, 0, 8, 0) };
			var cancel = new Button { Content = "Cancel", MinWidth = 75, IsCancel = true };

			var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
			buttons.Children.Add(test);
			buttons.Children.Add(ok);
			buttons.Children.Add(cancel);
			var panel = new StackPanel { Margin = new Thickness(12) };
			panel.Children.Add(new TextBlock { Text = "Connection string (OLE DB, e.g. Provider=...;Data Source=..., or ODBC, e.g. DSN=...):" });
			panel.Children.Add(input);
			panel.Children.Add(status);
			panel.Children.Add(buttons);

			var window = new Window
			{
				Title = "Data Link Properties",
				Content = panel,
				SizeToContent = SizeToContent.WidthAndHeight,
				ResizeMode = ResizeMode.NoResize,
				WindowStartupLocation = WindowStartupLocation.CenterOwner,
				ShowInTaskbar = false
			};
			if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible)
				window.Owner = Application.Current.MainWindow;

			test.Click += (s, e) => status.Text = Test(input.Text);
			ok.Click += (s, e) => window.DialogResult = !string.IsNullOrWhiteSpace(input.Text);
			input.Loaded += (s, e) => input.Focus();

			if (window.ShowDialog() != true)
				return null;
			return new ADODB.Connection { ConnectionString = input.Text.Trim() };
		}

		private static string Test(string connectionString)
		{
			var connection = new ADODB.Connection();
			try
			{
				connection.Open(connectionString.Trim(), "", "", -1);
				return "Test connection succeeded.";
			}
			catch (Exception ex)
			{
				return "Test connection failed: " + ex.Message;
			}
			finally
			{
				connection.Close();
			}
		}
	}
}
