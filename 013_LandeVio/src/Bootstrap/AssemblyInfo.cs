namespace Bootstrap
{
	using System;
	using System.Linq;
	using System.Reflection;
	using System.IO;

	internal sealed class AssemblyResolver
	{
		static Assembly resourceAssembly = null;

		internal static void RegisterResolvers()
		{
			AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResolveResource);
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
		}

		static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			Byte[] assemblyData;
			Assembly curAsm = Assembly.GetExecutingAssembly();
			String resourceName = FormatAsmShortName(curAsm);

			if (args.Name.StartsWith(resourceName))
			{
				Stream stream = curAsm.GetManifestResourceStream(resourceName);
				assemblyData = ResourceDecompressor.ReadResource(stream);
				return Assembly.Load(assemblyData);
			}
			return null;
		}
		
		static String FormatAsmShortName(Assembly asm)
		{
			var x = asm.FullName;
			int pos = x.IndexOf(',');
			if (pos >= 0) x = x.Substring(0, pos);
			return x + x + x;
		}

		static Assembly ResolveResource(object sender, ResolveEventArgs args)
		{
			if(resourceAssembly == null)
			{
				var curAsm = Assembly.GetExecutingAssembly();
				var resourceName = FormatAsmShortName(curAsm);
				resourceAssembly = Assembly.Load(resourceName);
			}

			if(resourceAssembly != null)
			{
				foreach (string resourceName in resourceAssembly.GetManifestResourceNames())
					if (resourceName == args.Name)
						return resourceAssembly;
				return null;
			}

			return null;
		}
	}
}

[System.AttributeUsage(System.AttributeTargets.All)]
public sealed class CoverageExcludeAttribute : System.Attribute { }
