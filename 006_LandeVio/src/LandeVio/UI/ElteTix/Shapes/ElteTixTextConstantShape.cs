/*
 * Provides a designer shape made of a dashed rectangle with a single-line, upper-case text box on
 * top, which the user can edit in place. The text box is created only in FinishCreatingShape, and
 * that method then calls the virtual InitializeShapeProperties and InitializeEvents; derived
 * shapes override these to bind their own sources or to turn editing off. Editing needs two steps:
 * the shape must first be selected, and then a double-click enables the text box. Escape or
 * unselecting disables it again. While field codes are shown, an empty unselected box displays a
 * placeholder code, and a flag records this so the placeholder is cleared again instead of being
 * treated as user text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using App.Printing;
using Microsoft.Practices.Unity;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.ElteTix.Behaviors;
using LandeVio.UI.ElteTix.Controls;
using LandeVio.UI.ElteTix.Properties;

namespace LandeVio.UI.ElteTix.Shapes
{
    public class ElteTixTextConstantShape : ElteTixShapeBase
    {
        /// <summary>
        /// True while the shape is selected; it gates double-click editing and chooses whether the
        /// placeholder is shown or cleared.
        /// </summary>
        private bool _isFindSource;
        /// <summary>
        /// Records that the text box currently holds the placeholder field code rather than real
        /// content.
        /// </summary>
        private bool _showFieldCode;
        private TextBox _textBox;

        public ElteTixTextConstantShape(Point origin, IMBossDesignerContext context)
        {
            InitializeComponent(CreateRectangle(), origin, context);
        }

        public TextBox TextBox { get { return _textBox; } private set { _textBox = value; } }

        public override string Text { get { return TextBox.Text; } }


        protected Rectangle CreateRectangle()
        {
            // Same minimum width and height as the text box, so the two line up when both are
            // placed in the grid.
            var shape = new Rectangle { Stroke = new SolidColorBrush(Colors.Black), StrokeThickness = 1, StrokeDashArray = new DoubleCollection { 2, 2 }, MinWidth = 70, Height = 24 };
            return shape;
        }

        private TextBox CreateTextBox()
        {
            // MaxLength 50 matches the upper bound that GetMaxLength applies.
            var textBox = new TextBox() { TextAlignment = TextAlignment.Center, FontSize = 14, FontFamily = new FontFamily(StringLookup.ToStr(2018)),
                 CharacterCasing = CharacterCasing.Upper, AcceptsReturn = false, AllowDrop = false, MinWidth = 70, Height = 24, MaxLength = 50};
            return textBox;
        }


        public override void SetMaxLength(int max)
        {
            if (TextBox != null)
            {
                TextBox.MaxLength = max;
                // The width is recomputed from the new limit, and DoShowFieldCodes lets derived
                // shapes truncate and revalidate their text.
                TextBox.Width = CalculateTextBoxWidth(max);
                DoShowFieldCodes();
            }
        }

        public override int GetMaxLength()
        {
            // The limit is capped at 50, so a MaxLength of 80 gives 50 and 20 gives 20. TextBox
            // must already exist, which means FinishCreatingShape must have run.
            return System.Math.Min(50, TextBox.MaxLength);
        }

        /// <summary>
        /// Calculates the width of the text box based on the number of characters to display. This is needed
        /// to try to get the text on a text line on the final print.
        /// </summary>
        private double CalculateTextBoxWidth(int digits)
        {
            var typeface = new Typeface(TextBox.FontFamily, TextBox.FontStyle, TextBox.FontWeight, TextBox.FontStretch);
            var txt = new FormattedText(StringLookup.ToStr(14107), CultureInfo.CurrentCulture, FlowDirection.RightToLeft, typeface, 14, new SolidColorBrush(Colors.Black));
            // The width of a measured sample string is scaled by the digit count plus two; 8
            // digits gives 10 times the sample width.
            return txt.Width * (digits + 2);
        }


        protected bool HasInvalidCharacters(string value)
        {
            // A null or empty value counts as valid.
            if (string.IsNullOrEmpty(value))
                return false;

            var result = Regex.IsMatch(value, StringLookup.ToStr(14110));
            // Text that does not match the looked-up pattern is invalid.
            return !result;
        }


        /// <summary>
        /// Called after the shape has been sized.
        /// </summary>
        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            // Each child of the grid fills the same cell; the text box is added after the
            // rectangle, so it is drawn over it.
            var canvas = new Grid();
            ContentControl.Content = canvas;

            TextBox = CreateTextBox();

            int x = canvas.Children.Add(Shape);
            int y = canvas.Children.Add(TextBox);

            // create bindings
            InitializeShapeProperties();

            InitializeEvents();

            // Every shape starts out not editable; editing needs selection and then a
            // double-click.
            TextBox.IsEnabled = false;

        }

        protected virtual void InitializeEvents()
        {
            ContentControl.MouseDoubleClick += OnContentControlMouseDoubleClick;
            TextBox.IsVisibleChanged += OnTextBoxIsVisibleChanged;
            TextBox.IsEnabledChanged += OnTextBoxIsVisibleChanged;
            TextBox.KeyUp += OnTextBoxKeyUp;
        }

        protected virtual void DoShowFieldCodes()
        {
        }

        protected virtual void InitializeShapeProperties()
        {
            var prop = this.Properties as ElteTixBaseProperties;
            if (prop != null)
            {
                TextBox.DataContext = prop;
                prop.SetupShapeBindings(TextBox);
            }
        }

        public override void Select()
        {
            base.Select();
            if (TextBox != null)
            {
                _isFindSource = true;
                // On selection a shown placeholder is removed, so the user edits an empty box.
                UpdateShapeFieldCodes();
            }
        }


        /// <summary>
        /// Called when the shape loses focus. In other words, the shape has become non-active.
        /// </summary>
        public override void Unselect()
        {
            base.Unselect();
            if (TextBox != null)
            {
                _isFindSource = false;

                // Leaving the shape also ends any edit in progress.
                TextBox.IsHitTestVisible = false;
                TextBox.IsEnabled = false;
                UpdateShapeFieldCodes();
            }
        }

        private void UpdateShapeFieldCodes()
        {
            if (TextBox == null)
                return;

            // Placeholder handling applies only while field codes are shown.
            if (!IsShowFieldCodes)
                return;

            // Update the field code if visible
            if (!_isFindSource)
            {
                // The placeholder appears only when the box is empty, so real text is never
                // overwritten.
                if (string.IsNullOrEmpty(TextBox.Text))
                {
                    TextBox.Text = Strings.General.ConstantFieldCode;
                    _showFieldCode = true;
                }
            }
            else 
            {
                // The box is cleared only if it holds the placeholder, which keeps user-entered
                // text.
                if (_showFieldCode)
                {
                    TextBox.Text = string.Empty; ;
                    _showFieldCode = false;
                }
            }
        }


        /// <summary>
        /// Initializes the ioc container with services pertinent only to the shape, such as user interface rules and
        /// designer behaviors.
        /// </summary>
        /// <param name="container"></param>
        protected override void InitializeIocContainer(IUnityContainer container)
        {
            // Registers this shape instance in the shape's container, along with the behavior type
            // used for designer interaction.
            container.RegisterInstance<IMBossShape>(this);
            var x = container.RegisterType<IMBossBehavior, ElteTixBehavior>();
        }


        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }
            set
            {
                base.IsShowFieldCodes = value;
                if (base.IsShowFieldCodes)
                {
                    UpdateShapeFieldCodes();
                    return;
                }
                
                // When field codes are turned off, a placeholder that is still showing is removed
                // so it is not taken for content.
                if (_showFieldCode)
                {
                    if (TextBox != null)
                        TextBox.Text = string.Empty;

                    _showFieldCode = false;
                }
            }
        }


        private void OnContentControlMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click starts editing only when the shape is already selected.
            if (_isFindSource)
            {
                TextBox.IsHitTestVisible = true;
                TextBox.IsEnabled = true;
            }
        }

        private void OnTextBoxIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Handles both visibility and enabled changes. When the box becomes enabled, keyboard
            // focus moves into it.
            if (TextBox.IsEnabled)
            {
                var f = FocusManager.GetFocusScope(TextBox);
                FocusManager.SetFocusedElement(f, TextBox);
            }

            var thumb = ContentControl;
            if (thumb == null || thumb.ElteTixThumb == null)
                return;

            // The thumb ignores hits while editing, so clicks reach the text box; once editing
            // ends, the thumb takes hits again for dragging.
            thumb.ElteTixThumb.IsHitTestVisible = !TextBox.IsEnabled;
        }

        private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                TextBox.IsHitTestVisible = false;
                TextBox.IsEnabled = false;
            }
            // Every key release rechecks the characters and marks the shape changed, including
            // Escape.
            IsError = HasInvalidCharacters(TextBox.Text);
            IsDirty = true;
        }


        protected override void Dispose(bool disposing)
        {
            // Handlers and content are removed before base disposal, and TextBox is nulled so
            // later null checks skip it.
            if (ContentControl != null)
            {
                ContentControl.MouseDoubleClick -= OnContentControlMouseDoubleClick;
                ContentControl.Content = null;

            }

            if (TextBox != null)
            {
                TextBox.IsVisibleChanged -= OnTextBoxIsVisibleChanged;
                TextBox.IsEnabledChanged -= OnTextBoxIsVisibleChanged;
                TextBox.KeyUp -= OnTextBoxKeyUp;
                TextBox = null;
            }
            base.Dispose(disposing);
        }
    }

}
