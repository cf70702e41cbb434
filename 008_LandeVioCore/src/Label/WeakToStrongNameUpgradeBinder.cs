namespace LandeVio.Core.Label
{
	using System;
	using System.Reflection;
	using System.Runtime.Serialization;

	/// <summary>
	/// Lets designs saved by another build load: a type recorded with an assembly name of another
	/// version or key is looked up in the loaded assembly of the same simple name.
	/// </summary>
	public sealed class WeakToStrongNameUpgradeBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type != null)
			{
				return type;
			}
			string simpleName = new AssemblyName(assemblyName).Name;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.GetName().Name == simpleName)
				{
					type = assembly.GetType(typeName, false);
					if (type != null)
					{
						return type;
					}
				}
			}
			return Type.GetType(typeName, false);
		}
	}
}
