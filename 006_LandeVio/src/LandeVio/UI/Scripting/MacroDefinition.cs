namespace LandeVio.UI.Scripting
{
    /// <summary>
    /// A saved macro: its name and description (from the MACRONAME/MACRODESC lines), its file and
    /// whether it runs at startup.
    /// </summary>
    public sealed class MacroDefinition
    {
        public MacroDefinition(string name, string path, string description, bool runAtStartup)
        {
            Name = name;
            Path = path;
            Description = description;
            RunAtStartup = runAtStartup;
        }

        public string Name { get; private set; }

        public string Path { get; private set; }

        public string Description { get; private set; }

        public bool RunAtStartup { get; set; }
    }
}
