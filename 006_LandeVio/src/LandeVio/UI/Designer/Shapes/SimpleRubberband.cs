using System.Windows;
using System.Windows.Shapes;
using LandeVio.UI.Designer.Behaviors;
using LandeVio.UI.Modules.Core.Views;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Designer.Shapes
{
    /// <summary>
    /// Ein Gummiband zum Auswählen von Objekten auf einer DesignerView.
    /// </summary>
    public sealed class SimpleRubberband : SimpleRectangleBase
    {
        private readonly Rectangle inner;

        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        /// <param name="origin">Der Ursprung der Form.</param>
        /// <param name="context">Kontext, mit dem das Element initialisiert werden soll.</param>
        public SimpleRubberband(Point origin, IDesignerContext context)
            : base(SimpleRectangleBehaviors.None)
        {
            this.inner = CreateRectangle();

            this.InitializeComponent(this.inner, origin, context);
        }

        private IUnityContainer iocContainer;

        /// <summary>
        /// Initialisiert den IOC Container des Shapes.
        /// </summary>
        /// <param name="unityContainer">Der UnityContainer.</param>
        protected override void InitializeIocContainer(IUnityContainer unityContainer)
        {
            base.InitializeIocContainer(unityContainer);

            // The draw behavior is registered in the container handed to this shape, so the
            // rubberband draws with RubberbandDrawBehavior.
            unityContainer.RegisterType<IDrawBehavior, RubberbandDrawBehavior>();
            this.iocContainer = unityContainer;
        }

        /// <summary>
        /// Gibt an, ob es sich um ein Element ohne Größe handelt.
        /// </summary>
        public override bool IsZeroSizeElement
        {
            get
            {
                // Never treated as zero-size, so it gets a real area.
                return false;
            }
        }

        /// <summary>
        /// Beendet die Erstelleung einer Form.
        /// </summary>
        public override void FinishCreatingShape()
        {
            // Creation is cancelled first, so the rubberband is not kept as a shape; it only
            // defines the area to select.
            this.CancelCreatingShape();

            // The selection area is the decorator's canvas position combined with the content
            // size.
            var left = System.Windows.Controls.Canvas.GetLeft(this.Decorator);
            var top = System.Windows.Controls.Canvas.GetTop(this.Decorator);
            Rect rubberbandRect = new Rect(left, top, this.ContentControl.Width, this.ContentControl.Height);

            // This relies on InitializeIocContainer having stored the container before creation
            // finishes.
            var view = this.iocContainer.Resolve<DesignerView>();

            view.SelectElements(rubberbandRect);
        }
    }
}
