/*
 * Exposes the text collected by a MessageViewAppender as the read-only Messages property of the
 * messages tool window. The text is copied when the view model is built and again each time the
 * appender reports a "Messages" change, and that change is then raised under the same name so
 * bindings refresh.
 */
using System.ComponentModel;
using Microsoft.Practices.Unity;
using LandeVio.UI.Logging;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class MessageViewModel : DockingWindowViewModelBase<MessageView>
    {
        private readonly MessageViewAppender _appender;
        private string _messages;

        public MessageViewModel(IUnityContainer container, IDockSiteViewModel IDockSiteViewModel, MessageViewAppender appender)
            : base(container, new MessageView(IDockSiteViewModel.View))
        {
            _appender = appender;
            _appender.PropertyChanged += OnAppenderPropertyChanged;
            _messages = appender.Messages;
        }

        private void OnAppenderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes from the appender leave the cached text untouched.
            if (e.PropertyName == "Messages")
            {
                _messages = _appender.Messages;
                OnPropertyChanged("Messages");
            }
        }

        public string Messages
        {
            get { return _messages; }
        }

        protected override string ViewName
        {
            get { return LandeVio.UI.Core.Resources.Strings.General.ToolWindowMessages; }
        }
    }
}
