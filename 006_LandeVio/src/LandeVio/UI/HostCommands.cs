/*
 * Holds one shared Prism CompositeCommand for shutdown, on which child commands can be registered.
 */
using Microsoft.Practices.Prism.Commands;

namespace LandeVio.UI
{
    public static class HostCommands
    {
        /// <summary>
        /// Static and readonly, so every caller gets this same instance.
        /// </summary>
        readonly static CompositeCommand shutdownCommand = new CompositeCommand();
        public static CompositeCommand ShutdownCommand
        {
            get { return shutdownCommand; }
        }
    }
}
