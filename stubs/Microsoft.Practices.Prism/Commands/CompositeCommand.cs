// Stand-in for Prism 4's CompositeCommand (Microsoft.Practices.Prism.Commands): a command that runs
// all registered commands (LandeVio.UI.HostCommands.ShutdownCommand).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
	public class CompositeCommand : ICommand
	{
		private readonly List<ICommand> registeredCommands = new List<ICommand>();

		public event EventHandler CanExecuteChanged;

		public void RegisterCommand(ICommand command)
		{
			if (command == null || command == this)
				throw new ArgumentException("A composite command cannot register null or itself.", "command");
			lock (registeredCommands)
				registeredCommands.Add(command);
			command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
			OnCanExecuteChanged();
		}

		public void UnregisterCommand(ICommand command)
		{
			bool removed;
			lock (registeredCommands)
				removed = registeredCommands.Remove(command);
			if (removed)
			{
				command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
				OnCanExecuteChanged();
			}
		}

		/// <summary>True when at least one command is registered and every one can execute.</summary>
		public bool CanExecute(object parameter)
		{
			ICommand[] commands;
			lock (registeredCommands)
				commands = registeredCommands.ToArray();
			return commands.Length > 0 && commands.All(c => c.CanExecute(parameter));
		}

		public void Execute(object parameter)
		{
			ICommand[] commands;
			lock (registeredCommands)
				commands = registeredCommands.ToArray();
			foreach (ICommand command in commands)
				command.Execute(parameter);
		}

		private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
		{
			OnCanExecuteChanged();
		}

		protected virtual void OnCanExecuteChanged()
		{
			var handler = CanExecuteChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
