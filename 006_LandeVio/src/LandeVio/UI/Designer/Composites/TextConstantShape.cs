/*
 * Draws a rectangle shape holding a ScalingTextBox the user can edit in place. Nothing visual
 * exists until FinishCreatingShape builds the grid and text box; the handlers check textBox for
 * null so earlier events are ignored. Editing follows a fixed order: the shape must be selected, a
 * double-click enables the box, and Escape or unselecting disables it again. In field-code mode an
 * empty, unselected box shows a placeholder, tracked by _isInfoTextSet so it is cleared rather
 * than kept as user text. An optional SequenceDataSource lets Increment replace the text with the
 * next sequence value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common.Logging;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Controls;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;

namespace LandeVio.UI.Designer.Composites
{
    /// <summary>
    /// static text from constant
    /// </summary>
    public class TextConstantShape : SimpleRectangleBase
    {
        /// <summary>
        /// The text element's properties (text properties of every text shape kind).
        /// </summary>
        public new TextCommonProperties Properties
        {
            // Returns null when the underlying properties object is not a TextCommonProperties.
            get { return base.Properties as TextCommonProperties; }
        }

        /// <summary>
        /// Null until FinishCreatingShape and again after Dispose; derived shapes use it directly.
        /// </summary>
        protected ScalingTextBox textBox;
        private bool _isSelected;

        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by the text box layout and the stretch properties, so changing ScaleX/ScaleY
        /// rescales the text without rebuilding the box.
        /// </summary>
        protected readonly ScaleTransform contentScale = new ScaleTransform(1.0, 1.0);

        private bool _isSequence;
        private SequenceDataSource _dataSource;

        public SequenceDataSource DataSource
        {
            get { return _dataSource; }
            // Assigning marks the shape as a sequence even for a null value; Increment still
            // returns early in that case.
            set
            {
                _dataSource = value;
                _isSequence = true;
            }
        }

        /// <summary>
        /// Replaces whatever text is in the box with the next sequence value, so any placeholder
        /// flag no longer applies and is cleared.
        /// </summary>
        public override void Increment()
        {
            if ((!_isSequence) || (DataSource == null))
                return;
            DataSource.Increment();            
            textBox.Text = DataSource.GetText(DrawCodes.None);
            _isInfoTextSet = false;
        }

        public override bool IsSequence
        {
            get
            {
                return _isSequence;
            }
        }

        /// <summary>
        /// The base constructor only receives the allowed behaviors; origin and context reach the
        /// shape through InitializeComponent.
        /// </summary>
        public TextConstantShape(Point origin, IDesignerContext context) :
            base(SimpleRectangleBehaviors.Move |
                SimpleRectangleBehaviors.Resize |
                SimpleRectangleBehaviors.Rotate |
                SimpleRectangleBehaviors.Mirror)
        {
            InitializeComponent(CreateRectangle(), origin, context);
            Properties.PropertyChanged += TextConstantShapePropertyChanged;
        }

        /// <summary>
        /// Stretch values are percentages, so HorizontalStretch 150 gives ScaleX 1.5; the border
        /// thickness becomes the text margin so text stays inside the line.
        /// </summary>
        private void TextConstantShapePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (textBox == null)
                return;

            if (e.PropertyName == "LineThickness")
            {
                var lineProperties = Properties as LineProperties;
                if (lineProperties != null)
                    textBox.Margin = new Thickness(lineProperties.LineThickness);
            }

            if (e.PropertyName == "HorizontalStretch")
            {
                var textConstantProperties = Properties as TextConstantProperties;
                if (textConstantProperties != null)
                    contentScale.ScaleX = textConstantProperties.HorizontalStretch / 100.0;
            }
            if (e.PropertyName == "VerticalStretch")
            {
                var textConstantProperties = Properties as TextConstantProperties;
                if (textConstantProperties != null)
                    contentScale.ScaleY = textConstantProperties.VerticalStretch / 100.0;
            }
        }

        /// <summary>
        /// Mirrors the text box's clipping state onto the shape whenever the box reports an
        /// IsClipped change.
        /// </summary>
        private void PropertyChanged_CheckIsClipped(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (textBox == null)
                return;

            if (e.PropertyName == "IsClipped")
            {
                IsClipped = textBox.IsClipped;
            }
        }

        public TextBox TextBox
        {
            get { return textBox; }
        }

        public override bool CanChangeType
        {
            get { return true; }
        }

        public override bool TextType
        {
            get { return true; }
        }

        /// <summary>
        /// Selecting rebuilds the text so a field-code placeholder is removed before the user can
        /// edit.
        /// </summary>
        public override void Select()
        {
            base.Select();
            if (textBox != null)
            {
                _isSelected = true;
                RebuildTextValues();
            }
        }

        /// <summary>
        /// Unselecting also ends editing, and the rebuild puts the placeholder back if the box was
        /// left empty.
        /// </summary>
        public override void Unselect()
        {
            base.Unselect();
            if (textBox != null)
            {
                _isSelected = false;
                textBox.IsHitTestVisible = false;
                textBox.IsEnabled = false;
                RebuildTextValues();
            }
        }

        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            // The grid replaces any previous content; the shape outline is added first and the
            // text box second, so the box sits above it.
            var grid = new Grid();
            ContentControl.Content = grid;

            this.textBox = new ScalingTextBox()
            {
                Style = ContentControl.FindResource("DesignerSelectableTextBoxStyle") as Style,
                Margin = new Thickness(0),
                AcceptsReturn = true,
                LayoutTransform = contentScale,
            };

            grid.Children.Add(Shape);  //needed in addition to the inner grid element
            grid.Children.Add(textBox);

            // Must run after textBox exists because the bindings target it; derived overrides add
            // their own data sources here.
            InitializeShapeProperties();

            // New text shapes take their font settings from the document's default formatting.
            Properties.FontFamily = DocumentContext.DefaultFormatting.FontFamily;
            Properties.FontSize = DocumentContext.DefaultFormatting.FontSize;
            Properties.FontColor = DocumentContext.DefaultFormatting.FontColor;
            Properties.FontWeight = DocumentContext.DefaultFormatting.FontWeight;
            Properties.FontStyle = DocumentContext.DefaultFormatting.FontStyle;
            Properties.IsUnderline = DocumentContext.DefaultFormatting.Underline;
            Properties.IsStrikethrough = DocumentContext.DefaultFormatting.Strikethrough;

            Properties.HorizontalAlignment = TextAlignment.Center;
            // Setting zero raises LineThickness, which the constructor's handler turns into a zero
            // text margin now that textBox exists.
            Properties.LineThickness = 0;

            ContentControl.MouseDoubleClick += ContentControl_MouseDoubleClick;
            textBox.IsVisibleChanged += textBox_IsVisibleChanged;
            textBox.IsEnabledChanged += textBox_IsVisibleChanged;
            textBox.KeyUp += TextBox_OnKeyUp;
            textBox.PropertyChanged += PropertyChanged_CheckIsClipped;

            // The focus result is not needed.
            bool _ = textBox.Focus();
        }

        /// <summary>
        /// Detaches only the editing handlers; the clipping handler stays until Dispose, and
        /// removing a handler twice is a no-op.
        /// </summary>
        protected virtual void RemoveEditable()
        {
            ContentControl.MouseDoubleClick -= ContentControl_MouseDoubleClick;
            textBox.IsVisibleChanged -= textBox_IsVisibleChanged;
            textBox.IsEnabledChanged -= textBox_IsVisibleChanged;
            textBox.KeyUp -= TextBox_OnKeyUp;
        }

        /// <summary>
        /// The properties object becomes the box's DataContext so its bindings resolve against it.
        /// </summary>
        protected virtual void InitializeShapeProperties()
        {
            var shapeProperties = Properties as ShapeBasicProperties;
            if (shapeProperties != null)
            {
                textBox.DataContext = shapeProperties;
                shapeProperties.SetupShapeBindings(textBox);
            }
        }

        #region events

        /// <summary>
        /// A double-click only starts editing when the shape is already selected.
        /// </summary>
        private void ContentControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (_isSelected)
            {
                textBox.IsHitTestVisible = true;
                textBox.IsEnabled = true;
            }
        }

        /// <summary>
        /// Attached to both visibility and enabled changes; when editing starts the box gets
        /// keyboard focus, and the move thumb stops taking hits so clicks reach the text instead of
        /// dragging the shape.
        /// </summary>
        private void textBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (textBox.IsEnabled)
            {
                DependencyObject scope = FocusManager.GetFocusScope(textBox);
                FocusManager.SetFocusedElement(scope, textBox);
            }

            var contentControl = ContentControl;
            if (contentControl == null)
                return;
            var moveThumb = contentControl.MoveThumb;
            if (moveThumb == null)
                return;
            moveThumb.IsHitTestVisible = !textBox.IsEnabled;
        }

        #endregion

        /// <summary>
        /// True while textBox holds the ConstantFieldCode placeholder instead of user text.
        /// </summary>
        bool _isInfoTextSet = false;

        /// <summary>
        /// Acts only in field-code mode: a selected shape loses its placeholder, an unselected
        /// empty one gets it; leaving field-code mode is handled by the IsShowFieldCodes setter.
        /// </summary>
        private void RebuildTextValues()
        {
            if(textBox==null)
                return;

            if (IsShowFieldCodes)
            {
                if (_isSelected)
                {//1) selected
                    if (_isInfoTextSet)
                    {
                        textBox.Text = String.Empty;
                        _isInfoTextSet = false;
                    }
                }
                else
                {//2) not selected
                    if (String.IsNullOrEmpty(textBox.Text))
                    {
                        textBox.Text = LandeVio.UI.Core.Resources.Strings.General.ConstantFieldCode;
                        _isInfoTextSet = true;
                    }
                }
            }
        }

        /// <summary>
        /// Escape ends editing without changing the text.
        /// </summary>
        private void TextBox_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                textBox.IsHitTestVisible = false;
                textBox.IsEnabled = false;
            }
        }

        public override bool IsShowFieldCodes
        {
            get
            {
                return base.IsShowFieldCodes;
            }
            set
            {
                base.IsShowFieldCodes = value;
                if (IsShowFieldCodes)
                {
                    RebuildTextValues();
                }
                else
                {
                    // Turning field codes off removes the placeholder so it never remains as real
                    // text.
                    if (_isInfoTextSet)
                    {
                        textBox.Text = String.Empty;
                        _isInfoTextSet = false;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            Properties.PropertyChanged -= TextConstantShapePropertyChanged;
            if (ContentControl != null)
                ContentControl.MouseDoubleClick -= ContentControl_MouseDoubleClick;
            if (textBox != null)
            {
                textBox.IsVisibleChanged -= textBox_IsVisibleChanged;
                textBox.IsEnabledChanged -= textBox_IsVisibleChanged;
                textBox.KeyUp -= TextBox_OnKeyUp;
                textBox.PropertyChanged -= PropertyChanged_CheckIsClipped;
                // Clearing the reference makes any late handler call return at its null check.
                textBox = null;
            }
            base.Dispose(disposing);
        }
    }
}
