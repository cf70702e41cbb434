/*
 * A minimal type-descriptor context that only carries a settable container, instance and property
 * descriptor, offers no services, and rejects component-change notifications.
 */
using System;
using System.ComponentModel;
using QuaneniaSoftware.Properties.Shared;
using QuaneniaSoftware.Utilities;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

    internal sealed class CustomTypeDescriptorContext : ITypeDescriptorContext {

		/// <summary>
		/// Always returns null, so converters asking this context for any service get nothing.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType) { return null; }

        public IContainer Container { get; set; }

        public object Instance { get; set; }

        /// <summary>
        /// Both change notifications throw NotSupportedException, so callers must not raise them
        /// through this context.
        /// </summary>
        void ITypeDescriptorContext.OnComponentChanged() { throw new NotSupportedException(); }

        bool ITypeDescriptorContext.OnComponentChanging() { throw new NotSupportedException(); }

        public PropertyDescriptor PropertyDescriptor { get; set; }

    }
}
