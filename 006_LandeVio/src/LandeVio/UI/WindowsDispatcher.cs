/*
 * Implements IDispatcher over a WPF Dispatcher: BeginInvoke queues the action on that dispatcher's
 * thread and returns without waiting for it to run.
 */
using System;
using System.Windows.Threading;

namespace LandeVio.UI {
    public sealed class WindowsDispatcher : IDispatcher {
        private readonly Dispatcher _dispatcher;

        public WindowsDispatcher(Dispatcher dispatcher) {
            _dispatcher = dispatcher;
        }

        public void BeginInvoke(Action action) {
            _dispatcher.BeginInvoke(action);
        }
    }
}
