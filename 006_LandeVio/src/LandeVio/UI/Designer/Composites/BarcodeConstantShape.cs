/*
 * Wraps a Neodynamic WPF Barcode control as a designer shape that can be moved, resized, rotated
 * and mirrored. The constructor builds the control for a named symbology. It also listens to both
 * the shape's property set and the control, turning code or symbology changes into IsError and
 * clip changes into IsClipped. FinishCreatingShape must run after construction: it stacks the base
 * shape and the control in a Grid, binds the control to the properties and applies the document's
 * default font. The control stays inert until a selected shape is double-clicked, and Unselect
 * makes it inert again.
 */
namespace LandeVio.UI.Designer.Composites
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using Neodynamic.WPF;
	using LandeVio.UI.Controls;
	using LandeVio.UI.DataSource;
	using LandeVio.UI.Designer;
	using LandeVio.UI.Designer.Properties;
	using LandeVio.UI.Designer.Shapes;

    /// <summary>
    /// Класс элемента штрих-кода
    /// </summary>
	public class BarcodeConstantShape : SimpleRectangleBase
	{
		#region Fields

        /// <summary>
        /// Признак выделения элемента
        /// </summary>
		private bool isSelected;

        /// <summary>
        /// Отображение штрих-кода
        /// </summary>
		protected BarcodeUserControl barcode;

		#endregion

		/// <summary>
		/// Runs once before the first instance is built, so every barcode control created by the
		/// constructors already has the library's license owner and key set.
		/// </summary>
		static BarcodeConstantShape()
		{
			BarcodeProfessional.LicenseOwner = "LICENSE_OWNER_PLACEHOLDER";
			BarcodeProfessional.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
		}

        /// <summary>
        /// Cоздание нового экземпляра
        /// </summary>
        /// <param name="origin">Начало координат</param>
        /// <param name="context">Контекст шаблона</param>
		public BarcodeConstantShape(Point origin, IDesignerContext context, string symbologyName)
			: base(SimpleRectangleBehaviors.Move
				| SimpleRectangleBehaviors.Resize
				| SimpleRectangleBehaviors.Rotate
				| SimpleRectangleBehaviors.Mirror)
		{
			// Enum.Parse throws ArgumentException for a name that is not a Symbology member, so
			// construction fails before any handler is attached; the two-argument overload passes
			// Code128.
			this.barcode = BarcodeFactory.CreateForSymbology((Symbology)Enum.Parse(typeof(Symbology), symbologyName));
			InitializeComponent(CreateRectangle(), origin, context);
			((INotifyPropertyChanged)Properties).PropertyChanged += HandlePropertyValueChanged;
			((INotifyPropertyChanged)this.barcode).PropertyChanged += HandlePropertyValueChanged;

			// Only DataMatrix and QRCode switch on SetDrawingBehavior(true); every other symbology
			// keeps the base drawing behavior.
			if (this.barcode.Symbology == Symbology.DataMatrix || this.barcode.Symbology == Symbology.QRCode)
			{
				this.SetDrawingBehavior(true);
			}
		}

        /// <summary>
        /// Cоздание нового экземпляра
        /// </summary>
        /// <param name="origin">Начало координат</param>
        /// <param name="context">Контекст шаблона</param>
		public BarcodeConstantShape(Point origin, IDesignerContext context)
            : this(origin, context, "Code128")
		{
			
		}
        /// <summary>
        /// Обработка изменения свойств штрих-кода
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Список параметров</param>
		private void HandlePropertyValueChanged(object sender, PropertyChangedEventArgs e)
		{
            // The library's IsCodeValid is rechecked on a new code or symbology, so IsError
            // follows whichever source raised the change, the property set or the control.
            if (e.PropertyName == PropertyConsts.Code || e.PropertyName == PropertyConsts.Symbology)
            {
                IsError = !this.barcode.Barcode.IsCodeValid;
            }

            // The clip flag is copied from the control, which is the only place it is computed.
            if (e.PropertyName == PropertyConsts.IsClipped)
            {
                IsClipped = this.barcode.IsClipped;
            }
		}

        /// <summary>
        /// Получение признака возможности смены шрихкода
        /// </summary>
        /// <returns>Признак</returns>
		public override bool CanChangeType
		{
			get { return true; }
		}

        /// <summary>
        /// Признак линейномго кода
        /// </summary>
		public override bool BarcodeType
		{
			get { return true; }
		}

		#region Shape methods

        /// <summary>
        /// Выделение элемента
        /// </summary>
		public override void Select()
		{
			base.Select();

			// isSelected becomes true only while a control exists; HandleLockMouseDoubleClick
			// checks this flag before opening the control for editing.
			if (barcode != null)
			{
				this.isSelected = true;
			}
		}

        /// <summary>
        /// Снятие выделения элемента
        /// </summary>
		public override void Unselect()
		{
			base.Unselect();

			if (this.barcode == null)
			{
				return;
			}

			// Turning off hit testing and enabling ends any edit begun by a double-click, so later
			// mouse gestures act on the shape rather than the control.
			this.isSelected = false;
			this.barcode.IsHitTestVisible = false;
			this.barcode.IsEnabled = false;
		}

        /// <summary>
        /// Завершение создания элемента
        /// </summary>
		public override void FinishCreatingShape()
		{
			base.FinishCreatingShape();

			var container = new Grid();
			this.ContentControl.Content = container;

			// This DataContext is replaced in InitializeShapeProperties whenever Properties is a
			// ShapeBasicProperties.
			barcode.DataContext = this.ContentControl;
			this.barcode.IsHitTestVisible = false; //By default, do not allow user controls to receive focus when they are moved and/or resized.
			this.ContentControl.MouseDoubleClick += HandleLockMouseDoubleClick;
			this.barcode.IsVisibleChanged += HandleVisibleChanged;
			this.barcode.IsEnabledChanged += HandleVisibleChanged;
			// The shape goes in first so the barcode control draws on top of it inside the grid.
			container.Children.Add(this.Shape);
			container.Children.Add(this.barcode);

			// Runs after the control is in the grid; the BarcodeDateShape override also binds its
			// date source here.
			InitializeShapeProperties();

			// The cast throws InvalidCastException unless Properties is a
			// BarcodeConstantProperties; the following LineProperties cast then sets the
			// rectangle's line thickness to zero.
			var props = (BarcodeConstantProperties)Properties;
			props.FontFamily = DocumentContext.DefaultFormatting.FontFamily;
			props.FontSize = DocumentContext.DefaultFormatting.FontSize;
			props.FontWeight = DocumentContext.DefaultFormatting.FontWeight;
			props.FontStyle = DocumentContext.DefaultFormatting.FontStyle;
			((LineProperties)Properties).LineThickness = 0;
		}

        /// <summary>
        /// Инициализация элемента
        /// </summary>
		protected virtual void InitializeShapeProperties()
		{
			var shapeProps = this.Properties as ShapeBasicProperties;
			if (shapeProps != null)
			{
                this.barcode.DataContext = shapeProps;
				shapeProps.SetupShapeBindings(this.barcode);
			}
		}

        /// <summary>
        /// Отображение доступности элемента
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Список параметров</param>
		private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Focus moves to the control only when it is enabled, which happens after a
			// double-click on a selected shape; changes while disabled are ignored.
			if (!this.barcode.IsEnabled)
			{
				return;
			}

			var focusScope = FocusManager.GetFocusScope(this.barcode);
			FocusManager.SetFocusedElement(focusScope, this.barcode);
		}

        /// <summary>
        /// Отображение двойного нажатия
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Список параметров</param>
		private void HandleLockMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// A double-click on an unselected shape is ignored.
			if (!this.isSelected)
			{
				return;
			}

			// Enabling raises IsEnabledChanged, which HandleVisibleChanged turns into keyboard
			// focus on the control.
			this.barcode.IsHitTestVisible = true;
			this.barcode.IsEnabled = true;
		}

        /// <summary>
        /// Освобождение использованых ресурсов
        /// </summary>
        /// <param name="disposing">Признак освобождения</param>
		protected override void Dispose(bool disposing)
		{
			((INotifyPropertyChanged)Properties).PropertyChanged -= HandlePropertyValueChanged;
			if (this.ContentControl != null)
			{
				this.ContentControl.MouseDoubleClick -= HandleLockMouseDoubleClick;
			}
			// Handlers are detached before the control is disposed and set to null, so later calls
			// to Select or Unselect see null and skip the control.
			if (this.barcode != null)
			{
				((INotifyPropertyChanged)this.barcode).PropertyChanged -= HandlePropertyValueChanged;
				this.barcode.IsVisibleChanged -= HandleVisibleChanged;
				this.barcode.IsEnabledChanged -= HandleVisibleChanged;
				this.barcode.DataContext = null;
				this.barcode.Dispose();
				this.barcode = null;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
