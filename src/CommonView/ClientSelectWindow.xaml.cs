/*
 * Code-behind for a selection dialog. It exposes single-choice and multiple-choice results as
 * plain settable properties, and once the window has loaded it runs the LoadedCommand of its
 * ClientSelectViewModel data context.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Data;
using SMS.Base.ViewModels;

namespace SMS.Base.CommonView
{
    /// <summary>
    /// ClientSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ClientSelectWindow : Window
    {
        public int? ClientId { get; set; }

        public String ClientName { get; set; }

        public DataRow ReturnRow { get; set; }


        public IList<int?> MultipleClientId { get; set; }

        public IList<String> MultipleClientName { get; set; }

        public IList<DataRow> MultipleReturnRow { get; set; }

        public ClientSelectWindow() : base()
        {
            InitializeComponent();
            // The DataContext must already be a ClientSelectViewModel when Loaded fires. Otherwise
            // the as-cast yields null and the Execute call throws.
            Loaded += (sender, e) => (DataContext as ClientSelectViewModel).LoadedCommand.Execute(null);
        }
    }
}
