/*
 * Holds the basic properties shared by designer shapes. DoNotPrint, Origin and Size live in plain
 * fields, while Opacity is forwarded through a static DesignerProperty to the UIElement bound by
 * SetupShapeBindings. Encode and Decode write and read these four properties in one fixed binary
 * order. SetPropertiesFromLegacy fills some of them from an imported legacy object. Decode and
 * SetPropertiesFromLegacy write into the instance passed as an argument, not into this one.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.IO;
using App.Printing;
using LandeVio.Core.Helpers;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
	[NotifyPropertyChanged]
	public class ShapeBasicProperties : NotifyPropertyChangedTransparentProxyBase
	{
		protected const Char EncoderSignal = '`';
		static readonly DesignerProperty<System.Windows.UIElement, double> opacityProperty;
		/// <summary>
		/// Target of Opacity; it stays null until SetupShapeBindings receives a UIElement.
		/// </summary>
		System.Windows.UIElement element;
		Boolean doNotPrint;
		System.Windows.Point origin;
		System.Windows.Size size;
		/// <summary>
		/// The designer view the shape is drawn on; set by SimpleShape.InitializeComponent.
		/// </summary>
		[Browsable(false)]
		public LandeVio.UI.Modules.Core.Views.DesignerView View { get; set; }
		public ShapeBasicProperties()
		{
			// Registers two property names in the base class's IsDirtyFilter for every new
			// instance: one from StringLookup and the View property.
			IsDirtyFilter.Add(StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4141));
			IsDirtyFilter.Add("View");
		}
		static ShapeBasicProperties()
		{
			opacityProperty = new DesignerProperty<System.Windows.UIElement, double>(
				StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4370), 0d,
				target => target.Opacity, (target, value) => target.Opacity = value);
		}
		[LocalizedDescription("PropertiesDictionary.DescDoNotPrint")]
		[LocalizedDisplayName("PropertiesDictionary.NameDoNotPrint")]
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		public Boolean DoNotPrint
		{
			get {
				return doNotPrint;
			}
			set {
				doNotPrint = value;
			}
		}
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		[LocalizedDisplayName("PropertiesDictionary.NameOrigin")]
		[ReadOnly(true)]
		[LocalizedDescription("PropertiesDictionary.DescOrigin")]
		public System.Windows.Point Origin
		{
			get {
				return origin;
			}
			set {
				origin = value;
			}
		}
		[LocalizedDescription("PropertiesDictionary.DescSize")]
		[ReadOnly(true)]
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		[LocalizedDisplayName("PropertiesDictionary.NameSize")]
		public System.Windows.Size Size
		{
			get {
				return size;
			}
			set {
				size = value;
			}
		}
		[LocalizedCategory("PropertiesDictionary.CategoryElement")]
		[LocalizedDisplayName("PropertiesDictionary.NameOpacity")]
		[LocalizedDescription("PropertiesDictionary.DescOpacity")]
		public System.Double Opacity
		{
			get {
				return this.GetProperty<System.Windows.UIElement, double>(opacityProperty, element);
			}
			set {
				this.SetProperty<System.Windows.UIElement, double>(opacityProperty, element, value);
			}
		}
		/// <summary>
		/// Only a UIElement target rebinds; any other target leaves the previously bound element in
		/// place.
		/// </summary>
		public virtual void SetupShapeBindings(object target)
		{
			if (target is UIElement) {
				element = target as UIElement;
			}
		}
		public virtual void Encode(BinaryWriter writer)
		{
			// The layout is one Boolean byte then five 8-byte doubles, 41 bytes in all, in the
			// exact order Decode reads them.
			writer.Write(DoNotPrint);
			writer.Write(Origin.X);
			writer.Write(Origin.Y);
			writer.Write(Size.Width);
			writer.Write(Size.Height);
			writer.Write(Opacity);
		}
		public virtual void Decode(BinaryReader reader, ShapeBasicProperties properties)
		{
			// Reads must follow Encode's order; swapping X and Y or Width and Height would
			// misplace values without error, since all of them are doubles.
			properties.DoNotPrint = reader.ReadBoolean();
			double d = reader.ReadDouble();
			double e = reader.ReadDouble();
			properties.Origin = new System.Windows.Point(d, e);
			double m = reader.ReadDouble();
			double n = reader.ReadDouble();
			properties.Size = new System.Windows.Size(m, n);
			properties.Opacity = reader.ReadDouble();
		}
		public virtual void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
		{
			properties.DoNotPrint = obj.DoNotPrint;
			// Legacy coordinates are converted with UomToDip before use; only DoNotPrint and
			// Origin are copied, so Size and Opacity keep whatever the target already holds.
			double d = UoMHelper.UomToDip(obj.X);
			double e = UoMHelper.UomToDip(obj.Y);
			properties.Origin = new System.Windows.Point(d, e);
		}
	}
}
