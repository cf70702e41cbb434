using System.ComponentModel;
using System.Text;
using log4net.Core;

namespace LandeVio.UI.Logging
{
   /// <summary>
   /// Represents an appender for message view.
   /// </summary>
   public sealed class MessageViewAppender : log4net.Appender.AppenderSkeleton, INotifyPropertyChanged
   {
      #region Fields

      /// <summary>
      /// A PropertyChanged event.
      /// </summary>
      private PropertyChangedEventHandler _propertyChanged;

      /// <summary>
      /// A StringBuilder.
      /// </summary>
      private readonly StringBuilder m_stringBuilder = new StringBuilder();

      #endregion



      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="MessageViewAppender"/> class.
      /// </summary>
      public MessageViewAppender()
      {
      }

      #endregion


      #region Methods

      /// <summary>
      /// Appends logging.
      /// </summary>
      /// <param name="loggingEvent">The logging event.</param>
      protected override void Append(LoggingEvent loggingEvent)
      {
         // The layout rendering is used as is. If the layout writes no line terminator,
         // consecutive messages run together.
         var renderedText = RenderLoggingEvent(loggingEvent);
         // The buffer only ever grows. Nothing in this class trims or clears it.
         lock (m_stringBuilder)
         {
            m_stringBuilder.Append(renderedText);
         }
         // Raised for every event, so a bound view re-reads the whole accumulated text on each
         // message.
         OnPropertyChanged("Messages");
      }

      /// <summary>
      /// Raises a PropertyChanged event.
      /// </summary>
      /// <param name="name">A property name.</param>
      private void OnPropertyChanged(string name)
      {
         // Copying to a local first means a handler removed on another thread between the check
         // and the call cannot cause a null invocation.
         var propertyChanged = _propertyChanged;
         if (propertyChanged != null)
         {
            propertyChanged(this, new PropertyChangedEventArgs(name));
         }
      }
      #endregion


      #region Properties

      /// <summary>
      /// Gets messages.
      /// </summary>
      /// <value>
      /// The messages.
      /// </value>
      public string Messages
      {
         get
         {
            // Builds a new string from the entire buffer on every read.
            lock (m_stringBuilder)
            {
               return m_stringBuilder.ToString();
            }
         }
      }

      #endregion

      /// <summary>
      /// Occurs when a property value changes.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged
      {
         // Explicit accessors keep the handlers in a named field that OnPropertyChanged invokes
         // directly.
         add
         {
            _propertyChanged += value;
         }

         remove
         {
            _propertyChanged -= value;
         }
      }
   }
}
