namespace QuaneniaSoftware.Windows.Controls.Views.Primitives {
    using QuaneniaSoftware.Compatibility;

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Represents a proxy element whose progress property is animated by a storyboard.
    /// </summary>
    internal class AnimationProxy : FrameworkElement {

        private const double animationMilliseconds = 500d;
        private Storyboard _storyboard;
        private SimpleAction animationCallback;
        private Boolean isAnimating;
        /// <summary>
        /// Identifies the Completed routed event
        /// </summary>
        public static readonly RoutedEvent CompletedEvent = EventManager.RegisterRoutedEvent("Completed", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(AnimationProxy));
        private static readonly DependencyProperty ProgressProperty = DependencyPropertyEx.Register("Progress", typeof(Double), typeof(AnimationProxy), new FrameworkPropertyMetadata(0.0, OnProgressChanged));

        /// <summary>
        /// Occurs when the animation progress has changed.
        /// </summary>
        public event RoutedEventHandler Completed { add { AddHandler(CompletedEvent, value); } remove { RemoveHandler(CompletedEvent, value); } }

        /// <summary>
        /// Occurs when the progress value has changed.
        /// </summary>
        private static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            AnimationProxy animationProxy = d as AnimationProxy;
            if (animationProxy != null)
                animationProxy.RaiseEvent(new RoutedEventArgs(AnimationProxy.CompletedEvent, animationProxy));
        }

        /// <summary>
        /// Occurs when the storyboard has completed.
        /// </summary>
        private void OnStoryboardCompleted(object sender, EventArgs e) {
            Boolean animated = isAnimating;
            isAnimating = false;
            if (!animated) return;
            if (animationCallback != null) animationCallback();
        }


		/// <summary>
		/// Initializes a new instance of the AnimationProxy class.
		/// </summary>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Media.Animation.Storyboard.#SetTarget(System.Windows.DependencyObject,System.Windows.DependencyObject)")]
        public AnimationProxy(SimpleAction onComplete) {
            this.animationCallback = onComplete;

            DoubleAnimation da = new DoubleAnimation();
            da.Duration = new Duration(TimeSpan.FromMilliseconds(animationMilliseconds));
            da.From = 0.0;
            da.To = 1.0;
            Storyboard.SetTarget(da, this);
            Storyboard.SetTargetProperty(da, new PropertyPath(AnimationProxy.ProgressProperty));

            _storyboard = new Storyboard();
            _storyboard.Duration = new Duration(TimeSpan.FromMilliseconds(animationMilliseconds));
            _storyboard.FillBehavior = FillBehavior.HoldEnd;
            _storyboard.Children.Add(da);
            _storyboard.Completed += OnStoryboardCompleted;
        }

        /// <summary>
        /// Begins the animation.
        /// </summary>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Media.Animation.Storyboard.#Begin()")]
        public void BeginAnimation() {
			this.isAnimating = true;
            _storyboard.Begin();
        }

        /// <summary>
        /// Skips the animation.
        /// </summary>
        [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Media.Animation.Storyboard.#SkipToFill()")]
        public void SkipAnimation() {
            _storyboard.SkipToFill();
            OnStoryboardCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the raw progress value.
        /// </summary>
        /// <returns>The raw progress value.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public Double Progress {
            get { return (Double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

    }
}
