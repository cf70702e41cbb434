// Stand-in for Prism 4's IModule (Microsoft.Practices.Prism.Modularity): the contract of the
// LandeVio modules, which the start-up code initializes in order.
namespace Microsoft.Practices.Prism.Modularity
{
	public interface IModule
	{
		void Initialize();
	}
}
