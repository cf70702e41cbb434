using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Practices.ServiceLocation;
using LandeVio.UI.Modules.Core.Views.Ribbon.MenuItems;

namespace LandeVio.UI.Modules.Core.Views.Ribbon
{
    /// <summary>
    /// The ribbon's application menu: new, open, save, save as, options and exit, then the recent
    /// files.
    /// </summary>
    public sealed class ApplicationMenu : QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ApplicationMenu
    {
        private readonly StackPanel recentFiles = new StackPanel();

        public ApplicationMenu()
        {
            FirstButton = MenuButton("New label design", "FileNewLabelDesignCommand");
            SecondButton = MenuButton("Open...", "FileOpenFileCommand");
            Items.Add(FirstButton);
            Items.Add(SecondButton);
            Items.Add(MenuButton("Save", "FileSaveCommand"));
            Items.Add(MenuButton("Save As...", "FileSaveAsCommand"));
            Items.Add(MenuButton("Options", "ApplicationOptionsCommand"));
            Items.Add(MenuButton("Exit", "FileExitCommand"));
            Items.Add(new Separator());
            Items.Add(new TextBlock { Text = "Recent files", FontWeight = FontWeights.Bold, Margin = new Thickness(4) });
            Items.Add(recentFiles);
            // Opens and saves add to the recent files: the menu lists them anew each time it opens.
            IsVisibleChanged += (s, e) => { if (IsVisible) LoadMruList(); };
        }

        public Button FirstButton { get; private set; }

        public Button SecondButton { get; private set; }

        /// <summary>
        /// Lists the recent files kept by the application services; a click opens the file.
        /// </summary>
        public void LoadMruList()
        {
            recentFiles.Children.Clear();
            var services = ServiceLocator.Current.GetInstance<IApplicationServices>();
            foreach (var path in (services.GetMruList() ?? string.Empty).Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var item = new MruMenuItem(path);
                item.Click += (s, e) =>
                {
                    services.OpenFile(((MruMenuItem)s).Path);
                    LoadMruList();
                };
                recentFiles.Children.Add(item);
            }
        }

        private static Button MenuButton(string text, string commandPath)
        {
            var button = new Button { Content = text, HorizontalContentAlignment = HorizontalAlignment.Left, Padding = new Thickness(6, 3, 6, 3), Margin = new Thickness(1) };
            button.SetBinding(Button.CommandProperty, new Binding(commandPath));
            return button;
        }
    }
}

namespace LandeVio.UI.Modules.Core.Views.Ribbon.MenuItems
{
    /// <summary>
    /// A recent file in the application menu: shows the file name, the full path as tool tip.
    /// </summary>
    public sealed class MruMenuItem : Button
    {
        public MruMenuItem(string path)
        {
            Path = path;
            Content = System.IO.Path.GetFileName(path);
            ToolTip = path;
            HorizontalContentAlignment = HorizontalAlignment.Left;
            Padding = new Thickness(6, 2, 6, 2);
        }

        public string Path { get; private set; }
    }
}
