/*
 * Event data that bundles a framework element, its origin point and a Unity container; the
 * constructor fixes each value, and outside code can only read them because the setters are
 * private.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Designer.Shapes
{
    public sealed class ComponentInitializedEventArgs : EventArgs
    {
        /// <summary>
        /// No null checks happen here: the element and container are stored as passed, so handlers
        /// may receive null.
        /// </summary>
        public ComponentInitializedEventArgs(FrameworkElement element, Point origin, IUnityContainer unityContainer)
        {
            Element = element;
            Origin = origin;
            IoCContainer = unityContainer;
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <value>The element.</value>
        public FrameworkElement Element
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the origin.
        /// </summary>
        /// <value>The origin.</value>
        public Point Origin
        {
            get;
            private set;
        }

        public IUnityContainer IoCContainer
        {
            get;
            private set;
        }
    }
}
