using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.Views;
using System;
using System.Windows;
using Common.Logging;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Drehbarkeit einer ISimpleRectangle.
    /// </summary>
    public sealed class RectangleRotateBehavior : IRotateBehavior
    {
        private static readonly ILog logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        /// <param name="rectangle">Das zu initialisierende SimpleRectangle.</param>
        /// <param name="view">Die DesignerView, auf der die ISimpleRectangle derzeit platziert ist.</param>
        public RectangleRotateBehavior(ISimpleRectangle rectangle, DesignerView view)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException(Strings.rectangle);
            }

            if (view == null)
            {
                throw new ArgumentNullException(Strings.view);
            }

            this.rectangle = rectangle;
            this.view = view;
        }

        private readonly ISimpleRectangle rectangle;

        private readonly DesignerView view;

        /// <summary>
        /// Der Mittelpunkt des Rechtecks.
        /// </summary>
        private Point center;

        /// <summary>
        /// Die Maus-Position bei Drehbeginn.
        /// </summary>
        private Point mouseDownPostition;

        /// <summary>
        /// Der Vektor, der die Differenz zwischen Mausposition und Rechteckmittelpunkt bei Beginn dreht.
        /// </summary>
        private Vector startVector;

        /// <summary>
        /// Der Winkel, um den das Element ursprünglich gedreht wurde.
        /// </summary>
        private double startAngle;

        private double angle;

        /// <summary>
        /// Gibt den aktuellen Bewegungswinkel an.
        /// </summary>
        public double Angle
        {
            get { return this.angle; }
        }

        /// <summary>
        /// Führt Aufgaben vor dem Beginn des Drehvorgangs.
        /// </summary>
        public void RotateBegin()
        {
            // calculate center of rectangle
            this.center = this.rectangle.TranslatePointRelativeToCanvas(new Point(this.rectangle.Width * this.rectangle.RenderTransformOrigin.X, this.rectangle.Height * this.rectangle.RenderTransformOrigin.Y));

            // determine mouse pointer position on Canvas
            this.mouseDownPostition = rectangle.GetMousePositionRelativeToCanvas();

            // determine start angle
            this.startVector = Point.Subtract(this.mouseDownPostition, this.center);

            // get angle from form
            this.startAngle = this.rectangle.RotateTransform.Angle;
        }

        /// <summary>
        /// Gibt den Drehwinkel anhand der Mausbewegung wieder.
        /// </summary>
        /// <returns>Der Drehwinkel.</returns>
        public double GetRotateAngleFromCurrentMousePosition()
        {
            var currentMousePosition = this.rectangle.GetMousePositionRelativeToCanvas();

            var currentVector = Point.Subtract(currentMousePosition, this.center);

            // The result is a signed angle in degrees between -180 and 180 from the start vector.
            var angle = Vector.AngleBetween(this.startVector, currentVector);

            // The angle is rounded to whole degrees and added to the existing rotation, so a drag
            // continues from the current angle.
            var result = this.startAngle + Math.Round(angle, 0);

            return result;
        }

        /// <summary>
        /// Rotates an Shape to a new position.
        /// </summary>
        /// <param name="angle">The angle.</param>
        public void RotateTo(double angle)
        {
            // calculate new angle
            angle = angle % 360;

            // rotate the form
            this.rectangle.RotateTransform.Angle = angle;
            // This forces a new measure pass so the layout picks up the rotated bounds.
            this.rectangle.InvalidateMeasure();
            this.angle = angle;
            this.rectangle.IsDirty = true;

            logger.Debug(l => l("Etikett rotate to angle {0}", angle));
        }

        /// <summary>
        /// Führt Aufgaben nach dem Ende des Drehvorgangs aus.
        /// </summary>
        public void RotateEnd()
        {
        }
    }
}
