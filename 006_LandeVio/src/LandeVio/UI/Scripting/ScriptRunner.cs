using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Scripting
{
    /// <summary>
    /// Runs C# macros: the text is compiled in memory against the program's loaded assemblies, then
    /// the first public static Main or Run method is called, with the container when it takes one.
    /// </summary>
    public sealed class ScriptRunner : IScriptRunner
    {
        private static readonly string[] EntryPoints = { "Main", "Run" };

        private readonly IUnityContainer container;

        public ScriptRunner(IUnityContainer container)
        {
            this.container = container;
        }

        public void Run(MacroDefinition script)
        {
            Run(script.Path);
        }

        public void Run(string scriptPath)
        {
            RunRaw(File.ReadAllText(scriptPath));
        }

        public void RunRaw(string script)
        {
            var assembly = Compile(script);
            var entry = assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => EntryPoints.Contains(m.Name) && AcceptsContainerOrNothing(m));
            if (entry == null)
            {
                throw new InvalidOperationException("The script has no public static Main or Run method.");
            }

            var arguments = entry.GetParameters().Length == 0 ? new object[0] : new object[] { container };
            try
            {
                entry.Invoke(null, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        private static bool AcceptsContainerOrNothing(MethodInfo method)
        {
            var parameters = method.GetParameters();
            return parameters.Length == 0
                || (parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(typeof(UnityContainer)));
        }

        private static Assembly Compile(string script)
        {
            var options = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
            foreach (var loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!loaded.IsDynamic && !string.IsNullOrEmpty(loaded.Location)
                    && !options.ReferencedAssemblies.Contains(loaded.Location))
                {
                    options.ReferencedAssemblies.Add(loaded.Location);
                }
            }

            using (var provider = new CSharpCodeProvider())
            {
                var results = provider.CompileAssemblyFromSource(options, script);
                if (results.Errors.HasErrors)
                {
                    var message = new StringBuilder();
                    foreach (CompilerError error in results.Errors)
                    {
                        if (!error.IsWarning)
                        {
                            message.AppendLine(error.ToString());
                        }
                    }
                    throw new InvalidOperationException(message.ToString());
                }
                return results.CompiledAssembly;
            }
        }
    }
}
