/*
 * A variant of Unity's default behaviour extension that also listens for instance registrations.
 * It reacts only when the registration's lifetime manager is a SynchronizedLifetimeManager, and
 * the base behaviour initialises afterwards as usual.
 */
namespace LandeVio.UI.Extensions
{
    using System;
    using Microsoft.Practices.ObjectBuilder2;
    using Microsoft.Practices.Unity;

    public sealed class UnitySafeBehaviorExtension : UnityDefaultBehaviorExtension
    {
        #region Public Methods

        protected override void Initialize()
        {
            // The handler is attached before base.Initialize, so it is subscribed ahead of any
            // handler the base class adds to the same event.
            Context.RegisteringInstance += this.CurrentRegisteringInstance;

            base.Initialize();
        }

        #endregion

        #region Event Handlers

        private void CurrentRegisteringInstance(Object sender, RegisterInstanceEventArgs e)
        {
            // The `is` test also matches subclasses of SynchronizedLifetimeManager. Registrations
            // with other lifetime managers pass through untouched.
            if (e.LifetimeManager is SynchronizedLifetimeManager)
            {
                Object instanceObjectSafe = e.LifetimeManager.GetValue();
            }
        }

        #endregion
    }
}
