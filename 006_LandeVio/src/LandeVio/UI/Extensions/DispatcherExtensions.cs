using System;
using System.Windows.Threading;

namespace LandeVio.UI.Extensions
{
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Runs the action on the object's dispatcher thread: at once when already there,
        /// otherwise queued.
        /// </summary>
        public static void Dispatch(this DispatcherObject target, Action action)
        {
            if (target.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                target.Dispatcher.BeginInvoke(action);
            }
        }
    }
}

namespace LandeVio.UI
{
    public static class UriExtensions
    {
        /// <summary>
        /// The path as a URI of the given kind.
        /// </summary>
        public static Uri ToUri(this string path, UriKind kind)
        {
            return new Uri(path, kind);
        }
    }
}
