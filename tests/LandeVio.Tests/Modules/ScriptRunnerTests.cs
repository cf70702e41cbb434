using System;
using System.IO;
using LandeVio.UI;
using LandeVio.UI.Scripting;
using Microsoft.Practices.Unity;
using Xunit;

namespace LandeVio.Tests.Modules
{
    public class ScriptRunnerTests
    {
        private const string Script =
            "// MACRONAME: Mark\n" +
            "public static class Macro\n" +
            "{\n" +
            "    public static void Main(Microsoft.Practices.Unity.IUnityContainer container)\n" +
            "    {\n" +
            "        Microsoft.Practices.Unity.UnityContainerExtensions.RegisterInstance<string>(container, \"ran\", \"yes\");\n" +
            "    }\n" +
            "}\n";

        [Fact]
        public void RunsASavedScriptWithTheContainer()
        {
            var container = new UnityContainer();
            Bootstrapper.RegisterServices(container);
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cs");
            File.WriteAllText(path, Script);
            try
            {
                container.Resolve<IScriptRunner>().Run(new MacroDefinition("Mark", path, string.Empty, false));
            }
            finally
            {
                File.Delete(path);
            }

            Assert.Equal("yes", container.Resolve<string>("ran"));
        }

        // The Macros dialog runs the saved macro and reports what the runner throws: a compile
        // error must come as an exception that names the compiler's error.
        [Fact]
        public void ASavedMacroWithACompileErrorThrowsTheCompilerError()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cs");
            File.WriteAllText(path, "public static class Macro { public static void Main() { undefined(); } }");
            try
            {
                var error = Assert.Throws<InvalidOperationException>(() => new ScriptRunner(new UnityContainer()).Run(new MacroDefinition("Broken", path, string.Empty, false)));
                Assert.Contains("CS0103", error.Message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AScriptWithoutEntryPointFails()
        {
            Assert.Throws<InvalidOperationException>(() => new ScriptRunner(new UnityContainer()).RunRaw("public static class Macro { public static void Other() { } }"));
        }
    }
}
