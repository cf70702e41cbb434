// Stand-in for the vendor shared library's small helpers (QuaneniaSoftware.Windows.Data.MathHelper,
// ValidationHelper; QuaneniaSoftware.Windows.Media.Animation.TransitionSelector;
// QuaneniaSoftware.Compatibility), written from the callers in 002 and 004.
using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Data
{
	public static class MathHelper
	{
		/// <summary>Clamps a value to [min, max].</summary>
		public static int Range(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		/// <summary>Clamps a value to [min, max].</summary>
		public static double Range(double value, double min, double max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class ValidationHelper
	{
		/// <summary>A ValidateValueCallback: true for a double that is not negative and not NaN.</summary>
		public static bool ValidateDoubleIsPositive(object value)
		{
			return value is double d && d >= 0;
		}
	}
}

namespace QuaneniaSoftware.Windows.Media.Animation
{
	/// <summary>
	/// Chooses a transition between two contents. The callers only use it as a property type.
	/// </summary>
	public class TransitionSelector
	{
	}
}

namespace QuaneniaSoftware.Compatibility
{
	public delegate void SimpleAction();

	public static class DependencyPropertyEx
	{
		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
		{
			return DependencyProperty.Register(name, propertyType, ownerType, metadata);
		}
	}
}

// Namespaces that the library's files import but whose types none of them use.
namespace QuaneniaSoftware.Windows.Shapes { internal static class NamespaceMarker { } }
namespace QuaneniaSoftware.Windows.Documents { internal static class NamespaceMarker { } }
namespace QuaneniaSoftware.Windows.Markup { internal static class NamespaceMarker { } }
namespace QuaneniaSoftware.Properties.Shared { internal static class NamespaceMarker { } }
namespace QuaneniaSoftware.Utilities { internal static class NamespaceMarker { } }
