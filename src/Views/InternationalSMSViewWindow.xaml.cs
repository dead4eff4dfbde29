/*
 * Window code-behind that holds no logic: constructing it just calls InitializeComponent to load
 * the content declared in its XAML.
 */
using Common;
using Common.Controls;
using Common.Utils;
using SMS.Base.CommonView;
using SMS.Base.Data;
using System.Windows;
using System.Windows.Controls;
using SMS.Base.ViewModels;

namespace SMS.Base.Views
{
    /// <summary>
    /// 国内短信通知查看
    /// </summary>
    public partial class InternationalSMSViewWindow : Window
    {
        public InternationalSMSViewWindow()
        {
            InitializeComponent();
        }
    }
}
