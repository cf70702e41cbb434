using System;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Thumbs;

namespace LandeVio.UI.ElteTix.Controls
{
    /// <summary>
    /// Hosts one embossing line on the ElteTix designer; its style (set by the line's shape,
    /// "ElteTixElementContentControlStyle") puts an ElteTixThumb over the content for selecting.
    /// The context menu changes the line's kind.
    /// </summary>
    public sealed class ElteTixElementContentControl : ContentControl, IDisposable
    {
        private bool isDisposed;

        public ElteTixElementContentControl(IUnityContainer iocContainer, ElteTixDesignerView designer, IMBossElement element)
        {
            Designer = designer;
            Element = element;

            var menu = new ContextMenu();
            foreach (ElteTixModes mode in Enum.GetValues(typeof(ElteTixModes)))
            {
                var target = mode;
                var item = new MenuItem { Header = mode.ToString() };
                item.Click += (s, e) =>
                {
                    if (Designer != null && Element != null)
                    {
                        Designer.ReplaceElement(Element, target);
                    }
                };
                menu.Items.Add(item);
            }
            ContextMenu = menu;
        }

        public ElteTixDesignerView Designer { get; private set; }

        public IMBossElement Element { get; private set; }

        public ElteTixThumb ElteTixThumb { get; set; }

        public void SelectElementOnDesigner()
        {
            if (Designer != null && Element != null)
            {
                Designer.SelectElement(Element);
            }
        }

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
            ContextMenu = null;
            Designer = null;
            Element = null;
        }
    }
}
