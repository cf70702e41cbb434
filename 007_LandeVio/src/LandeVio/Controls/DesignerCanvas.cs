/*
 * A canvas for design elements that keeps every GuideLine at the end of its Children collection,
 * so guide lines are drawn above all regular elements. guidelineCountValue records how many of
 * those trailing children are guide lines, and the add and reorder methods use it to place regular
 * elements below that block. Children must be changed only through these methods for the count and
 * the ordering to stay in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace LandeVio.Controls
{
    public sealed class DesignerCanvas : Canvas
    {
        /// <summary>
        /// Number of GuideLine children at the end of Children. It only grows, since RemoveElement
        /// refuses guide lines.
        /// </summary>
        private int guidelineCountValue = 0;

        /// <summary>
        /// Defaults to 100. No property-changed callback is registered, so nothing in this class
        /// reacts when it changes.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register("Scale", typeof(double), typeof(DesignerCanvas), new UIPropertyMetadata((Double)Double.Parse( "100")));

        static DesignerCanvas()
        {
            // set the key to reference for overriding this style
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DesignerCanvas), new FrameworkPropertyMetadata(typeof(DesignerCanvas)));
        }

        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        public void AddChild(UIElement element)
        {
            if (element is GuideLine)
            {
                AddGuideline(element as GuideLine);
            }
            else
            {
                AddRegularElement(element);
            }
        }

        public void RemoveChild(UIElement element)
        {
            RemoveElement(element);
        }

        private void AddRegularElement(UIElement element)
        {
            if (element is GuideLine)
            {
                throw new ArgumentException(( "Wrong UIElement type +++++++"));
            }

            if (Children.Count == 0 || guidelineCountValue == 0)
            {
                int index = this.Children.Add(element);
            }
            else
            {
                // the element should be placed above the last guideline
                int index = Children.Count - guidelineCountValue;
                // Example: with 5 children of which 2 are guide lines, the element goes in at
                // index 3, directly below the guide lines, which shift to indexes 4 and 5.
                this.Children.Insert(index, element);
            }
        }

        private void RemoveElement(UIElement element)
        {
            if (element is GuideLine)
            {
                throw new ArgumentException(( "Wrong UIElement type====="));
            }

            this.Children.Remove(element);
        }

        private void AddGuideline(GuideLine guideline)
        {
            guidelineCountValue++;

            int index = this.Children.Add(guideline);
        }

        public void BringForward(UIElement element)
        {
            //we don't want to push forward the guidelines
            if (element is GuideLine)
            {
                return;
            }

            int elementIndex = this.Children.IndexOf(element);
            // Highest index a regular element may hold. With 5 children and 2 guide lines it is 2,
            // so an element at index 1 moves to 2, while one already at 2 stays put.
            int maxRegularIndex = this.Children.Count - 1 - guidelineCountValue;
            if (elementIndex < maxRegularIndex)
            {
                this.Children.Remove(element);
                this.Children.Insert(elementIndex + 1, element);
            }
        }

        public void SendBackward(UIElement element)
        {
            //we don't want to push back the guidelines
            if (element is GuideLine)
            {
                return;
            }

            int elementIndex = this.Children.IndexOf(element);
            // An element at index 0 stays where it is. Guide lines are never below a regular
            // element, so stepping down cannot disturb them.
            if (elementIndex > 0)
            {
                this.Children.Remove(element);
                this.Children.Insert(elementIndex - 1, element);
            }
        }

        public void BringToFront(UIElement element)
        {
            //we don't want to push forward the guidelines
            if (element is GuideLine)
            {
                return;
            }

            // Removing and re-adding routes the element through AddRegularElement, which places it
            // just below the guide lines, the highest spot a regular element can take.
            RemoveChild(element);
            AddChild(element);
        }

        public void SendToBack(UIElement element)
        {
            // Moves the element to index 0, behind everything else. An element already there, or
            // one that is not a child (index -1), is left alone.
            int elementIndex = this.Children.IndexOf(element);
            if (elementIndex > 0 && !(element is GuideLine))
            {
                this.Children.Remove(element);
                this.Children.Insert(0, element);
            }
        }
    }
}
