using System;

using Common.Logging;

namespace LandeVio.UI.Interception
{
   /// <summary>
   /// Represents a designer property.
   /// </summary>
   public sealed class DesignerProperty<TSource, TValue> where TSource : class
   {
      #region Fields

      /// <summary>
      /// The name of source.
      /// </summary>
      private readonly string m_sourceName;

      /// <summary>
      /// A default value.
      /// </summary>
      private readonly TValue m_defaultValue;

      /// <summary>
      /// A getter.
      /// </summary>
      private readonly Func<TSource, TValue> m_getFunc;

      /// <summary>
      /// A setter.
      /// </summary>
      private readonly Action<TSource, TValue> m_setAction;

      /// <summary>
      /// Name.
      /// </summary>
      private string m_name;

      /// <summary>
      /// One logger is shared by all instances of each closed generic type.
      /// </summary>
      private static readonly ILog _log = LogManager.GetCurrentClassLogger();

      #endregion



      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="DesignerProperty{TSource, TValue}"/> class.
      /// </summary>
      /// <param name="name">The designer property name.</param>
      /// <param name="getFunc">The getter delegate.</param>
      /// <param name="setAction">The setter delegate.</param>
      /// <exception cref="ArgumentNullException">
      /// Parameter <paramref name="name"/> is <see langword="null"/>.<br/>
      /// Parameter <paramref name="getFunc"/> is <see langword="null"/>.<br/>
      /// Parameter <paramref name="setAction"/> is <see langword="null"/>.
      /// </exception>
      public DesignerProperty(string name, Func<TSource, TValue> getFunc, Action<TSource, TValue> setAction)
         : this(name, default(TValue), getFunc, setAction)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="DesignerProperty{TSource, TValue}"/> class.
      /// </summary>
      /// <param name="name">The designer property name.</param>
      /// <param name="defaultValue">The default value.</param>
      /// <param name="getFunc">The getter delegate.</param>
      /// <param name="setAction">The setter delegate.</param>
      /// <exception cref="ArgumentNullException">
      /// Parameter <paramref name="name"/> is <see langword="null"/>.<br/>
      /// Parameter <paramref name="getFunc"/> is <see langword="null"/>.<br/>
      /// Parameter <paramref name="setAction"/> is <see langword="null"/>.
      /// </exception>
      public DesignerProperty(string name, TValue defaultValue, Func<TSource, TValue> getFunc, Action<TSource, TValue> setAction)
      {
         #region Contracts

         if (name == null)
         {
            throw new ArgumentNullException("name");
         }

         if (getFunc == null)
         {
            throw new ArgumentNullException("getFunc");
         }

         if (setAction == null)
         {
            throw new ArgumentNullException("setAction");
         }

         #endregion

         // The constructor checks its arguments before assigning anything, so a failed
         // construction leaves no partly filled instance.
         Name = name;
         // Only the short type name is kept, for log messages.
         m_sourceName = typeof(TSource).Name;
         m_defaultValue = defaultValue;
         m_getFunc = getFunc;
         m_setAction = setAction;
      }

      #endregion



      #region Properties

      /// <summary>
      /// Gets a name.
      /// </summary>
      /// <value>A name.</value>
      public string Name
      {
         get
         {
            return m_name;
         }

         private set
         {
            m_name = value;
         }
      }

      #endregion



      #region Methods

      /// <summary>
      /// Gets a value from the source.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <returns>A value.</returns>
      public TValue Get(TSource source)
      {
         if (source == null)
         {
            // A null source is logged and answered with the stored default, default(TValue) when
            // none was given, instead of throwing.
            _log.Warn(m => m("Attempted to get designer property '{0}' of null instance '{1}' - returning default value", Name, m_sourceName));
            return m_defaultValue;
         }

         // Whatever the getter delegate throws reaches the caller unchanged.
         return m_getFunc(source);
      }

      /// <summary>
      /// Sets a value in the source.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="value">A value.</param>
      public void Set(TSource source, TValue value)
      {
         if (source == null)
         {
            // A set on a null source is only logged. The value is dropped and nothing is thrown.
            _log.Warn(m => m("Attempted to set designer property '{0}' of null instance", Name));
         }

         if (source != null)
         {
            m_setAction(source, value);
         }
      }

      #endregion
   }
}
