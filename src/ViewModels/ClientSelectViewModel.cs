/*
 * Backs a client picker dialog. Loaded serves both the load and filter commands: on a background
 * worker it queries named clients, narrows them to the current account as manager when a
 * permission applies, filters by keyword in memory, and publishes rows with an unchecked
 * IsSelected column through Data. OK reads the checked rows back into the window as multiple and
 * single selections and sets the dialog result; Cancel closes the window.
 */
using Common;
using Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SMS.Base.CommonView;
using SMS.Base.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace SMS.Base.ViewModels
{
    public class ClientSelectViewModel : NotificationObject
    {
        public DelegateCommand LoadedCommand { get; private set; }
        public DelegateCommand FilterCommand { get; private set; }
        public DelegateCommand<ClientSelectWindow> OKCommand { get; private set; }
        public DelegateCommand<ClientSelectWindow> CancelCommand { get; private set; }

        #region 属性
        private string _baseSql;
        public string BaseSql
        {
            get { return _baseSql; }
            set
            {
                _baseSql = value;
            }
        }

        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        private string _keyWords;
        public string KeyWords
        {
            get { return _keyWords; }
            set
            {
                _keyWords = value;
                this.RaisePropertyChanged("KeyWords");
            }
        }

        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        public int? ClientId { get; set; }
        public string ClientName { get; set; }
        public DataRow ReturnRow { get; set; }

        public IList<int?> MultipleClientId { get; set; }
        public IList<string> MultipleClientName { get; set; }
        public IList<DataRow> MultipleReturnRow { get; set; }

        /// <summary>
        /// Column schema for Data; each load clones its structure without rows, and it adds the
        /// IsSelected column that OK reads back.
        /// </summary>
        DataTable _template;

        #endregion

        public ClientSelectViewModel()
        {
            // {0} receives the condition chosen in Loaded; rows are further limited by status and
            // non-null name and ordered by pinyin through Oracle's nlssort.
            this.BaseSql = "select u.id,u.name,u.manager_name,u.create_date from t_client u where {0} and u.status = 2 and u.name is not null order by nlssort(u.name, 'NLS_SORT=SCHINESE_PINYIN_M')";
            this.LoadedCommand = new DelegateCommand(Loaded);
            // Filtering reruns the full query through Loaded rather than narrowing the current
            // Data.
            this.FilterCommand = new DelegateCommand(Loaded);
            this.OKCommand = new DelegateCommand<ClientSelectWindow>(OK);
            this.CancelCommand = new DelegateCommand<ClientSelectWindow>(Cancel);

            _template = new DataTable();
            _template.Columns.Add("ID", typeof(Int32));
            _template.Columns.Add("NAME", typeof(String));
            _template.Columns.Add("MANAGER_NAME", typeof(string));
            _template.Columns.Add("CREATE_DATE", typeof(String));
            _template.Columns.Add("IsSelected", typeof(bool));
        }

        public void Loaded()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                try
                {
                    this.IsLoading = true;
                    DataTable dt = _template.Clone();

                    string sql;
                    //更加权限添加录单员条件
                    if (UserPermition.HasPermition("Q_Client"))
                    {
                        // With Q_Client, only clients whose manager_name equals the current
                        // account are returned, with single quotes doubled so the account stays
                        // inside the SQL literal; otherwise the placeholder becomes 1=1.
                        string strWhere = string.Format(" 1=1 and u.manager_name = '{0}'", Application.Current.Properties["Account"].ToString().Replace("'", "''"));
                        sql = string.Format(this.BaseSql, strWhere);
                    }
                    else
                    {
                        sql = string.Format(this.BaseSql, "1=1");
                    }

                    DataTable temp = DataAccess.DataRequest.Query(sql, true);

                    // A row survives when the trimmed keyword is blank or occurs, ignoring case,
                    // in the client or manager name; e.g. keyword "ab" keeps the name "xAby".
                    var keyWord = this.KeyWords == null ? "" : this.KeyWords.Trim();
                    foreach (DataRow item in temp.Rows)
                    {
                        string clientName = "" + item["NAME"];
                        string managerName = "" + item["MANAGER_NAME"];

                        if (!string.IsNullOrWhiteSpace(keyWord) && clientName.ToUpper().IndexOf(keyWord.ToUpper()) < 0 && managerName.ToUpper().IndexOf(keyWord.ToUpper()) < 0) continue;

                        DataRow row = dt.NewRow();
                        row["ID"] = item["ID"];
                        row["NAME"] = item["NAME"];
                        row["MANAGER_NAME"] = item["MANAGER_NAME"];
                        // Null or DBNull dates become an empty string; any other value must be a
                        // DateTime and is written as year-month-day text.
                        row["CREATE_DATE"] = (item["CREATE_DATE"] == null || item["CREATE_DATE"] == DBNull.Value ? "" : ((DateTime)item["CREATE_DATE"]).ToString("yyyy-MM-dd"));
                        row["IsSelected"] = false;
                        dt.Rows.Add(row);
                    }

                    this.Data = dt;
                }
                catch (Exception ex)
                {
                    // A failure in the query or row copy is shown as a message and leaves Data as
                    // it was; IsLoading is still reset on completion.
                    MessageBox.Show(ex.Message);
                }
            };

            bw.RunWorkerCompleted += (sender, e) =>
            {
                this.IsLoading = false;
            };

            bw.RunWorkerAsync();
        }

        public void OK(ClientSelectWindow win)
        {
            // Nothing happens until a load has filled Data.
            if (this.Data == null) return;

            win.MultipleClientId = new List<int?>();
            win.MultipleClientName = new List<string>();
            win.MultipleReturnRow = new List<DataRow>();

            foreach (DataRow row in this.Data.Rows)
            {
                // Each checked row adds its ID, its name (null becomes empty) and the row itself
                // at the same index in the three parallel lists.
                var clientId = row["ID"].Convert<int?>();
                var clientName = row["NAME"].Convert<string>() ?? "";
                var check = row["IsSelected"].Convert<bool?>();
                if (check.HasValue && check.Value == true)
                {
                    win.MultipleClientId.Add(clientId);
                    win.MultipleClientName.Add(clientName);
                    win.MultipleReturnRow.Add(row);
                }
            }

            // The first checked row is also the single selection; with none checked, ClientId and
            // ClientName become null.
            if (win.MultipleClientId.Count > 0)
            {
                win.ClientId = win.MultipleClientId[0];
                win.ClientName = win.MultipleClientName[0];
                win.ReturnRow = win.MultipleReturnRow[0];
            }
            else
            {
                win.ClientId = null;
                win.ClientName = null;
            }

            // DialogResult is true even when nothing was checked, so callers tell an empty pick
            // apart by the list counts.
            win.DialogResult = true;
        }

        public void Cancel(ClientSelectWindow win)
        {
            try
            {
                // A null window is ignored, and errors from Close are shown rather than thrown.
                if (win != null)
                {
                    win.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
