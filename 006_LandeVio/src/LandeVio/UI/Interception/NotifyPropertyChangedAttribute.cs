/*
 * Applied to a class, this attribute makes Unity interception pass the class's calls through a
 * handler that raises PropertyChanged after a property setter actually changes a value. Before the
 * call goes on, the handler reads the current value through the property's public getter and
 * compares it with the incoming argument. It then runs the rest of the pipeline. Only when that
 * returns no exception and the value differed does it notify. A
 * NotifyPropertyChangedTransparentProxyBase target is told directly; any other target has its
 * PropertyChanged delegate field found by reflection and invoked.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;

using LandeVio.Core.Extensions;

namespace LandeVio.UI.Interception
{
   /// <summary>
   /// Allows to intercept calls to an object.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
   [Serializable]
   public sealed class NotifyPropertyChangedAttribute : HandlerAttribute
   {
      #region Public Methods

      /// <summary>
      /// Creates the call handler.
      /// </summary>
      /// <param name="container">A container.</param>
      /// <returns>A call handler.</returns>
      public override ICallHandler CreateHandler(IUnityContainer container)
      {
         return new NotifyPropertyChangedCallHandler();
      }

      #endregion
   }

   /// <summary>
   /// Intercepts calls to an object.
   /// </summary>
   public sealed class NotifyPropertyChangedCallHandler : ICallHandler
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="NotifyPropertyChangedCallHandler"/> class.
      /// </summary>
      public NotifyPropertyChangedCallHandler()
      {
      }

      #endregion



      #region Public Methods

      /// <summary>
      /// Invokes the specified method input.
      /// </summary>
      /// <param name="input">The method input.</param>
      /// <param name="getNext">The get next.</param>
      /// <returns>An invocation result.</returns>
      public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
      {
         // The comparison has to run before getNext, since afterwards the getter would already
         // return the new value.
         bool shouldNotify = IsSetterOnPropertyWithChangedValue(input);
         IMethodReturn methodReturn = getNext()(input, getNext);
         // A setter that throws raises no notification, and its return passes back unchanged.
         if (methodReturn.Exception == null)
         {
            if (shouldNotify)
            {
               NotifyPropertyChanged(input);
            }
         }

         return methodReturn;
      }

      /// <summary>
      /// Gets or sets the order in which the handler will be executed.
      /// </summary>
      public int Order
      {
         get;
         set;
      }

      #endregion

      private static bool IsSetterOnPropertyWithChangedValue(IMethodInvocation input)
      {
         var method = input.MethodBase;
         // Only special-name methods whose name begins "set_" count, so ordinary methods and
         // getters pass straight through.
         if (!method.IsSpecialName || !method.Name.StartsWith("set_"))
         {
            return false;
         }

         // "set_Title" gives "Title"; an indexer setter gives "Item".
         var targetProperty = method.Name.Substring(4);
         // An indexer setter takes its index arguments first and the new value last.
         var parameters = method.GetParameters();
         // A plain setter has one parameter, so both arrays are empty; a this[int] setter has
         // (int, value), so they hold one entry each.
         var indexTypes = new Type[parameters.Length - 1];
         var indexArguments = new object[parameters.Length - 1];
         for (int i = 0; i < indexTypes.Length; i++)
         {
            indexTypes[i] = parameters[i].ParameterType;
            indexArguments[i] = ((IParameterCollection)input.Arguments)[i];
         }

         var property = method.ReflectedType.GetProperty(targetProperty, parameters[parameters.Length - 1].ParameterType, indexTypes);
         // GetGetMethod() without arguments returns only a public getter, so a property without
         // one never notifies.
         var getter = property.GetGetMethod();
         if (getter == null)
         {
            return false;
         }

         var oldValue = getter.Invoke(input.Target, indexArguments);
         var newValue = ((IParameterCollection)input.Arguments)[parameters.Length - 1];
         // Equals compares boxed values by value: setting 5 over 5 gives false, and no event is
         // raised.
         if (newValue != null)
         {
            return !newValue.Equals(oldValue);
         }
         else
         {
            // With a null new value this is a reference comparison, so it is true only when the
            // old value was non-null.
            return newValue != oldValue;
         }
      }

      private static void NotifyPropertyChanged(IMethodInvocation input)
      {
         var propertyName = input.MethodBase.Name.Substring(4);

         var bindableTarget = input.Target as NotifyPropertyChangedTransparentProxyBase;
         if (bindableTarget != null)
         {
            bindableTarget.OnPropertyChanged(propertyName);
            return;
         }

         // The field search starts at ReflectedType, the type the intercepted method was looked up
         // on.
         NotifyPropertyChanged(propertyName, input.MethodBase.ReflectedType, input.Target);
      }

      private static void NotifyPropertyChanged(string propertyName, Type declaringType, object instance)
      {
         FieldInfo eventFieldInfo = null;
         var currentType = declaringType;

         // GetField with NonPublic does not return private fields declared on base types, so each
         // type up the chain is asked in turn until one matches or BaseType runs out past object.
         while (eventFieldInfo == null && currentType != null)
         {
            eventFieldInfo = currentType.GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            currentType = currentType.BaseType;
         }

         // A class whose event has no backing field named PropertyChanged is skipped silently.
         if (eventFieldInfo == null)
         {
            return;
         }

         // The field holds null while the event has no subscribers.
         var propertyChanged = eventFieldInfo.GetValue(instance) as MulticastDelegate;
         if (propertyChanged != null)
         {
            // DynamicInvoke calls every subscriber with the instance as sender.
            var result = propertyChanged.DynamicInvoke(instance, new PropertyChangedEventArgs(propertyName));
         }
      }
   }
}
