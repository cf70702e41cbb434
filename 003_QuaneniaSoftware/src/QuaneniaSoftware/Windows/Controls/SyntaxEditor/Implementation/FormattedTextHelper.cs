namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Security;
	using System.Security.Permissions;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.TextFormatting;

	/// <summary>
	/// Helps to work with the <see cref="FormattedText"/> class for various .NET Framework targetd for optimal rendering.
	/// </summary>
	internal static class FormattedTextHelper
	{
		/// <summary>
		/// The value one.
		/// </summary>
		public const double One = 1;

		private static readonly object nullTextParagraphPropertiesFactory;
		private static readonly object nullTextRunPropertiesFactory;
		private static readonly ConstructorInfo formattedTextConstructor;
		private static readonly MethodInfo formattedTextFactoryCreateMethod;
		public static readonly DependencyProperty AttachedProperty;

		/// <summary>
		/// Initializes the <see cref="FormattedTextHelper"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static FormattedTextHelper()
		{
			if (Environment.Version.Major < 4)
				return;

			Type type = null;
			Type formattedTextFactoryType = null;

			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				string name = assembly.FullName.ToUpperInvariant();
				if (name.StartsWith("WINDOWSBASE,", StringComparison.OrdinalIgnoreCase))
				{
					type = assembly.GetType("System.Windows.Media.TextFormatting.TextLine", false, true);
					if (formattedTextFactoryType != null)
						break;
					continue;
				}

				if (name.StartsWith("PRESENTATIONCORE,", StringComparison.OrdinalIgnoreCase))
				{
					formattedTextFactoryType = assembly.GetType("System.Windows.Media.TextFormatting.FormattedTextFactory", false, true);
					if (type != null)
						break;
				}
			}

			if ((type == null) || (formattedTextFactoryType == null))
				return;

			nullTextParagraphPropertiesFactory = formattedTextFactoryType.GetField("NullTextParagraphPropertiesFactory").GetValue(null);
			nullTextRunPropertiesFactory = formattedTextFactoryType.GetField("NullTextRunPropertiesFactory").GetValue(null);
			AttachedProperty = type.GetField("PerPixelUnitProperty").GetValue(null) as DependencyProperty;
			formattedTextConstructor = typeof(FormattedText).GetConstructor(new Type[] {
				typeof(string),
				typeof(CultureInfo),
				typeof(FlowDirection),
				typeof(Typeface),
				typeof(double),
				typeof(Brush),
				typeof(NumberSubstitution),
				formattedTextFactoryType
			});
			formattedTextFactoryCreateMethod = typeof(TextFormatter).GetMethod("CreateFormattedTextFactory", BindingFlags.Public | BindingFlags.Static, null, new Type[] { formattedTextFactoryType }, null);

			if ((nullTextParagraphPropertiesFactory == null) || (nullTextRunPropertiesFactory == null) || (AttachedProperty == null))
			{
				nullTextParagraphPropertiesFactory = null;
				nullTextRunPropertiesFactory = null;
				AttachedProperty = null;
				formattedTextConstructor = null;
				formattedTextFactoryCreateMethod = null;
			}
		}

		/// <summary>
		/// Clears the attached value for the specified element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <exception cref="ArgumentNullException">if <c>element</c> is <c>null</c>.</exception>
		public static void ClearAttachedValue(UIElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			if (AttachedProperty != null)
				element.ClearValue(AttachedProperty);
		}

		/// <summary>
		/// Creates a <see cref="FormattedText"/> instance.
		/// </summary>
		/// <param name="renderSettingsElement">The <see cref="UIElement"/> to derive standard rendering settings from.</param>
		/// <param name="textToFormat">A <see cref="String"/> that contains the text to format.</param>
		/// <param name="cultureInfo">The <see cref="CultureInfo" /> to use for formatting.</param>
		/// <param name="flowDirection">The directionality of the text.</param>
		/// <param name="typeface">The typeface of the text.</param>
		/// <param name="emSize">The em size of the text, for example, a value of 12 is typically a 12-point font.</param>
		/// <param name="foreground">A brush used to colorize and provide texture for the text.</param>
		/// <returns>The new instance.</returns>
		public static FormattedText CreateFormattedText(UIElement renderSettingsElement, string textToFormat, CultureInfo cultureInfo, FlowDirection flowDirection, Typeface typeface, double emSize, Brush foreground)
		{
			if ((renderSettingsElement != null) && (formattedTextConstructor != null))
			{
				object attachedValue = renderSettingsElement.GetValue(AttachedProperty);
				if (nullTextParagraphPropertiesFactory.Equals(attachedValue))
				{
					FormattedText result = formattedTextConstructor.Invoke(new object[] { textToFormat, cultureInfo, flowDirection, typeface, emSize, foreground, null, nullTextParagraphPropertiesFactory }) as FormattedText;
					if (result != null)
						return result;
				}
			}

			return new FormattedText(textToFormat, cultureInfo, flowDirection, typeface, emSize, foreground);
		}

		/// <summary>
		/// Gets a formatter.
		/// </summary>
		/// <param name="useAttachedValue">A value indicating whether the attached value should be applied.</param>
		/// <returns>The new <see cref="TextFormatter"/>.</returns>
		public static TextFormatter GetTextFormatter(bool useAttachedValue)
		{
			if (useAttachedValue && (formattedTextFactoryCreateMethod != null))
			{
				TextFormatter result = formattedTextFactoryCreateMethod.Invoke(null, new object[] { nullTextParagraphPropertiesFactory }) as TextFormatter;
				if (result != null)
					return result;
			}

			return TextFormatter.Create();
		}

		/// <summary>
		/// Sets the attached value for the specified element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <exception cref="ArgumentNullException">if <c>element</c> is <c>null</c>.</exception>
		public static void SetAttachedValue(UIElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			if (AttachedProperty != null)
				element.SetValue(AttachedProperty, nullTextRunPropertiesFactory);
		}

		/// <summary>
		/// Indicates whether the attached value is set on the specified element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>
		/// <c>true</c> if the attached value is set; otherwise, <c>false</c>.
		/// </returns>
		/// <exception cref="ArgumentNullException">if <c>element</c> is <c>null</c>.</exception>
		public static bool IsAttachedValueSet(UIElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			if (AttachedProperty != null)
				return nullTextRunPropertiesFactory.Equals(element.GetValue(AttachedProperty));

			return true;
		}
	}
}
