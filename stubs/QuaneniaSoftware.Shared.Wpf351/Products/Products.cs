// Stand-in for the vendor shared library's product, licence and string-table base types
// (QuaneniaSoftware.Products), written from the callers in 002 (TreeListView licence check) and the
// 003 pattern (AssemblyInfo, SR, SyntaxEditorLicenseToken). There is no licence source and no key in
// this build: every licence the provider hands out is an unlicensed one, so the products' checks stay in force.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace QuaneniaSoftware.Products
{
	public enum AssemblyLicenseType
	{
		/// <summary>A product that needs no licence.</summary>
		Unlicensed,
		/// <summary>A product that needs a licence.</summary>
		Professional,
	}

	public enum AssemblyPlatform
	{
		Wpf,
	}

	/// <summary>
	/// Describes a product assembly.
	/// </summary>
	public abstract class AssemblyInfo
	{
		public abstract AssemblyLicenseType LicenseType { get; }
		public abstract AssemblyPlatform Platform { get; }
		public abstract string ProductCode { get; }
		public abstract int ProductId { get; }
	}

	/// <summary>
	/// A product licence as handed out by a product's licence provider.
	/// </summary>
	public class QuaneniaLicense : License
	{
		private readonly string licenseKey;

		public QuaneniaLicense(AssemblyInfo assemblyInfo, string licenseKey, bool isValid)
		{
			AssemblyInfo = assemblyInfo;
			this.licenseKey = licenseKey;
			IsValid = isValid;
		}

		public AssemblyInfo AssemblyInfo { get; private set; }
		public bool IsValid { get; private set; }

		public override string LicenseKey
		{
			get { return licenseKey; }
		}

		public override void Dispose()
		{
		}
	}

	public static class QuaneniaLicenseProvider
	{
		/// <summary>
		/// Makes sure that the type of the token names the given licence provider, so that
		/// LicenseManager.Validate finds it.
		/// </summary>
		public static void EnsureLicenseProvider(object token, Type providerType)
		{
			if (token == null || providerType == null) return;
			var attribute = TypeDescriptor.GetAttributes(token.GetType())[typeof(LicenseProviderAttribute)] as LicenseProviderAttribute;
			if (attribute == null || attribute.LicenseProvider != providerType)
				TypeDescriptor.AddAttributes(token.GetType(), new LicenseProviderAttribute(providerType));
		}
	}

	/// <summary>
	/// The licence provider of a product whose assembly is described by <typeparamref name="T"/> (a type
	/// with a static Instance property). This build holds no licence source, so the licence it returns
	/// is never valid.
	/// </summary>
	public class WpfStudioLicenseProvider<T> : LicenseProvider where T : AssemblyInfo
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			PropertyInfo property = typeof(T).GetProperty("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			var info = property != null ? property.GetValue(null, null) as AssemblyInfo : null;
			return new QuaneniaLicense(info, null, info != null && info.LicenseType == AssemblyLicenseType.Unlicensed);
		}
	}

	/// <summary>
	/// The licence a control holds while it is loaded.
	/// </summary>
	public class QuaneniaLicenseToken : IDisposable
	{
		public QuaneniaLicenseToken(object owner)
		{
		}

		public QuaneniaLicense License { get; set; }

		/// <summary>Gets whether the token holds a valid licence.</summary>
		public bool IsValid
		{
			get { return License != null && License.IsValid; }
		}

		/// <summary>Gets whether the product needs no licence at all.</summary>
		public bool IsUnlicensedProduct
		{
			get { return License != null && License.AssemblyInfo != null && License.AssemblyInfo.LicenseType == AssemblyLicenseType.Unlicensed; }
		}

		/// <summary>Shows the product's name, version and licence state.</summary>
		public void ShowAboutWindow()
		{
			Assembly assembly = GetType().Assembly;
			string text = string.Format(CultureInfo.CurrentCulture, "{0} {1}{2}{2}{3}", assembly.GetName().Name, assembly.GetName().Version,
				Environment.NewLine, IsValid || IsUnlicensedProduct ? "Licensed" : "Not licensed");
			MessageBox.Show(text, "About", MessageBoxButton.OK, MessageBoxImage.Information);
		}

		public void Dispose()
		{
			if (License != null)
			{
				License.Dispose();
				License = null;
			}
		}
	}

	/// <summary>
	/// The base of a product's string table: the strings come from the product's resources, and
	/// custom strings set at run time take their place.
	/// </summary>
	public abstract class SRBase
	{
		private readonly Dictionary<string, string> customStrings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public abstract ResourceManager ResourceManager { get; }

		protected void ClearCustomStringsCore()
		{
			lock (customStrings) customStrings.Clear();
		}

		protected bool ContainsCustomStringCore(string name)
		{
			lock (customStrings) return name != null && customStrings.ContainsKey(name);
		}

		protected string GetCustomStringCore(string name)
		{
			string value;
			lock (customStrings) return name != null && customStrings.TryGetValue(name, out value) ? value : null;
		}

		protected void RemoveCustomStringCore(string name)
		{
			lock (customStrings) if (name != null) customStrings.Remove(name);
		}

		protected void SetCustomStringCore(string name, string value)
		{
			if (name == null) throw new ArgumentNullException("name");
			lock (customStrings) customStrings[name] = value;
		}

		protected string GetStringCore(string name, object[] args)
		{
			string text = GetCustomStringCore(name);
			if (text == null && name != null)
			{
				ResourceManager manager = ResourceManager;
				text = manager != null ? manager.GetString(name, CultureInfo.CurrentUICulture) : null;
			}
			if (text == null) return name;
			return args != null && args.Length > 0 ? string.Format(CultureInfo.CurrentCulture, text, args) : text;
		}
	}
}
