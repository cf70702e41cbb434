using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LandeVio.Controls
{
    /// <summary>
    /// Class ZoomControl.
    /// </summary>
    public sealed class ZoomControl : ContentControl
    {
        #region Members

        /// <summary>
        /// The scale factor min.
        /// </summary>
        private const double ScaleFactorMin = 0.1;
        /// <summary>
        /// The scale factor max.
        /// </summary>
        private const double ScaleFactorMax = 20;

        /// <summary>
        /// The control
        /// </summary>
        private FrameworkElement _control;
        /// <summary>
        /// The translate transform
        /// </summary>
        private TranslateTransform _translateTransform;
        /// <summary>
        /// The scale transform
        /// </summary>
        private ScaleTransform _scaleTransform;
        /// <summary>
        /// The transform group
        /// </summary>
        private TransformGroup _transformGroup;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomControl" /> class.
        /// </summary>
        public ZoomControl()
            : base()
        {
        }

        #region DependencyProperty ScaleProperty
        /// <summary>
        /// Scale Property
        /// </summary>
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.Register(
                "Scale", typeof(double),
                typeof(ZoomControl),
                new PropertyMetadata(1d, OnScalePropertyChanged, CoerceScaleValue));

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Called when [scale property changed].
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnScalePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered on ZoomControl, so the cast only fails for a different
            // owner type.
            ZoomControl zoomControl = d as ZoomControl;
            if (zoomControl != null)
            {
                zoomControl.OnScaleValueChanged(e);
            }
        }

        /// <summary>
        /// Coerces the scale value.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="baseValue">The base value.</param>
        /// <returns>System.Object.</returns>
        private static object CoerceScaleValue(DependencyObject d, object baseValue)
        {
            double value = (double)baseValue;
            // NaN fails both comparisons and is returned unchanged. Every other value ends up
            // within 0.1 to 20, inclusive.
            if (value < ScaleFactorMin)
            {
                return ScaleFactorMin;
            }
            if (value > ScaleFactorMax)
            {
                return ScaleFactorMax;
            }

            return value;
        }

        /// <summary>
        /// Called when [scale value changed].
        /// </summary>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnScaleValueChanged(DependencyPropertyChangedEventArgs e)
        {
            double scale = (double)e.NewValue;
            // Coercion already keeps the value in range, so this guard only returns early for
            // values that coercion did not clamp.
            if (scale < ScaleFactorMin || scale > ScaleFactorMax)
            {
                return;
            }

            CenterOfZoom();
        }
        #endregion

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Each template application builds a new group and replaces the previous
            // LayoutTransform, so earlier animated values are not carried over.
            _translateTransform = new TranslateTransform();
            _scaleTransform = new ScaleTransform();
            _transformGroup = new TransformGroup();
            _transformGroup.Children.Add(_scaleTransform);
            _transformGroup.Children.Add(_translateTransform);

            // The transform is set on this control itself, so the whole templated content is
            // scaled. LayoutTransform makes layout reserve space for the scaled size.
            _control = this;
            _control.LayoutTransform = _transformGroup;

            CenterOfZoom();
        }

        /// <summary>
        /// Animations the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>DoubleAnimation.</returns>
        private static DoubleAnimation Animation(double value)
        {
            DoubleAnimation animation;
            // The 1 ms duration makes the change effectively instant. The acceleration and
            // deceleration ratios (0.1 and 0.9) sum to exactly 1, and WPF rejects a sum above 1.
            animation = new DoubleAnimation(value, new Duration(TimeSpan.FromMilliseconds(1)));
            animation.AccelerationRatio = ScaleFactorMin;
            animation.DecelerationRatio = 0.9;
            // HoldEnd keeps the final value after the animation ends, and the animated value
            // overrides any local value. Freezing lets the animation be created and handed off
            // without tracking changes.
            animation.FillBehavior = FillBehavior.HoldEnd;
            animation.Freeze();
            return animation;
        }

        /// <summary>
        /// Zooms the in.
        /// </summary>
        public void ZoomIn()
        {
            // The step is 0.1, and coercion caps the result at 20, so further calls at the limit
            // leave Scale unchanged. Repeated steps accumulate floating-point error, so 1.0 plus
            // 0.1 twice can give 1.2000000000000002.
            Scale = Scale + 0.1;
        }

        /// <summary>
        /// Zooms the out.
        /// </summary>
        public void ZoomOut()
        {
            // Coercion keeps the result at or above 0.1, so zooming out never reaches zero or a
            // negative scale.
            Scale = Scale - 0.1;
        }

        /// <summary>
        /// Centers the of zoom.
        /// </summary>
        private void CenterOfZoom()
        {
            if (Scale < ScaleFactorMin)
            {
                return;
            }

            var center = new Point(0, 0);

            // This returns when the template has not been applied yet (_transformGroup is null) or
            // the group has no inverse. In the first case the current Scale is applied later by
            // Initialize.
            if (_transformGroup?.Inverse == null)
            {
                return;
            }

            // The origin is mapped back through the current transforms. The translation becomes
            // -(offset * Scale), because the center is (0,0). For example, an offset of (5,0) at
            // Scale 2 animates X to -10.
            var offset = _transformGroup.Inverse.Transform(center);


            _translateTransform.BeginAnimation(TranslateTransform.XProperty, Animation(-1 * (offset.X * Scale - center.X)));
            _scaleTransform.BeginAnimation(ScaleTransform.ScaleXProperty, Animation(Scale));
            _scaleTransform.BeginAnimation(ScaleTransform.ScaleYProperty, Animation(Scale));
            _translateTransform.BeginAnimation(TranslateTransform.YProperty, Animation(-1 * (offset.Y * Scale - center.Y)));
        }
    }
}
