using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Security.Permissions;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
    /// <summary>
    /// Describes a property using reflection information.
    /// </summary>
    public class ReflectionPropertyDescriptor : PropertyDescriptor
    {
        private static readonly Type[] EmptyTypes = new Type[0];
        private static readonly object MissingValue = new object();

        #region FlagManager

        /// <summary>
        /// Manages access to flags.
        /// </summary>
        private class FlagManager
        {
            private Flags flags;

            /// <summary>
            /// Gets whether the specified flags are set.
            /// </summary>
            /// <param name="typeFlags">The flag fields to check.</param>
            /// <returns>
            /// <c>True</c> if the specified flags are set; otherwise, <c>false</c>.
            /// </returns>
            internal bool Get(Flags typeFlags)
            {
                return (this.flags & typeFlags) == typeFlags;
            }

            /// <summary>
            /// Sets the specified flags.
            /// </summary>
            /// <param name="typeFlags">The flag fields to set.</param>
            /// <param name="value"><c>True</c> to set the specified flag fields; otherwise <c>false</c>.</param>
            internal void Set(Flags typeFlags, bool value)
            {
                if (value)
                    this.flags |= typeFlags;
                else
                    this.flags = this.flags & ~typeFlags;
            }
        }

        #endregion

        #region Flags

        /// <summary>
        /// Unique flags used for state.
        /// </summary>
        [Flags]
        private enum Flags : int
        {
            IsAmbientValueSet = 0x00000001,
            IsChangedEventDescriptorDirectSet = 0x00000002,
            IsChangedEventDescriptorNotifySet = 0x00000004,
            IsDefaultValueSet = 0x00000008,
            IsPropertyGetMethodInfoSet = 0x00000010,
            IsPropertyResetMethodInfoSet = 0x00000020,
            IsPropertySetMethodInfoSet = 0x00000040,
            IsPropertyShouldSerializeMethodInfoSet = 0x00000080,
        }

        #endregion

        private FlagManager flags = new FlagManager();

        private object ambientValue;
        private EventDescriptor changedEventDescriptorDirect;
        private EventDescriptor changedEventDescriptorNotify;
        private Type componentType;
        private object defaultValue;
        private PropertyInfo extendedPropertyInfo;
        private MethodInfo propertyGetMethodInfo;
        private MethodInfo propertyResetMethodInfo;
        private MethodInfo propertySetMethodInfo;
        private MethodInfo propertyShouldSerializeMethodInfo;
        private static bool? hasMemberAccessPermission;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionPropertyDescriptor"/> class.
        /// </summary>
        /// <param name="componentType">The type of component to which this property descriptor will be bound.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="attributes">An array of <see cref="Attribute"/> objects to associate with this member, or <c>null</c>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="componentType"/>
        /// or <paramref name="propertyName"/> is <c>null</c>.</exception>
        public ReflectionPropertyDescriptor(Type componentType, string propertyName, Attribute[] attributes)
            : base(propertyName, attributes)
        {
            if (componentType == null)
                throw new ArgumentNullException("componentType");
            if (propertyName == null)
                throw new ArgumentNullException("propertyName");
            this.componentType = componentType;

            this.extendedPropertyInfo = componentType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionPropertyDescriptor"/> class.
        /// </summary>
        /// <param name="componentType">The type of component to which this property descriptor will be bound.</param>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> for the described property.</param>
        /// <param name="attributes">An array of <see cref="Attribute"/> objects to associate with this member, or <c>null</c>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="componentType"/>
        /// or <paramref name="propertyInfo"/> is <c>null</c>.</exception>
        public ReflectionPropertyDescriptor(Type componentType, PropertyInfo propertyInfo, Attribute[] attributes)
            : base((propertyInfo == null ? null : propertyInfo.Name), attributes)
        {
            if (componentType == null)
                throw new ArgumentNullException("componentType");
            if (propertyInfo == null)
                throw new ArgumentNullException("propertyInfo");
            this.componentType = componentType;
            this.extendedPropertyInfo = propertyInfo;
        }

        /// <summary>
        /// Gets the ambient value for the property.
        /// </summary>
        private object AmbientValue
        {
            get
            {
                if (!this.IsAmbientValueSet)
                {
                    this.IsAmbientValueSet = true;
                    AmbientValueAttribute attribute = this.Attributes[typeof(AmbientValueAttribute)] as AmbientValueAttribute;
                    this.ambientValue = (attribute != null ? attribute.Value : MissingValue);
                }
                return this.ambientValue;
            }
        }

        /// <summary>
        /// Gets the changed event descriptor used to listen directly for changes.
        /// </summary>
        private EventDescriptor ChangedEventDescriptorDirect
        {
            get
            {
                if (!this.IsChangedEventDescriptorDirectSet)
                {
                    if (this.ComponentType != null)
                    {
                        this.IsChangedEventDescriptorDirectSet = true;
                        this.changedEventDescriptorDirect = TypeDescriptor.GetEvents(this.ComponentType)[string.Format(CultureInfo.InvariantCulture, "{0}Changed", this.Name)];
                    }
                }
                return this.changedEventDescriptorDirect;
            }
        }

        /// <summary>
        /// Gets the changed event descriptor used to listen for changes using <see cref="INotifyPropertyChanged"/>.
        /// </summary>
        private EventDescriptor ChangedEventDescriptorNotify
        {
            get
            {
                if (!this.IsChangedEventDescriptorNotifySet)
                {
                    if (this.ComponentType != null)
                    {
                        this.IsChangedEventDescriptorNotifySet = true;
                        if (typeof(INotifyPropertyChanged).IsAssignableFrom(this.ComponentType))
                            this.changedEventDescriptorNotify = TypeDescriptor.GetEvents(typeof(INotifyPropertyChanged))["PropertyChanged"];
                    }
                }
                return this.changedEventDescriptorNotify;
            }
        }

        /// <summary>
        /// Gets the default value for the property.
        /// </summary>
        private object DefaultValue
        {
            get
            {
                if (!this.IsDefaultValueSet)
                {
                    this.IsDefaultValueSet = true;
                    DefaultValueAttribute attribute = this.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
                    this.defaultValue = (attribute != null ? attribute.Value : MissingValue);
                }
                return this.defaultValue;
            }
        }

        /// <summary>
        /// Gets whether the current security context has access to member information.
        /// </summary>
        private static bool HasMemberAccessPermission
        {
            get
            {
                if (!hasMemberAccessPermission.HasValue)
                {
                    try
                    {
                        new ReflectionPermission(ReflectionPermissionFlag.MemberAccess).Demand();
                        hasMemberAccessPermission = true;
                    }
                    catch (SecurityException)
                    {
                        hasMemberAccessPermission = false;
                    }
                }
                return hasMemberAccessPermission.Value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="AmbientValue"/> property is set.
        /// </summary>
        private bool IsAmbientValueSet
        {
            get { return this.flags.Get(Flags.IsAmbientValueSet); }
            set { this.flags.Set(Flags.IsAmbientValueSet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="ChangedEventDescriptorDirect"/> property is set.
        /// </summary>
        private bool IsChangedEventDescriptorDirectSet
        {
            get { return this.flags.Get(Flags.IsChangedEventDescriptorDirectSet); }
            set { this.flags.Set(Flags.IsChangedEventDescriptorDirectSet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="ChangedEventDescriptorNotify"/> property is set.
        /// </summary>
        private bool IsChangedEventDescriptorNotifySet
        {
            get { return this.flags.Get(Flags.IsChangedEventDescriptorNotifySet); }
            set { this.flags.Set(Flags.IsChangedEventDescriptorNotifySet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="DefaultValue"/> property is set.
        /// </summary>
        private bool IsDefaultValueSet
        {
            get { return this.flags.Get(Flags.IsDefaultValueSet); }
            set { this.flags.Set(Flags.IsDefaultValueSet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="PropertyGetMethodInfo"/> property is set.
        /// </summary>
        private bool IsPropertyGetMethodInfoSet
        {
            get { return this.flags.Get(Flags.IsPropertyGetMethodInfoSet); }
            set { this.flags.Set(Flags.IsPropertyGetMethodInfoSet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="PropertyResetMethodInfo"/> property is set.
        /// </summary>
        private bool IsPropertyResetMethodInfoSet
        {
            get { return this.flags.Get(Flags.IsPropertyResetMethodInfoSet); }
            set { this.flags.Set(Flags.IsPropertyResetMethodInfoSet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="PropertySetMethodInfo"/> property is set.
        /// </summary>
        private bool IsPropertySetMethodInfoSet
        {
            get { return this.flags.Get(Flags.IsPropertySetMethodInfoSet); }
            set { this.flags.Set(Flags.IsPropertySetMethodInfoSet, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="PropertyShouldSerializeMethodInfo"/> property is set.
        /// </summary>
        private bool IsPropertyShouldSerializeMethodInfoSet
        {
            get { return this.flags.Get(Flags.IsPropertyShouldSerializeMethodInfoSet); }
            set { this.flags.Set(Flags.IsPropertyShouldSerializeMethodInfoSet, value); }
        }

        /// <summary>
        /// Creates an array of <see cref="Attribute"/> objects from the <see cref="MemberInfo"/>.
        /// </summary>
        /// <param name="memberInfo">A <see cref="MemberInfo"/>.</param>
        /// <returns>An array of <see cref="Attribute"/> objects.</returns>
        internal static Attribute[] CreateAttributeArray(MemberInfo memberInfo)
        {
            object[] attributes = memberInfo.GetCustomAttributes(typeof(Attribute), false);
            Attribute[] attributeArray = new Attribute[attributes.Length];
            attributes.CopyTo(attributeArray, 0);
            return attributeArray;
        }

        /// <summary>
        /// Responds to any property changed events.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Compare(System.String,System.String,System.Boolean,System.Globalization.CultureInfo)")]
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || (string.Compare(e.PropertyName, this.Name, true, CultureInfo.InvariantCulture) == 0))
                this.OnValueChanged(sender, e);
        }

        /// <summary>
        /// Gets the property's get method.
        /// </summary>
        /// <value></value>
        /// <returns>The property's get method.</returns>
        /// <exception cref="InvalidOperationException">The property is WriteOnly.</exception>
        private MethodInfo PropertyGetMethodInfo
        {
            get
            {
                if (!this.IsPropertyGetMethodInfoSet)
                {
                    this.IsPropertyGetMethodInfoSet = true;
                    this.propertyGetMethodInfo = this.extendedPropertyInfo.GetGetMethod(ReflectionPropertyDescriptor.HasMemberAccessPermission);
                }
                if (this.propertyGetMethodInfo == null)
                    throw new InvalidOperationException("WriteOnlyNotSupported");
                return this.propertyGetMethodInfo;
            }
        }

        /// <summary>
        /// Gets the property's reset method.
        /// </summary>
        /// <value>The property's reset method.</value>
        private MethodInfo PropertyResetMethodInfo
        {
            get
            {
                if (!this.IsPropertyResetMethodInfoSet)
                {
                    this.IsPropertyResetMethodInfoSet = true;
                    this.propertyResetMethodInfo = MemberDescriptor.FindMethod(componentType, "Reset" + this.Name, EmptyTypes, typeof(void), !ReflectionPropertyDescriptor.HasMemberAccessPermission);
                }
                return this.propertyResetMethodInfo;
            }
        }

        /// <summary>
        /// Gets the property's set method.
        /// </summary>
        /// <value></value>
        /// <returns>The property's set method.</returns>
        private MethodInfo PropertySetMethodInfo
        {
            get
            {
                if (!this.IsPropertySetMethodInfoSet)
                {
                    this.IsPropertySetMethodInfoSet = true;
                    this.propertySetMethodInfo = this.extendedPropertyInfo.GetSetMethod(ReflectionPropertyDescriptor.HasMemberAccessPermission);
                }
                return this.propertySetMethodInfo;
            }
        }

        /// <summary>
        /// Gets the "should serialize" method.
        /// </summary>
        /// <value>The method if found; otherwise, <c>null</c>.</value>
        private MethodInfo PropertyShouldSerializeMethodInfo
        {
            get
            {
                if (!this.IsPropertyShouldSerializeMethodInfoSet)
                {
                    this.IsPropertyShouldSerializeMethodInfoSet = true;
                    this.propertyShouldSerializeMethodInfo = MemberDescriptor.FindMethod(componentType, "ShouldSerialize" + this.Name, EmptyTypes, typeof(bool), !ReflectionPropertyDescriptor.HasMemberAccessPermission);
                }
                return this.propertyShouldSerializeMethodInfo;
            }
        }

        /// <summary>
        /// Adds the specified <see cref="EventHandler"/> to the list of event handlers for the current property.
        /// </summary>
        /// <param name="component">The <see cref="Object"/> to add the handler to.</param>
        /// <param name="handler">The <see cref="EventHandler"/> to add.</param>
        /// <exception cref="ArgumentNullException"><paramref name="component"/>
        /// or <paramref name="handler"/> is <c>null</c>.</exception>
        public override void AddValueChanged(object component, EventHandler handler)
        {
            if (component == null)
                throw new ArgumentNullException("component");
            if (handler == null)
                throw new ArgumentNullException("handler");

            EventDescriptor eventDescriptor = this.ChangedEventDescriptorDirect;
            if (((eventDescriptor != null) && eventDescriptor.EventType.IsInstanceOfType(handler)))
            {
                eventDescriptor.AddEventHandler(component, handler);
                return;
            }

            if (this.GetValueChangedHandler(component) == null)
            {
                eventDescriptor = this.ChangedEventDescriptorNotify;
                if (eventDescriptor != null)
                    eventDescriptor.AddEventHandler(component, new PropertyChangedEventHandler(this.OnPropertyChanged));
            }
            base.AddValueChanged(component, handler);
        }

        /// <summary>
        /// When overriden in a derived class, indicates whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns><c>True</c> if resetting the component changes its value; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanResetValue(object component)
        {
            if (this.IsReadOnly)
                return false;

            if (this.DefaultValue != MissingValue)
                return !object.Equals(this.GetValue(component), this.DefaultValue);

            if (this.PropertyResetMethodInfo != null)
            {
                if (this.PropertyShouldSerializeMethodInfo == null)
                    return true;

                component = this.GetInvocationTarget(componentType, component);

                try
                {
                    return (bool)this.PropertyShouldSerializeMethodInfo.Invoke(component, null);
                }
                catch
                {
                    return true;
                }
            }

            if (this.AmbientValue != MissingValue)
                return this.ShouldSerializeValue(component);

            return false;
        }

        /// <summary>
        /// The type of component this property is bound to.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="Type"/> that represents the type of component this property is bound to.
        /// When the <see cref="PropertyDescriptor.GetValue"/> or
        /// <see cref="M:PropertyDescriptor.SetValue"/> methods are invoked,
        /// the object specified might be an instance of this type.</returns>
        public override Type ComponentType
        {
            get
            {
                return componentType;
            }
        }

        /// <summary>
        /// Fills the provided attribute list.
        /// </summary>
        /// <param name="attributeList">An <see cref="IList"/> to fill.</param>
        /// <exception cref="ArgumentNullException"><paramref name="attributeList"/> is <c>null</c>.</exception>
        protected override void FillAttributes(IList attributeList)
        {
            if (attributeList == null)
                throw new ArgumentNullException("attributeList");

            foreach (Attribute attribute in TypeDescriptor.GetAttributes(this.PropertyType))
                attributeList.Add(attribute);

            // MemberInfos don't know about inherited attributes, so go through the type explicitly...
            // Each base type's attributes go before the derived ones, so a derived attribute of the same type wins.
            int insertIndex = attributeList.Count;
            Type type = this.componentType;
            while ((type != null) && (type != typeof(object)))
            {
                PropertyInfo propertyInfo = type.GetProperty(this.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, this.PropertyType, ReflectionPropertyDescriptor.EmptyTypes, new ParameterModifier[0]);
                if (propertyInfo != null)
                {
                    Attribute[] attributes = ReflectionPropertyDescriptor.CreateAttributeArray(propertyInfo);
                    if (attributes != null)
                    {
                        int index = insertIndex;
                        foreach (Attribute attribute in attributes)
                            attributeList.Insert(index++, attribute);
                    }
                }
                type = type.BaseType;
            }

            base.FillAttributes(attributeList);

            if (this.PropertySetMethodInfo == null)
                attributeList.Add(ReadOnlyAttribute.Yes);
        }

        /// <summary>
        /// Gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>The value of a property for a given component.</returns>
        /// <exception cref="TargetInvocationException">The invoked method throws an exception.</exception>
        public override object GetValue(object component)
        {
            if (component == null)
                return null;
            try
            {
                return this.PropertyGetMethodInfo.Invoke(this.GetInvocationTarget(this.componentType, component), null);
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException)
                {
                    if (ex.InnerException != null)
                        throw ex.InnerException;
                }
                throw;
            }
        }

        /// <summary>
        /// Gets whether the property is read-only.
        /// </summary>
        /// <value></value>
        /// <returns><c>True</c> if the property is read-only; otherwise, <c>false</c>.</returns>
        public override bool IsReadOnly
        {
            get
            {
                if (this.PropertySetMethodInfo == null)
                    return true;
                ReadOnlyAttribute readOnlyAttribute = this.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                return readOnlyAttribute.IsReadOnly;
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyDescriptor.ValueChanged"/> event.
        /// </summary>
        /// <param name="component">The component that has been changed.</param>
        /// <param name="e">An empty event.</param>
        /// <seealso cref="PropertyDescriptor.OnValueChanged"/>
        protected override void OnValueChanged(object component, EventArgs e)
        {
            // Base implementation ignores any direct changed events (in which case, they would be dispatched twice)
            if (this.ChangedEventDescriptorDirect == null)
                base.OnValueChanged(component, e);
        }

        /// <summary>
        /// Removes the specified <see cref="EventHandler"/> from the list of event handlers for the current property.
        /// </summary>
        /// <param name="component">The <see cref="Object"/> to remove the handler from.</param>
        /// <param name="handler">The <see cref="EventHandler"/> to remove.</param>
        /// <exception cref="ArgumentNullException"><paramref name="component"/>
        /// or <paramref name="handler"/> is <c>null</c>.</exception>
        public override void RemoveValueChanged(object component, EventHandler handler)
        {
            if (component == null)
                throw new ArgumentNullException("component");
            if (handler == null)
                throw new ArgumentNullException("handler");

            EventDescriptor eventDescriptor = this.ChangedEventDescriptorDirect;
            if ((eventDescriptor != null) && eventDescriptor.EventType.IsInstanceOfType(handler))
            {
                eventDescriptor.RemoveEventHandler(component, handler);
                return;
            }

            base.RemoveValueChanged(component, handler);
            if (this.GetValueChangedHandler(component) == null)
            {
                eventDescriptor = this.ChangedEventDescriptorNotify;
                if (eventDescriptor != null)
                    eventDescriptor.RemoveEventHandler(component, new PropertyChangedEventHandler(this.OnPropertyChanged));
            }
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="Type"/> that represents the type of the property.</returns>
        public override Type PropertyType
        {
            get
            {
                return this.extendedPropertyInfo.PropertyType;
            }
        }

        /// <summary>
        /// Resets the value for the property on the component.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset.</param>
        public override void ResetValue(object component)
        {
            component = this.GetInvocationTarget(componentType, component);

            if (this.DefaultValue != MissingValue)
                this.SetValue(component, this.DefaultValue);
            else
            {
                if (this.AmbientValue != MissingValue)
                    this.SetValue(component, this.AmbientValue);
                else
                {
                    // prevent NullReferenceException
                    if (this.PropertyResetMethodInfo == null)
                        return;

                    this.PropertyResetMethodInfo.Invoke(component, null);
                }
            }
        }

        /// <summary>
        /// Sets the value of the component to a different value for the property.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            if (component == null)
                return;
            if (this.IsReadOnly)
                return;

            try
            {
                component = this.GetInvocationTarget(componentType, component);
                this.PropertySetMethodInfo.Invoke(component, new object[1] { value });
                this.OnValueChanged(component, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }

        /// <summary>
        /// When overriden in a derived class, indicates whether the value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns><c>True</c> if the property should be persisted; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool ShouldSerializeValue(object component)
        {
            component = this.GetInvocationTarget(componentType, component);

            if (this.IsReadOnly)
            {
                if (this.PropertyShouldSerializeMethodInfo == null)
                    return this.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content);

                try
                {
                    return (bool)this.PropertyShouldSerializeMethodInfo.Invoke(component, null);
                }
                catch
                {
                    return false;
                }
            }

            if (this.DefaultValue != MissingValue)
                return !object.Equals(this.DefaultValue, this.GetValue(component));

            if (this.PropertyShouldSerializeMethodInfo == null)
                return true;

            try
            {
                return (bool)this.PropertyShouldSerializeMethodInfo.Invoke(component, null);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets whether <see cref="E:PropertyDescriptor.ValueChanged"/> events are supported.
        /// </summary>
        /// <value></value>
        /// <returns><c>True</c> if <see cref="E:PropertyDescriptor.ValueChanged"/> events are supported; otherwise, <c>false</c>.</returns>
        public override bool SupportsChangeEvents
        {
            get
            {
                return (this.ChangedEventDescriptorDirect != null) || (null != this.ChangedEventDescriptorNotify);
            }
        }
    }
}
