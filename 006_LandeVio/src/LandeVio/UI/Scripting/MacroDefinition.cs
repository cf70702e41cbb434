using System.ComponentModel;

namespace LandeVio.UI.Scripting
{
    /// <summary>
    /// A saved macro: its name and description (from the MACRONAME/MACRODESC lines), its file and
    /// whether it runs at startup; the macro list follows RunAtStartup through its change notice.
    /// </summary>
    public sealed class MacroDefinition : INotifyPropertyChanged
    {
        private bool runAtStartup;

        public MacroDefinition(string name, string path, string description, bool runAtStartup)
        {
            Name = name;
            Path = path;
            Description = description;
            RunAtStartup = runAtStartup;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

        public string Path { get; private set; }

        public string Description { get; private set; }

        public bool RunAtStartup
        {
            get { return runAtStartup; }
            set
            {
                runAtStartup = value;
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs("RunAtStartup"));
                }
            }
        }
    }
}
