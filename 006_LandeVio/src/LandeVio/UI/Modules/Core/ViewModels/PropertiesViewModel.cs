/*
 * Shows the current selection in the property grid of the properties tool window. The constructor
 * subscribes one handler to each of several event aggregator events. Each handler replaces what
 * the grid shows with the event's payload, with its shape or table properties, or with nothing.
 * Designer element selections are the only case that can give the grid several objects at once.
 * Whichever of these events was published most recently decides the grid's content.
 */
using System.Linq;
using QuaneniaSoftware.Windows.Controls.PropertyGrid;
using App.Printing;
using Microsoft.Practices.Unity;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Events;
using LandeVio.UI.ElteTix;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table.Properties;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class PropertiesViewModel : DockingWindowViewModelBase<PropertiesView>
    {
        public PropertiesViewModel(IUnityContainer container, IDockSiteViewModel dockSiteViewModel)
            : base(container, new PropertiesView(container, dockSiteViewModel.View))
        {
            var eventAggregator = container.Resolve<IEventAggregator>();

            // The subscription tokens go into locals, and none is used to unsubscribe.
            var sub1 = eventAggregator.GetEvent<DesignerElementsChangedEvent>().Subscribe(c => ObjectSelected(c));
            var sub2 = eventAggregator.GetEvent<ResolvedEvent>().Subscribe(c => PropertyGroupSelected(c));


            // Curve designer focus and table selection show property objects taken from the
            // payload rather than the payload itself.
            var sub4 = eventAggregator.GetEvent<ElteTixElementEvent>().Subscribe(CurveDesignerFocusChanged);
            var sub5 = eventAggregator.GetEvent<TableDesignerSelectedEvent>().Subscribe(TableDesignerElementFirstSelected);

            // The three automation proxy events pass their payload to the grid unchanged.
            var sub6 = eventAggregator.GetEvent<SharedTypeEvent>().Subscribe(HelperSelected);
            var sub7 = eventAggregator.GetEvent<NamedTypeEvent>().Subscribe(TransformerSelected);
            var sub8 = eventAggregator.GetEvent<ObjectEvent>().Subscribe(ToolSelected);
        }

        void TransformerSelected(AutomationGroupProxy args)
        {
            View.propertyGrid.SelectedObject = args;
        }

        void ToolSelected(AutomationGroupJobsProxy args)
        {
            View.propertyGrid.SelectedObject = args;
        }

        void HelperSelected(AutomationJobProxy args)
        {
            View.propertyGrid.SelectedObject = args;
        }

        void TableDesignerElementFirstSelected(ITableViewModel args)
        {
            // A null table view model clears the grid.
            View.propertyGrid.SelectedObject = args == null ? null : args.Properties; 
        }

        void CurveDesignerFocusChanged(IMBossElement args)
        {
            // Both the element and its shape must be present; otherwise the grid is cleared rather
            // than left showing the previous object.
            if (args != null && args.Shape != null)
            {
                View.propertyGrid.SelectedObject = args.Shape.Properties;
            }
            else
            {
                View.propertyGrid.SelectedObject = null;
            }
        }

        void PropertyGroupSelected(LabelTemplateProxy args)
        {
            View.propertyGrid.SelectedObject = args;
        }

        void ObjectSelected(DesignerElementCollection elements)
        {
         
            // A null or empty designer selection clears the grid.
            if (elements == null || elements.Count == 0)
            {
                View.propertyGrid.SelectedObject = null;
                return;
            }
            
            if (elements.Count > 1)
            {
                // Example: three selected shapes give the grid three property objects, one per
                // shape.
                View.propertyGrid.SelectedObjects = elements.Select(cf => cf.Shape.Properties);
            }
            else
            {


                var selectedDesignerElement = elements.First();

                // A single SimpleRubberband or an element with no shape shows nothing.
                if (selectedDesignerElement.Shape is SimpleRubberband || selectedDesignerElement.Shape == null)
                {
                    View.propertyGrid.SelectedObject = null;
                }
                else
                {
                    // A new one-item list, so the grid takes it even when the element was the first
                    // of a multi-selection it still holds as SelectedObject.
                    View.propertyGrid.SelectedObjects = new[] { selectedDesignerElement.Shape.Properties };
                }
            }
        }

        /// <summary>
        /// The tool window title comes from the localized General resource strings.
        /// </summary>
        protected override string ViewName
        {
            get { return LandeVio.UI.Core.Resources.Strings.General.ToolWindowProperties; }
        }
    }
}
