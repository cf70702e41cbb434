/*
 * Services a designer view shares with its elements: the canvas panel, the view itself, key state,
 * default formatting, application services and the Unity container, plus a factory for child
 * containers. It is disposable.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Designer
{
    public interface IDesignerContext : IDisposable
    {
        Panel Canvas { get; }
        DesignerView DesignerView { get; }
        IDesignerInputManager Input { get; }
        IDefaultFormattingContext DefaultFormatting { get; }
        IUnityContainer CreateChildIocContainer();
        IApplicationServices ApplicationServices();
        IUnityContainer IocContainer();
        void ActivateDesignerView();
    }
}
