using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace LandeVio.UI.Interception
{
    /// <summary>
    /// Base of the property-grid objects: values live on a target object and are reached through
    /// DesignerProperty descriptors. A change raises PropertyChanged and marks the object dirty,
    /// unless the property's name is in IsDirtyFilter. MarshalByRefObject lets the transparent
    /// proxy interceptor wrap derived types ([NotifyPropertyChanged]).
    /// </summary>
    public abstract class NotifyPropertyChangedTransparentProxyBase : MarshalByRefObject, INotifyPropertyChanged
    {
        private const string IsDirtyName = "IsDirty";

        private readonly ICollection<string> _isDirtyFilter = new HashSet<string>();

        private bool _isDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets whether a property other than the filtered ones changed.
        /// </summary>
        [Browsable(false)]
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                if (_isDirty == value) return;
                _isDirty = value;
                RaisePropertyChanged(IsDirtyName);
            }
        }

        /// <summary>
        /// Names of properties whose changes do not make the object dirty.
        /// </summary>
        [Browsable(false)]
        protected internal ICollection<string> IsDirtyFilter
        {
            get { return _isDirtyFilter; }
        }

        protected TValue GetProperty<TSource, TValue>(DesignerProperty<TSource, TValue> property, TSource source) where TSource : class
        {
            return property.Get(source);
        }

        /// <summary>
        /// Writes the value to the source; when it differs from the current one, raises
        /// PropertyChanged for the calling property.
        /// </summary>
        protected void SetProperty<TSource, TValue>(DesignerProperty<TSource, TValue> property, TSource source, TValue value, [CallerMemberName] string propertyName = null) where TSource : class
        {
            var oldValue = property.Get(source);
            property.Set(source, value);
            if (!EqualityComparer<TValue>.Default.Equals(oldValue, value))
            {
                OnPropertyChanged(propertyName ?? property.Name);
            }
        }

        /// <summary>
        /// Raises PropertyChanged and marks the object dirty unless the name is filtered.
        /// </summary>
        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
            if (propertyName != IsDirtyName && !_isDirtyFilter.Contains(propertyName))
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// Raises PropertyChanged only.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Binds a dependency property of the target to a path on the source.
        /// </summary>
        public static BindingExpressionBase CreateBinding(object target, DependencyProperty property, object source, string path, object converter, object converterParameter)
        {
            var binding = new Binding(path)
            {
                Source = source,
                Converter = converter as IValueConverter,
                ConverterParameter = converterParameter,
                Mode = BindingMode.OneWay
            };
            return BindingOperations.SetBinding((DependencyObject)target, property, binding);
        }
    }
}
