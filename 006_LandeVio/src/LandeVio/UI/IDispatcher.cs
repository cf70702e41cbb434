using System;

namespace LandeVio.UI
{
    /// <summary>
    /// Lets callers queue work onto the UI thread without depending on WPF types directly.
    /// </summary>
    public interface IDispatcher
    {
        void BeginInvoke(Action action);
    }
}
