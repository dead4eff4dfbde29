/*
 * Plugin class that a MEF host can discover. Init composes this instance's imports from this
 * assembly and every DLL in the application folder. Started registers a permission tree under the
 * shared PermissionRoot property, configures the shared DataAccess.DataRequest from application
 * properties and resources, and adds one menu whose single item opens the list page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Windows;
using Common;
using Common.Utils;
using SMS.Base.Data;

namespace SMS.Base
{
    /// <summary>
    /// Exported under the contract name "IPlugin" with the IPlugin type, so a host importing that
    /// contract finds this class.
    /// </summary>
    [Export("IPlugin", typeof(PluginAPI.IPlugin))]
    public class PluginImpl : PluginAPI.IPlugin
    {
        #region IPluginInterface 成员

        /// <summary>
        /// 插件名称
        /// </summary>
        public string Name
        {
            get
            {
                return "短信通知";
            }
        }

        public int InitIndex
        {
            get { return 10; }
        }

        /// <summary>
        /// 权限节点
        /// </summary>
        public Common.Utils.Node PermissionNode { get; set; }

        /// <summary>
        /// 初始化插件
        /// </summary>
        public void Init()
        {
            // The catalog covers this assembly plus every DLL in the base directory; the container
            // is a local and is dropped once ComposeParts has filled this instance's imports.
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            var catalog = new AggregateCatalog(
                    new AssemblyCatalog(Assembly.GetExecutingAssembly()),
                    new DirectoryCatalog(exeDir, "*.dll"));

            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }

        /// <summary>
        /// 插件启动完毕
        /// </summary>
        public void Started()
        {
            //设置权限
            SetPermissions();

            //DataAccess对象创建
            DataAccess.DataRequest = new DataRequest();
            // Account, Password and the server.url resource must already exist; a missing property
            // gives null and ToString throws, and FindResource throws for an unknown key.
            DataAccess.DataRequest.Key = Application.Current.Properties["Account"].ToString();
            DataAccess.DataRequest.Secret = Application.Current.Properties["Password"].ToString();
            DataAccess.DataRequest.URL = Application.Current.FindResource("server.url").ToString();

            IList<PluginAPI.Menu> menus = new List<PluginAPI.Menu>();
            var menu = new PluginAPI.Menu();
            menu.Name = Language.Get("Lang.SMSNotification");
            menu.Items.Add(new PluginAPI.Menu() { Name = Language.Get("Lang.SMSNotification"), Runner = new PluginAPI.Runner() { Link = "pack://application:,,,/SMS.Base;component/Views/InternationalSMSListPage.xaml" } });
            menus.Add(menu);
            IList<PluginAPI.Menu> resourcemenu = PluginAPI.Environment.Menus;
            // Only the outer menu goes into the host's shared menu list; its one child opens the
            // list page by pack URI.
            resourcemenu.Add(menu);
        }

        #endregion

        private void SetPermissions()
        {
            // Tree shape: root, a select-all node, a group, a same-named subgroup, then two leaves
            // whose Tag1 values R_SMSNotification and W_SMSNotification separate query from
            // edit-and-view.
            this.PermissionNode = new Node()
            {
                Name = Language.Get("Lang.SMSNotification"),
                IsSelected = false,
                Children = new ObservableCollection<Node>()
                {
                    new Node(){
                        Name = Language.Get("Lang.SelectAll"),
                        Children = new ObservableCollection<Node>()
                        {
                            new Node(){
                                Name = Language.Get("Lang.Permission.SMSNotification"),
                                Children = new ObservableCollection<Node>()
                                {
                                    new Node(){
                                        Name = Language.Get("Lang.Permission.SMSNotification"),
                                        Children = new ObservableCollection<Node>(){
                                            new Node(){Name = Language.Get("Lang.Query"), Tag1 = "R_SMSNotification"},
                                            new Node(){Name = Language.Get("Lang.EditAndView"), Tag1 = "W_SMSNotification"}
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            };
            // PermissionRoot must already hold an IList<Node>; if it is absent or of another type,
            // the as-cast gives null and Add throws.
            IList<Node> rootNode = Application.Current.Properties["PermissionRoot"] as IList<Node>;
            rootNode.Add(this.PermissionNode);
            Application.Current.Properties["PermissionRoot"] = rootNode;
        }
    }
}
