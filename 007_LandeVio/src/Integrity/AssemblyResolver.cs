/*
 * Registers handlers on the current application domain so a library stored as an embedded resource
 * of this assembly can be loaded on demand. Resource lookups the runtime cannot satisfy are then
 * answered from that library. RegisterResolvers must run before the first failing lookup;
 * ResolveAssemblyVersion then supplies the library's bytes, and ResolveResource reuses one cached
 * copy of it.
 */
#pragma warning disable 1591

using System;
using System.Reflection;

/// <summary>
/// Empty marker attribute allowed on any target; it carries no data.
/// </summary>
[global::System.AttributeUsage(global::System.AttributeTargets.All)]    
public sealed class CoverageExcludeAttribute : global::System.Attribute {
}

namespace Integrity
{    
    public class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
            
        }
    }
    
    internal sealed class AssemblyResolver
    {
        static System.Reflection.Assembly loadedAssembly;
        
        internal static void RegisterResolvers()
        {
            AppDomain.CurrentDomain.ResourceResolve += ResolveResource;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssemblyVersion;
        }
        
        static Assembly ResolveAssemblyVersion(object sender, ResolveEventArgs e)
        {
            var thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The expected name is this assembly's simple name repeated three times, so a simple
            // name X gives XXX; the same string is the resource key read below.
            var assemblyToResolveName = GetMultipartAssemblyName(thisAssembly);
            // A prefix match lets a full display name with version and culture parts still match.
            if (e.Name.StartsWith(assemblyToResolveName))
            {
                System.IO.Stream stream = thisAssembly.GetManifestResourceStream(assemblyToResolveName);
                // The resource stream is passed through StreamDecompressor.Decompress, and the
                // returned bytes are loaded from memory, with no file on disk.
                byte[] assemblyData = StreamDecompressor.Decompress(stream);
                return System.Reflection.Assembly.Load(assemblyData);
            }
            
            return null;
        }
        
        static string GetMultipartAssemblyName(Assembly assemblyInfo)
        {
            string name = assemblyInfo.FullName;
            // Cuts the full name at the first comma, keeping only the simple name ahead of the
            // version, culture and key parts.
            int indexOfName = name.IndexOf(',');
            if (indexOfName >= 0)
            {
                name = name.Substring(0, indexOfName);
            }
            
            return name + name + name;
        }
        
        static Assembly ResolveResource(object sender, ResolveEventArgs e)
        {
            if (loadedAssembly == null)
            {
                var thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                var assemblyName = GetMultipartAssemblyName(thisAssembly);
                // When the normal probe fails, this load by the tripled name is answered by
                // ResolveAssemblyVersion, so both handlers must be registered; the result is
                // cached for later calls.
                loadedAssembly = System.Reflection.Assembly.Load(assemblyName);
            }
            
            if (loadedAssembly != null)
            {
                foreach (var name in loadedAssembly.GetManifestResourceNames())
                {
                    // Only an exact, case-sensitive match on a manifest resource name returns the
                    // library.
                    if (name == e.Name)
                    {
                        return loadedAssembly;
                    }
                }
            }
            else
            {
                return loadedAssembly;
            }
            
            return null;
        }
    }
}

#pragma warning restore 1591
