/*
 * Three attributes turn a resource key into localized text for the standard Description, Category
 * and DisplayName attribute constructors. Each one looks up the key through
 * ResourceHelper.LookupResource, using the general strings resource manager and the culture tag
 * from the application settings. Both values are static fields, read once for each attribute type
 * when that type is initialized.
 */
using System;
using System.ComponentModel;
using System.Resources;
using LandeVio.UI.Core;

namespace LandeVio.UI.Designer.Properties.Attributes
{
	/// <summary>
	/// Localized description attribute.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// The culture is read once, so a later change to the setting does not affect the text of
		/// attributes of this type.
		/// </summary>
		private static readonly ResourceManager resourceManager = LandeVio.UI.Core.Resources.Strings.General.ResourceManager;
		private static readonly string ietfLanguageTag = LandeVio.UI.Properties.Settings.Default.Culture;

		/// <summary>
		/// The lookup runs each time reflection creates the attribute, which is when its
		/// constructor executes.
		/// </summary>
		public LocalizedDescriptionAttribute(string resourceKey) :
			base(ResourceHelper.LookupResource(ietfLanguageTag, resourceManager, resourceKey))
		{
		}
	}
}

namespace LandeVio.UI.Designer.Properties.Attributes
{
	/// <summary>
	/// Localized category attribute.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{

		private static readonly ResourceManager resourceManager = LandeVio.UI.Core.Resources.Strings.General.ResourceManager;
		private static readonly string ietfLanguageTag = LandeVio.UI.Properties.Settings.Default.Culture;


		/// <summary>
		/// Same lookup as the description attribute; the looked-up text becomes the category name.
		/// </summary>
		public LocalizedCategoryAttribute(string resourceKey) : base(
			ResourceHelper.LookupResource(ietfLanguageTag, resourceManager, resourceKey))
		{
		}
	}
}

namespace LandeVio.UI.Designer.Properties.Attributes
{
	/// <summary>
	/// Localized display name attribute.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
	public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private static readonly ResourceManager resourceManager = LandeVio.UI.Core.Resources.Strings.General.ResourceManager;
		private static readonly string ietfLanguageTag = LandeVio.UI.Properties.Settings.Default.Culture;

		/// <summary>
		/// Same lookup; the looked-up text becomes the display name.
		/// </summary>
		public LocalizedDisplayNameAttribute(string resourceKey) :
			base(ResourceHelper.LookupResource(ietfLanguageTag, resourceManager, resourceKey))
		{
		}
	}
}
