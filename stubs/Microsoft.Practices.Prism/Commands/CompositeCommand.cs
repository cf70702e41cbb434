// Stand-in for Prism 4's CompositeCommand (Microsoft.Practices.Prism.Commands): the type of
// LandeVio.UI.HostCommands.ShutdownCommand. No LandeVio file registers a command with it, so it
// holds none: it cannot execute and executing it runs nothing.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
	public class CompositeCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		/// <summary>False: a composite command can execute only when it holds commands.</summary>
		public bool CanExecute(object parameter)
		{
			return false;
		}

		/// <summary>Runs the held commands: none.</summary>
		public void Execute(object parameter)
		{
		}
	}
}
