// Stand-in placeholders: namespaces that LandeVio files import without using any type from them
// (Microsoft.Practices.Prism.UnityExtensions in PrintModule/TableViewModel, and
// Microsoft.Practices.Prism.ModuleCatalog in PrintModule). Each needs one type to exist.
namespace Microsoft.Practices.Prism.UnityExtensions
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace Microsoft.Practices.Prism.ModuleCatalog
{
	internal static class NamespacePlaceholder
	{
	}
}
