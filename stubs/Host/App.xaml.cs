// Stand-in for the enterprise desktop host that loads SMS.Base, which can't be had here: only the
// host's part that the plug-in needs. It signs a user in, finds the plug-ins of its folder through
// MEF, starts them and shows their menus over a frame.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Common.Utils;
using PluginAPI;

namespace Host
{
    public partial class App : Application
    {
        [ImportMany("IPlugin", typeof(IPlugin))]
        public IEnumerable<IPlugin> Plugins { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // A sign-in stand-in: one user who holds the module's query and edit codes.
            Properties["Account"] = "admin";
            Properties["Password"] = "admin";
            Properties["PermissionRoot"] = new List<Node>();
            Properties["Permitions"] = new List<string> { "R_SMSNotification", "W_SMSNotification" };

            new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, "*.dll")).ComposeParts(this);
            var plugins = Plugins.OrderBy(plugin => plugin.InitIndex).ToList();
            plugins.ForEach(plugin => plugin.Init());
            plugins.ForEach(plugin => plugin.Started());

            var frame = new Frame { NavigationUIVisibility = NavigationUIVisibility.Hidden };
            var menu = new System.Windows.Controls.Menu();
            foreach (var item in PluginAPI.Environment.Menus)
            {
                menu.Items.Add(MenuItemOf(item, frame));
            }
            var panel = new DockPanel();
            DockPanel.SetDock(menu, Dock.Top);
            panel.Children.Add(menu);
            panel.Children.Add(frame);
            new Window { Title = "Host", Width = 1280, Height = 800, Content = panel }.Show();
        }

        private static MenuItem MenuItemOf(PluginAPI.Menu menu, Frame frame)
        {
            var item = new MenuItem { Header = menu.Name };
            foreach (var child in menu.Items)
            {
                item.Items.Add(MenuItemOf(child, frame));
            }
            if (menu.Runner != null)
            {
                item.Click += (sender, e) => frame.Navigate(new Uri(menu.Runner.Link));
            }
            return item;
        }
    }
}
