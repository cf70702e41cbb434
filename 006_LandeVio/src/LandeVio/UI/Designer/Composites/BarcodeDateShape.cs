/*
 * Makes the barcode shape encode the current date or time produced by a DateDataSource. Changes to
 * the date and time display flags or formats, and toggling field codes, all route to
 * UpdateFieldContent. That method rewrites the control's code and human-readable text. The data
 * source is bound to the shape properties only in InitializeShapeProperties, so it is wired after
 * FinishCreatingShape runs.
 */
namespace LandeVio.UI.Designer.Composites
{
	using System.ComponentModel;
	using System.Windows;
	using Neodynamic.WPF;
	using LandeVio.UI.DataSource;
	using LandeVio.UI.Designer.Properties;

    /// <summary>
    /// Класс шрихкода с меняющейя датой
    /// </summary>
	public sealed class BarcodeDateShape : BarcodeConstantShape
	{
        /// <summary>
        /// Элемент отображения даты
        /// </summary>
		private DateDataSource dateDataSource;

        /// <summary>
        /// Создание нового экземпляра
        /// </summary>
        /// <param name="origin">Начало координат</param>
        /// <param name="context">Контекст шаблона</param>
		public BarcodeDateShape(Point origin, IDesignerContext context, string symbologyName)
			: base(origin, context, symbologyName)
		{
			// Created only after the base constructor has finished and before this class
			// subscribes to property changes.
			this.dateDataSource = new DateDataSource();
			((INotifyPropertyChanged)Properties).PropertyChanged += HandleDateProperyChanged;
		}

        /// <summary>
        /// Создание нового экземпляра
        /// </summary>
        /// <param name="origin">Начало координат</param>
        /// <param name="context">Контекст шаблона</param>
		public BarcodeDateShape(Point origin, IDesignerContext context)
            : this(origin, context, "Code128")
		{}

        /// <summary>
        /// Изменение текста
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Список параметров</param>
		private void HandleDateProperyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.dateDataSource == null)
				return;

			// Only these date settings (and the day, month and year offsets) refresh the code; other
			// property changes are left to the base handler.
			if (e.PropertyName.Equals(PropertyConsts.DisplayDate) 
				|| e.PropertyName.Equals(PropertyConsts.DisplayTime) 
				|| e.PropertyName.Equals(PropertyConsts.UserDateFormat) 
				|| e.PropertyName.Equals(PropertyConsts.TimeDateFormat)
				|| e.PropertyName.Equals("DayOffset") || e.PropertyName.Equals("MonthOffset") || e.PropertyName.Equals("YearOffset"))
			{
				UpdateFieldContent();
			}
		}

        /// <summary>
        /// Завершение создания элемента
        /// </summary>
		public override void FinishCreatingShape()
		{
			// The base call builds the grid and runs the overridden InitializeShapeProperties, so
			// the date source is bound before the default format is set: full month name, a
			// literal dot, then a four-digit year.
			base.FinishCreatingShape();

			((BarcodeDateProperties)Properties).UserDateFormat = "MMMM'.'yyyy";
		}

        /// <summary>
        /// Инициализация элемента
        /// </summary>
		protected override void InitializeShapeProperties()
		{
			base.InitializeShapeProperties();
			var shapeProps = this.Properties as ShapeBasicProperties;
			if (shapeProps != null)
			{
				// Binds the date source to the same property set as the control, so date settings
				// edited on the shape reach GetText.
				shapeProps.SetupShapeBindings(this.dateDataSource);
			}
		}

        /// <summary>
        /// Дополнительные настройки элемента
        /// </summary>
		public override bool IsShowFieldCodes
		{
			get
			{
				return base.IsShowFieldCodes;
			}
			set
			{
				base.IsShowFieldCodes = value;
				// Re-rendering here means switching field codes on or off updates the text at
				// once, without waiting for another property change.
				UpdateFieldContent();
			}
		}

        /// <summary>
        /// Обновление содержимого элемента
        /// </summary>
		private void UpdateFieldContent()
		{
			DrawCodes showFieldCodes = this.IsShowFieldCodes ? DrawCodes.Show : DrawCodes.None;
			// The encoded value always uses the None rendering; humanData differs from it only
			// when field codes are shown.
			string data = this.dateDataSource.GetText(DrawCodes.None);
			string humanData = this.dateDataSource.GetText(showFieldCodes);
			// Cleared first so an earlier override does not remain once field codes are switched
			// off.
			this.barcode.Barcode.HumanReadableText = null;
			this.barcode.Barcode.Code = data;
			if (this.IsShowFieldCodes)
			{
				this.barcode.Barcode.HumanReadableText = humanData;
			}
		}

        /// <summary>
        /// Освобождение использованых ресурсов
        /// </summary>
        /// <param name="disposing">Признак освобождения</param>
		protected override void Dispose(bool disposing)
		{
			((INotifyPropertyChanged)Properties).PropertyChanged -= this.HandleDateProperyChanged;
			// Detaches this class's handler, then the base detaches its own handlers and disposes
			// the control.
			base.Dispose(disposing);
		}
	}
}
