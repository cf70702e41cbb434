/*
 * Runs a script given as a macro definition, a file path or raw text.
 */
namespace LandeVio.UI.Scripting
{
    public interface IScriptRunner
    {
        void Run(MacroDefinition script);

        void Run(string scriptPath);

        void RunRaw(string script);
    }
}
