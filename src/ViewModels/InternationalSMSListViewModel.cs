/*
 * Backs a WPF list screen for international SMS notification records: it collects filter values,
 * pages results in from the /OrderSmsService/query endpoint on a BackgroundWorker, and lets the
 * user trim, snapshot, view, send and export rows. Query serializes the filters together with
 * Offset and Limit to JSON and posts them off the UI thread. On completion it either replaces an
 * empty grid list or appends to the loaded one, and TotalCount follows the number of loaded rows.
 * Refresh rewinds Offset so that the next Query starts again at zero. RemoveSelectedItem,
 * KeepSelectedItem and SaveSelected act on rows whose IsSelected is true, and ReturnSelected puts
 * the SaveData snapshot back into the grid. The express-model and service-type pickers filter full
 * lists that are loaded once in the constructor and kept in the Save* properties.
 */
using Common;
using Common.Export;
using Common.Ext;
using Common.Ext.Models;
using Common.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using SMS.Base.DataSource;
using SMS.Base.Models;
using SMS.Base.Utils;
using SMS.Base.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace SMS.Base.ViewModels
{
    /// <summary>
    /// RaisePropertyChanged comes from Prism's NotificationObject, and every bound property here
    /// passes its own name as a string literal, so renaming a property means updating that literal
    /// too or the binding stops refreshing.
    /// </summary>
    public class InternationalSMSListViewModel : NotificationObject
    {
        #region 绑定
        /// <summary>
        /// 列表指令
        /// </summary>
        public DelegateCommand SelectClientCommand { get; private set; }
        /// <summary>
        /// All commands are created once in the constructor, and the private setters mean only this
        /// class can assign them.
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand RemoveSelectedItemCommand { get; private set; }
        public DelegateCommand KeepSelectedItemCommand { get; private set; }
        public DelegateCommand SaveSelectedCommand { get; private set; }
        public DelegateCommand ReturnCommand { get; private set; }
        public DelegateCommand<string> MenuCommand { get; private set; }
        /// <summary>
        /// The grid arrives as the command parameter so that OperaterExport can read its
        /// ColumnManager id and look up the saved column layout for it.
        /// </summary>
        public DelegateCommand<DataGrid> OperaterExportCommand { get; private set; }
        public DelegateCommand SelectServiceTypeCommand { get; private set; }
        public DelegateCommand SelectExpressModelCommand { get; private set; }
        private ObservableCollection<InternationalSMSListModel> _dataList;
        /// <summary>
        /// Snapshot of selected rows made by SaveSelected; ReturnSelected later assigns this same
        /// instance to the grid list.
        /// </summary>
        private ObservableCollection<InternationalSMSListModel> _saveData;
        private IList<MergedExpressModelListModel> _mergedExpressModelLists;
        /// <summary>
        /// Unfiltered source for the express-model picker; filtering builds new lists from it and
        /// never changes it.
        /// </summary>
        private IList<MergedExpressModelListModel> _saveMergedExpressModelLists;
        private IList<MergedServiceTypeListModel> _mergedServiceTypeLists;
        private IList<MergedServiceTypeListModel> _saveMergedServiceTypeLists;

        /// <summary>
        /// 列表数据
        /// </summary>
        public ObservableCollection<InternationalSMSListModel> InternationalSMSDataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                RaisePropertyChanged("InternationalSMSDataList");
            }
        }
        /// <summary>
        /// 保存结果数据
        /// </summary>
        public ObservableCollection<InternationalSMSListModel> SaveData
        {
            get { return _saveData; }
            set
            {
                _saveData = value;
                // Visible is only switched on here, and only for a non-empty snapshot; assigning
                // null or an empty collection leaves it unchanged, and only ReturnSelected
                // collapses it again.
                if (_saveData != null && _saveData.Count > 0)
                {
                    Visible = Visibility.Visible;
                    RaisePropertyChanged("Visible");
                }
                RaisePropertyChanged("SaveData");
            }
        }

        /// <summary>
        /// Bound list for the express-model picker; SelectExpressModel replaces it wholesale with
        /// either the full source or a filtered copy.
        /// </summary>
        public IList<MergedExpressModelListModel> MergedExpressModelLists
        {
            get
            {
                return this._mergedExpressModelLists;
            }
            set
            {
                this._mergedExpressModelLists = value;
                RaisePropertyChanged("MergedExpressModelLists");
            }
        }

        public IList<MergedExpressModelListModel> SaveMergedExpressModelLists
        {
            get
            {
                return this._saveMergedExpressModelLists;
            }
            set
            {
                // Raises no change notification, so the UI is not told when this source list is
                // swapped.
                this._saveMergedExpressModelLists = value;
            }
        }

        public IList<MergedServiceTypeListModel> MergedServiceTypeLists
        {
            get
            {
                return this._mergedServiceTypeLists;
            }
            set
            {
                this._mergedServiceTypeLists = value;
                RaisePropertyChanged("MergedServiceTypeLists");
            }
        }

        public IList<MergedServiceTypeListModel> SaveMergedServiceTypeLists
        {
            get
            {
                return this._saveMergedServiceTypeLists;
            }
            set
            {
                this._saveMergedServiceTypeLists = value;
            }
        }

        private string _OrderType;
        private string _NumberList;

        private string _ServiceTypeName;


        private string _ExpressModelName;

        public int? _clientId;
        private string _ClientName;
        private string _HandlePerson;
        private string _RecipientName;
        private string _RecipientPhone;
        private string _SmsTemplete;
        private int? _SendStatus;
        private string _CreateUser;
        public DateTime? _startTime;
        public DateTime? _endTime;
        private bool? _MergedExpressModelDropDown;
        private bool? _MergedServiceTypeDropDown;
        public string OrderType
        {
            get { return _OrderType; }
            set
            {
                _OrderType = value;
                RaisePropertyChanged("OrderType");
            }
        }

        public string NumberList
        {
            get { return _NumberList; }
            set
            {
                _NumberList = value;
                RaisePropertyChanged("NumberList");
            }
        }

        /// <summary>
        /// Doubles as the picker's filter text and as a query field: whatever partial text was
        /// typed for filtering is sent to the service as it stands.
        /// </summary>
        public string ServiceTypeName
        {
            get { return _ServiceTypeName; }
            set
            {
                _ServiceTypeName = value;
                RaisePropertyChanged("ServiceTypeName");
            }
        }

        public string ExpressModelName
        {
            get { return _ExpressModelName; }
            set
            {
                _ExpressModelName = value;
                RaisePropertyChanged("ExpressModelName");
            }
        }

        /// <summary>
        /// Set by SelectClient together with ClientName; the query body carries ClientName but not
        /// this id.
        /// </summary>
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        public string ClientName
        {
            get { return _ClientName; }
            set
            {
                _ClientName = value;
                RaisePropertyChanged("ClientName");
            }
        }


        public string HandlePerson
        {
            get { return _HandlePerson; }
            set
            {
                _HandlePerson = value;
                RaisePropertyChanged("HandlePerson");
            }
        }

        public string RecipientName
        {
            get { return _RecipientName; }
            set
            {
                _RecipientName = value;
                RaisePropertyChanged("RecipientName");
            }
        }

        public string RecipientPhone
        {
            get { return _RecipientPhone; }
            set
            {
                _RecipientPhone = value;
                RaisePropertyChanged("RecipientPhone");
            }
        }

        public string SmsTemplete
        {
            get { return _SmsTemplete; }
            set
            {
                _SmsTemplete = value;
                RaisePropertyChanged("SmsTemplete");
            }
        }

        /// <summary>
        /// A null value is still sent, as JSON null, because JsonConvert is called with default
        /// settings that include null members.
        /// </summary>
        public int? SendStatus
        {
            get { return _SendStatus; }
            set
            {
                _SendStatus = value;
                RaisePropertyChanged("SendStatus");
            }
        }

        public string CreateUser
        {
            get { return _CreateUser; }
            set
            {
                _CreateUser = value;
                RaisePropertyChanged("CreateUser");
            }
        }

        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged("StartTime");
            }
        }
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 显示保存结果的按钮
        /// </summary>
        private Visibility _visible = Visibility.Collapsed;
        public Visibility Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                RaisePropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Starts one page below zero because Query adds Limit before sending, so the first request
        /// asks for offset 0; with Limit 1000 successive calls send 0, 1000, 2000. The setter
        /// raises no notification.
        /// </summary>
        private int _offset = -1000;
        public int Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
            }
        }
        /// <summary>
        /// Page size sent with each request and also the step by which Offset advances.
        /// </summary>
        private int _limit = 1000;
        public int Limit
        {
            get { return _limit; }
            set
            {
                _limit = value;
                RaisePropertyChanged("Limit");
            }
        }
        /// <summary>
        /// Set true inside DoWork on the worker thread and false in the completed handler, which
        /// also runs when the request throws, so the flag is cleared in that case too.
        /// </summary>
        private bool? _isLoading = false;
        public bool? IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Counts rows currently held in the grid list, not a server-side total; it is recomputed
        /// after each page, removal, keep or return, and becomes null if the list is still null
        /// when a query completes.
        /// </summary>
        private int? _totalCount = 0;

        public int? TotalCount
        {
            get { return _totalCount; }
            set
            {
                _totalCount = value;
                RaisePropertyChanged("TotalCount");
            }
        }
        /// <summary>
        /// SelectExpressModel sets this to true whenever a non-blank filter is applied; nothing in
        /// this class sets it back to false.
        /// </summary>
        public bool? MergedExpressModelDropDown
        {
            get
            {
                return this._MergedExpressModelDropDown;
            }
            set
            {
                this._MergedExpressModelDropDown = value;
                base.RaisePropertyChanged("MergedExpressModelDropDown");
            }
        }

        public bool? MergedServiceTypeDropDown
        {
            get
            {
                return this._MergedServiceTypeDropDown;
            }
            set
            {
                this._MergedServiceTypeDropDown = value;
                base.RaisePropertyChanged("MergedServiceTypeDropDown");
            }
        }

        #endregion

        /// <summary>
        /// MenuPermissionsInit can run before anything else because the _permition field
        /// initializer has already created Permition by the time the body starts.
        /// </summary>
        public InternationalSMSListViewModel()
        {
            MenuPermissionsInit();
            QueryCommand = new DelegateCommand(Query);
            RefreshCommand = new DelegateCommand(Refresh);
            MenuCommand = new DelegateCommand<string>(MenuClick);
            SelectClientCommand = new DelegateCommand(SelectClient);
            OperaterExportCommand = new DelegateCommand<DataGrid>(OperaterExport);
            SelectServiceTypeCommand = new DelegateCommand(SelectServiceType);
            SelectExpressModelCommand = new DelegateCommand(SelectExpressModel);
            RemoveSelectedItemCommand = new DelegateCommand(RemoveSelectedItem);
            KeepSelectedItemCommand = new DelegateCommand(KeepSelectedItem);
            SaveSelectedCommand = new DelegateCommand(SaveSelected);
            ReturnCommand = new DelegateCommand(ReturnSelected);
            // Each chained assignment puts one instance into both properties; the Save* property
            // keeps that full list while the filter methods replace the bound property with
            // filtered copies.
            this.SaveMergedServiceTypeLists = this.MergedServiceTypeLists = new MergedServiceTypeList().ProvideValue();
            this.SaveMergedExpressModelLists = this.MergedExpressModelLists = new MergedExpressModelList().ProvideValue();
            //进入界面就加载运输渠道与服务类型
        }
        /// <summary>
        /// Filters by case-sensitive substring match of ServiceTypeName against each Name, so "Exp"
        /// keeps "Express" but not "express"; blank or whitespace input restores the full list. A
        /// null Name in the source list makes Contains throw, and the catch shows the message.
        /// </summary>
        private void SelectServiceType()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.ServiceTypeName))
                {
                    this.MergedServiceTypeLists = this.SaveMergedServiceTypeLists;
                }
                else
                {
                    this.MergedServiceTypeDropDown = true;
                    this.MergedServiceTypeLists = (from p in this.SaveMergedServiceTypeLists
                                                   where p.Name.Contains(this.ServiceTypeName)
                                                   select p).ToList<MergedServiceTypeListModel>();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same filtering as SelectServiceType, applied to ExpressModelName and the express-model
        /// lists.
        /// </summary>
        private void SelectExpressModel()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.ExpressModelName))
                {
                    this.MergedExpressModelLists = this.SaveMergedExpressModelLists;
                }
                else
                {
                    this.MergedExpressModelDropDown = true;

                    this.MergedExpressModelLists = (from p in this.SaveMergedExpressModelLists
                                                    where p.Name.Contains(this.ExpressModelName)
                                                    select p).ToList<MergedExpressModelListModel>();



                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 选择客户
        /// </summary>
        private void SelectClient()
        {
            var win = new SMS.Base.CommonView.ClientSelectWindow();
            var res = win.ShowDialog();
            if (res == true)
            {
                ClientId = win.ClientId;
                ClientName = win.ClientName;
            }
        }
        /// <summary>
        /// 点击查询按钮后的分页查询方法
        /// </summary>
        private void Query()
        {
            try
            {

                // Holds one entry per non-blank line of NumberList, trimmed; for example
                // "A1\r\n\r\n B2 " gives ["A1", "B2"]. When the box is blank it stays empty and is
                // sent as an empty JSON array.
                List<string> NumberLists = new List<string>();
                //先处理其信息
                if (string.IsNullOrWhiteSpace(NumberList) == false)
                {
                    // At a CRLF the \n alternative fails on the \r, so \r\n matches as a single
                    // separator; LF and a lone CR split as well. IgnoreCase has no effect on these
                    // characters.
                    string[] lists = Regex.Split(NumberList, "\n|\r\n|\r", RegexOptions.IgnoreCase);
                    foreach (var item in lists)
                    {
                        string waybillNum = item.Trim();
                        if (waybillNum.Equals(""))
                        {
                            continue;
                        }
                        NumberLists.Add(waybillNum);
                    }
                }
                // Offset moves to the next page before the body is built, so the serialized Offset
                // is the new value.
                this.Offset += this.Limit;
                // Json.NET uses the anonymous object's member names as JSON keys, so renaming any
                // of these properties changes the request the service receives.
                var body = new { OrderType, NumberLists, ExpressModelName, ServiceTypeName, ClientName, HandlePerson, RecipientName, RecipientPhone, SmsTemplete, SendStatus, CreateUser, StartTime, EndTime, Offset, Limit };
                string json = JsonConvert.SerializeObject(body);
                // The worker is created on the calling UI thread, so RunWorkerCompleted is raised
                // back on that thread, where the grid collection can be changed.
                var worker = new BackgroundWorker();
                // This runs on a worker thread. e.Result is set only when the status is "success",
                // so on failure the completed handler sees null and shows the empty-result toast
                // after the message box. A request that throws is shown there the same way.
                worker.DoWork += (sender, e) =>
                {
                    IsLoading = true;
                    //正常查询代码
                    var response = DataAccess.DataRequestNew.Post<ObservableCollection<InternationalSMSListModel>>("/OrderSmsService/query", json, 300000);
                    if (response.Status == "success") e.Result = response.Data;
                    else MessageBox.Show(response.Message + ",请重试", "提示");
                };

                worker.RunWorkerCompleted += (sender, e) =>
                {
                    if (e.Error != null) MessageBox.Show(e.Error.Message + ",请重试", "提示");
                    // Reading e.Result on a faulted worker rethrows the worker's exception, so the
                    // Error check yields null instead of touching it.
                    var list = e.Error == null ? e.Result as ObservableCollection<InternationalSMSListModel> : null;
                    if (list != null && list.Count > 0)
                    {
                        // The first non-empty page replaces the collection instance and raises
                        // InternationalSMSDataList; later pages are appended one by one to the
                        // existing instance, each Add raising a collection change.
                        if (InternationalSMSDataList == null || InternationalSMSDataList.Count == 0)
                            InternationalSMSDataList = list;
                        else
                        {
                            foreach (var item in list)
                            {
                                InternationalSMSDataList.Add(item);
                            }
                        }
                    }
                    else
                        Toast.Show(SMS.Base.Data.Language.Get("Lang.QueryEmpty"));
                    TotalCount = InternationalSMSDataList?.Count;
                    IsLoading = false;
                };
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {


                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 刷新DataGrid
        /// </summary>
        private void Refresh()
        {
            // Minus one page lets Query's increment land on 0; with Limit 1000, Offset goes from
            // -1000 to 0.
            this.Offset = -this.Limit;
            // Clear empties the existing instance in place; after ReturnSelected that instance is
            // also SaveData, so the snapshot is emptied with it. Query then finds an empty list
            // and replaces it with the first page.
            InternationalSMSDataList?.Clear();
            TotalCount = 0;
            Query();
        }

        /// <summary>
        /// 菜单点击
        /// </summary>
        /// <param name="type"></param>
        private void MenuClick(string type)
        {
            // "Send" opens the send window whatever is loaded. Any other value opens the detail
            // window for the first selected row in list order; with no rows it returns silently,
            // and with rows but none selected it shows a toast.
            if ("Send".Equals(type))
            {
                var win = new InternationalSMSSendWindow();
                win.ShowDialog();
            }
            else
            {
                if (InternationalSMSDataList == null || InternationalSMSDataList.Count == 0)
                    return;
                else if (InternationalSMSDataList.Any(i => i.IsSelected) == false)
                {
                    Toast.Show(SMS.Base.Data.Language.Get("Lang.PleaseSelectedOne"));
                }
                else
                {
                    var p = InternationalSMSDataList?.FirstOrDefault(i => i.IsSelected);
                    var win = new InternationalSMSViewWindow();
                    (win.DataContext as InternationalSMSViewViewModel).InternationalSMSList = p;
                    win.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="grid"></param>
        private void OperaterExport(DataGrid grid)
        {
            // Nothing is exported from an empty or not-yet-loaded list.
            if (InternationalSMSDataList == null || InternationalSMSDataList.Count == 0)
            {
                MessageBox.Show(SMS.Base.Data.Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            // The grid's ColumnManager id keys the saved column settings; a grid with no id, no
            // saved settings or no entry for the id leaves columns empty, which leads to the
            // default export columns below.
            var id = (string)grid.GetValue(ColumnManager.IdProperty);
            var columnModels = SerializeUtils.Deserialize<ColumnSettingModel>();
            List<Column> columns = new List<Column>();
            if (columnModels != null && id != null && columnModels.Setting.ContainsKey(id))
            {
                columns = columnModels.Setting[id];
            }
            var list = new List<ExcelGridTextColumn>();
            foreach (var item in columns)
            {
                // The status column is recognised by its localized header text and is always
                // exported from the Status path through ResourceUtils.Status, so any saved path
                // for it is not used.
                if (item.Header.Equals(SMS.Base.Data.Language.Get("Lang.SendStatus")))
                {
                    list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.SendStatus"), "Status", (value) =>
                    {
                        return ResourceUtils.Status("SendStatus", value);
                    }));
                }
                else
                {
                    list.Add(new ExcelGridTextColumn(item.Header, item.Path));
                }
            }
            // Only the default-column path requires a selected row; in both paths the data handed
            // to the export window is the whole loaded list.
            if (list.Count.Equals(0))
            {
                //如果表格列表为0，则需要判断是否选择数据
                if (InternationalSMSDataList?.Where(i => i.IsSelected)?.Count() == 0)
                {
                    MessageBox.Show(SMS.Base.Data.Language.Get("Lang.SelectExportData"));
                    return;
                }

                // Default layout: each column pairs a localized header with a property path of the
                // exported rows, and Status is turned into display text the same way as above.
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.OrderType"), "OrderType"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.WaybillNumer"), "WaybillNum"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.TransportNumber"), "TransferNum"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.CustomsNumber"), "CustomsNum"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RouteChannel"), "ExpressModelName"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.ServiceType"), "ServiceTypeName"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.ClientName"), "ClientName"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.HandlePerson"), "ManagerName"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.CreateUser"), "CreateUser"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.CreateDate"), "CreateDate"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.SendStatus"), "Status", (value) =>
                {
                    return ResourceUtils.Status("SendStatus", value);
                }));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.SendResult"), "SendResults"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientName"), "ReceiverName"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientAddress"), "ReceiverAddr"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientCity"), "ReceiverCity"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientPostcode"), "ReceiverPostcode"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientProvince"), "ReceiverProvince"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientCountry"), "ReceiverCountry"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientPhone"), "ReceiverPhone"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientSms"), "ReceiverSms"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientIdNumber"), "ReceiverIdNumber"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.RecipientTaxNumber"), "ReceiverTaxNumber"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.SendingSMSTimeSchedule"), "PlannedTime"));
                list.Add(new ExcelGridTextColumn(SMS.Base.Data.Language.Get("Lang.SendingSMSTimePractical"), "ActualTime"));
            }
            // ToDataTable runs here, so the table reflects the rows as they are at this moment.
            // The window is shown modeless, unlike the others opened here, so the list screen
            // stays usable while it is open.
            var win = new ExportWindow();
            (win.DataContext as ExportViewModel).DataSouce = (win.DataContext as ExportViewModel).ToDataTable(InternationalSMSDataList);
            (win.DataContext as ExportViewModel).Columns = list;
            (win.DataContext as ExportViewModel).Name = SMS.Base.Data.Language.Get("Lang.SMSNotification");
            win.Show();
        }
        /// <summary>
        /// 清除选中
        /// </summary>
        public void RemoveSelectedItem()
        {
            try
            {
                // Returns silently when nothing is loaded, but warns when rows exist and none is
                // selected; KeepSelectedItem and SaveSelected use the same two guards.
                if (InternationalSMSDataList == null || InternationalSMSDataList.Count == 0) return;
                if (InternationalSMSDataList.Any(i => i.IsSelected) == false)
                {
                    MessageBox.Show(SMS.Base.Data.Language.Get("Lang.PleaseCheckTheData"));
                    return;
                }
                // ToList takes a snapshot first, because removing from the ObservableCollection
                // while enumerating the live Where query would throw an InvalidOperationException.
                var list = InternationalSMSDataList.Where(i => i.IsSelected).ToList();
                foreach (InternationalSMSListModel item in list)
                {
                    // Rows are removed from the same collection instance, so any other reference
                    // to it, such as SaveData after ReturnSelected, loses these rows too.
                    InternationalSMSDataList.Remove(item);
                }
                TotalCount = InternationalSMSDataList.Count();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 保留选中
        /// </summary>
        public void KeepSelectedItem()
        {
            try
            {
                if (InternationalSMSDataList == null || InternationalSMSDataList.Count == 0) return;
                if (InternationalSMSDataList.Any(i => i.IsSelected) == false)
                {
                    MessageBox.Show(SMS.Base.Data.Language.Get("Lang.PleaseCheckTheData"));
                    return;
                }

                // A new collection is built instead of removing unselected rows, so assigning it
                // replaces the grid source and leaves the previous instance untouched. Offset is
                // not reset, so a later Query appends the next page after the kept rows.
                var list = InternationalSMSDataList.Where(i => i.IsSelected).ToList();
                ObservableCollection<InternationalSMSListModel> groupList = new ObservableCollection<InternationalSMSListModel>();
                foreach (InternationalSMSListModel item in list)
                {
                    groupList.Add(item);
                }
                InternationalSMSDataList = groupList;
                TotalCount = InternationalSMSDataList.Count();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 保存操作
        /// </summary>
        public void SaveSelected()
        {
            try
            {
                if (InternationalSMSDataList == null || InternationalSMSDataList.Count == 0) return;
                if (InternationalSMSDataList.Any(i => i.IsSelected) == false)
                {
                    MessageBox.Show(SMS.Base.Data.Language.Get("Lang.PleaseCheckTheData"));
                    return;
                }
                // The snapshot is a new collection, so later removals from the grid list or a
                // Clear on it do not shrink SaveData.
                var list = InternationalSMSDataList.Where(i => i.IsSelected).ToList();
                ObservableCollection<InternationalSMSListModel> groupList = new ObservableCollection<InternationalSMSListModel>();
                foreach (InternationalSMSListModel item in list)
                {
                    groupList.Add(item);
                }
                // The guards above ensure at least one row is in the snapshot, so this assignment
                // always makes the return button visible.
                SaveData = groupList;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 返回保存结果
        /// </summary>
        public void ReturnSelected()
        {
            try
            {
                // The SaveData instance itself is assigned, not a copy, so both properties share
                // one collection until either is reassigned. Offset is unchanged, so a later Query
                // appends its next page onto the returned rows.
                InternationalSMSDataList = SaveData;
                Visible = Visibility.Collapsed;
                TotalCount = InternationalSMSDataList.Count();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #region 菜单权限处理
        /// <summary>
        /// 初始化菜单权限
        /// </summary>
        private void MenuPermissionsInit()
        {
            // Visibility starts Collapsed and is switched on only when the user holds this
            // permission; the check runs once, during construction.
            if (UserPermition.HasPermition("W_SMSNotification"))
                Permition.MessageNotification = Visibility.Visible;
        }
        private MenuPermition _permition = new MenuPermition();
        public MenuPermition Permition
        {
            get { return _permition; }
            set { _permition = value; RaisePropertyChanged("Permition"); }
        }
        /// <summary>
        /// Keeps per-menu visibility flags in a separate notifying object, so a binding can follow
        /// Permition.MessageNotification directly.
        /// </summary>
        public class MenuPermition : NotificationObject
        {
            private Visibility _MessageNotificationVisibility = Visibility.Collapsed;

            public Visibility MessageNotification
            {
                get { return _MessageNotificationVisibility; }
                set
                {
                    _MessageNotificationVisibility = value;
                    RaisePropertyChanged("MessageNotification");
                }
            }
        }
        #endregion
    }
}
