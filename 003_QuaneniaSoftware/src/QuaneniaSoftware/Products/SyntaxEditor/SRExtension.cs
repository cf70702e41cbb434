using System;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Windows.Markup;
using QuaneniaSoftware.Products.SyntaxEditor;

namespace QuaneniaSoftware.Products.SyntaxEditor {

	/// <summary>
	/// Provides string markup extensions.
	/// </summary>
	[TypeConverter(typeof(SRExtensionTypeConverter))]
	[MarkupExtensionReturnType(typeof(string))]
	public class SRExtension : MarkupExtension {

		private string name;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SRExtension"/> class.
		/// </summary>
		public SRExtension() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="SRExtension" /> class when provided with a string resource name.
		/// </summary>
		/// <param name="name">The string resource name.</param>
		public SRExtension(string name) {
			if (name == null)
				throw new ArgumentNullException("name");
			this.name = name;
		}

		/// <summary>
		/// Gets or sets the name of the string resource.
		/// </summary>
		/// <value>
		/// The name of the string resource.  The default value is <c>null</c>.
		/// </value>
		[ConstructorArgument("name")]
		public string Name {
			get { return this.name; }
			set {
				if (value == null)
					throw new ArgumentNullException("value");
				this.name = value;
			}
		}

		/// <summary>
		/// Returns an object that is set as the value of the target property for this markup extension.
		/// </summary>
		/// <returns>The object value to set on the property where the extension is applied.</returns>
		/// <param name="serviceProvider">A service provider helper.</param>
		public override object ProvideValue(IServiceProvider serviceProvider) {
			if (this.name == null)
				throw new ArgumentException(SR.GetString(SRName.ExNoStringResource));

			// Throws an exception if the name is not valid
			try {
				Enum.Parse(typeof(SRName), this.name);
			}
			catch (ArgumentException) {
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidStringResourceName), this.name));
			}

			return SR.GetString(this.name);
		}

		internal class SRExtensionTypeConverter : TypeConverter {
	
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			[SecurityCritical, SecurityTreatAsSafe]
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					SRExtension extension = value as SRExtension;
					if (extension != null) {
						ConstructorInfo ctor = typeof(SRExtension).GetConstructor(new Type[] { typeof(string) });
						return new InstanceDescriptor(ctor, new object[] { extension.Name });
					}
					throw new ArgumentException(SR.GetString(SRName.ExExtensionMustBeSRExtension));
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
	}

}
