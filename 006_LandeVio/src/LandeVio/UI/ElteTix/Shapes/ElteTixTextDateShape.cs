/*
 * Shows a formatted date in a text box that the user cannot edit, built on the constant text
 * shape's layout. Its own event setup leaves out the base class's editing handlers, so the text
 * comes only from a DateDataSource bound to the shape's properties. A change to any of four
 * watched properties, a field-code toggle or a new maximum length rebuilds the text, cuts it to
 * the maximum length and sets the error flag. A starting date format is assigned once the text box
 * and bindings exist.
 */
using System.ComponentModel;
using System.Windows;
using App.Printing;
using LandeVio.UI.DataSource;
using LandeVio.UI.ElteTix.Controls;
using LandeVio.UI.ElteTix.Properties;

namespace LandeVio.UI.ElteTix.Shapes
{
    /// <summary>
    /// Creates a shape that can be re-sized, moved, and allow users to change properties
    /// on the shape. This shape displays a "text" extended shape.
    /// </summary>
    public sealed class ElteTixTextDateShape : ElteTixTextConstantShape
    {
        private readonly DateDataSource _dataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElteTixTextDateShape"/> class.
        /// </summary>
        public ElteTixTextDateShape(Point origin, IMBossDesignerContext context)
            : base(origin, context)
        {
            _dataSource = new DateDataSource();
            ((INotifyPropertyChanged)this.Properties).PropertyChanged += OnItemsPropertyChanged;
        }


        private void OnItemsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_dataSource == null)
                return;

            // Only these four looked-up property names cause a redraw; any other change is
            // ignored.
            if (e.PropertyName.Equals(StringLookup.ToStr(2041)) || e.PropertyName.Equals(StringLookup.ToStr(2070)) ||
                e.PropertyName.Equals(StringLookup.ToStr(2089)) || e.PropertyName.Equals(StringLookup.ToStr(2112)))
            {
                DoShowFieldCodes();
            }

        }


        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            ((ElteTixTextDateProperties) this.Properties).UserDateFormat = StringLookup.ToStr(2133);
        }


        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();

            // Adds the date source's bindings on top of the text box bindings made by the base.
            var prop = this.Properties as ElteTixBaseProperties;
            if (prop != null)
                prop.SetupShapeBindings(_dataSource);
        }


        /// <summary>
        /// Replaces the base handlers, so the box cannot be entered by double-click and shows only
        /// bound values.
        /// </summary>
        protected override void InitializeEvents()
        {
            TextBox.IsHitTestVisible = false;
            TextBox.IsEnabled = false;
            TextBox.DataContext = this.Properties;
        }

        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }
            set
            {
                base.IsShowFieldCodes = value;
                // Redraws straight away to show or hide field codes.
                DoShowFieldCodes();
            }
        }

        protected override void DoShowFieldCodes()
        {
            if (TextBox == null)
                return;

            DrawCodes codes = (IsShowFieldCodes ? DrawCodes.ShowFieldCode : DrawCodes.None) | DrawCodes.ForceUpperCase;
            // Validation uses the plain date text without field codes.
            string rawText = _dataSource.GetText(DrawCodes.ForceUpperCase);
            int maxLength = GetMaxLength();

            // The displayed text is cut to the limit: with a limit of 6, a 10-character date shows
            // its first 6 characters.
            TextBox.Text = _dataSource.GetText(codes).Length > maxLength ? _dataSource.GetText(codes).Substring(0, maxLength) : _dataSource.GetText(codes);
            // Overflow is flagged as an error even though the display was truncated.
            IsError = rawText.Length > maxLength || HasInvalidCharacters(rawText);
        }

        protected override void Dispose(bool disposing)
        {
            ((INotifyPropertyChanged)this.Properties).PropertyChanged -= OnItemsPropertyChanged;
            base.Dispose(disposing);
        }
    }
}
