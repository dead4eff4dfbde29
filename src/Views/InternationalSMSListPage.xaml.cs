/*
 * Code-behind for the page that the plugin menu item links to; its constructor only runs
 * InitializeComponent to build the XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Common;
using Common.Controls;
using Common.Utils;
using SMS.Base.Data;

namespace SMS.Base.Views
{
    /// <summary>
    /// 国内短信通知页面
    /// </summary>
    public partial class InternationalSMSListPage : Page
    {
        #region 构造
        public InternationalSMSListPage()
        {
            InitializeComponent();
        }
        #endregion
    }
}
