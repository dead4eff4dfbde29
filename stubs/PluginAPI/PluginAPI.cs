// Stand-in for the host's outside PluginAPI library, which no package registry serves: the plug-in
// contract and the shared menu list that the host shows.
using System.Collections.Generic;
using Common.Utils;

namespace PluginAPI
{
    public interface IPlugin
    {
        string Name { get; }
        int InitIndex { get; }
        Node PermissionNode { get; set; }
        void Init();
        void Started();
    }

    public class Menu
    {
        public string Name { get; set; }
        public IList<Menu> Items { get; } = new List<Menu>();
        public Runner Runner { get; set; }
    }

    public class Runner
    {
        public string Link { get; set; }
    }

    public static class Environment
    {
        public static IList<Menu> Menus { get; } = new List<Menu>();
    }
}
