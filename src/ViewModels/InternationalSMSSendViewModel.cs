/*
 * Backs the dialog that schedules international SMS messages. Its bindable properties raise change
 * notifications, and the two Select commands swap the number-input hint and the message text as
 * the user picks an order type or template. SaveCommand validates the input, splits the number box
 * into one entry per line and posts a single JSON request to /OrderSmsService/add. The window
 * comes in as the command parameter, and Save sets its DialogResult so the caller learns the
 * outcome; CloseCommand just closes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using SMS.Base.Data;
using Common.Utils;
using Common.Models;
using SMS.Base.Models;
using System.Data.SqlClient;
using System.Linq;

namespace SMS.Base.ViewModels
{
    public class InternationalSMSSendViewModel : NotificationObject
    {
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand<String> SelectOrderTypeCommand { get; private set; }
        public DelegateCommand<String> SelectSMSTempleteCommand { get; private set; }
        private String _NumberListText;
        public String NumberListText
        {
            get { return _NumberListText; }
            set
            {
                _NumberListText = value;
                RaisePropertyChanged("NumberListText");
            }
        }
        private String _OrderType;
        public String OrderType
        {
            get { return _OrderType; }
            set
            {
                _OrderType = value;
                RaisePropertyChanged("OrderType");
            }
        }
        private String _SMSTempleteType;
        public String SMSTempleteType
        {
            get { return _SMSTempleteType; }
            set
            {
                _SMSTempleteType = value;
                RaisePropertyChanged("SMSTempleteType");
            }
        }
        private String _SendingSMSScheduleTime;
        public String SendingSMSScheduleTime
        {
            get { return _SendingSMSScheduleTime; }
            set
            {
                _SendingSMSScheduleTime = value;
                RaisePropertyChanged("SendingSMSScheduleTime");
            }
        }

        private String _Memo;
        public String Memo
        {
            get { return _Memo; }
            set
            {
                _Memo = value;
                RaisePropertyChanged("Memo");
            }
        }
        /// <summary>
        /// Starts with the pick-up template text, matching what the TAKE branch of
        /// SelectSMSTemplete sets.
        /// </summary>
        private String _SmsContent = Language.Get("Lang.SMSTempleteMessageContent");
        public String SmsContent
        {
            get { return _SmsContent; }
            set
            {
                _SmsContent = value;
                RaisePropertyChanged("SmsContent");
            }
        }
        /// <summary>
        /// Starts with the TMS hint, matching what SelectOrderType sets for the TMS name.
        /// </summary>
        private String _NumberTypeText = Language.Get("Lang.PleaseInputTMSType");
        public String NumberTypeText
        {
            get { return _NumberTypeText; }
            set
            {
                _NumberTypeText = value;
                RaisePropertyChanged("NumberTypeText");
            }
        }
        private String _SMSTempleteTypeText;
        public String SMSTempleteTypeText
        {
            get { return _SMSTempleteTypeText; }
            set
            {
                _SMSTempleteTypeText = value;
                RaisePropertyChanged("SMSTempleteTypeText");
            }
        }
        public InternationalSMSSendViewModel()
        {
            SelectOrderTypeCommand = new DelegateCommand<String>(SelectOrderType);
            SelectSMSTempleteCommand = new DelegateCommand<String>(SelectSMSTemplete);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
        }

        /// <summary>
        /// The order matters: Verify runs first, so the schedule time is known to be non-empty
        /// before CompareTo is called on it.
        /// </summary>
        private void Save(Window win)
        {
            try
            {
                if (!Verify())
                {
                    return;
                }
                // The schedule is compared as text against the current time formatted yyyy-MM-dd
                // HH:mm:ss. Text order matches time order only when the bound string uses that
                // same zero-padded layout.
                if (SendingSMSScheduleTime.CompareTo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) < 0)
                {
                    Toast.Show(Language.Get("Lang.SendSmsPlanDateTips"));
                    return;
                }
                List<String> list = new List<String>();
                if (!String.IsNullOrWhiteSpace(NumberListText))
                {
                    // Splits on any line-ending style; each piece is trimmed and blank pieces are
                    // dropped. For example, "A\r\n\r\n B " yields the numbers A and B.
                    String[] datas = Regex.Split(NumberListText, "\n|\r\n|\r", RegexOptions.IgnoreCase);
                    foreach (var item in datas)
                    {
                        var data = item.Trim();
                        if (data.Equals(""))
                        {
                            continue;
                        }
                        list.Add(data);
                    }
                }
                // The member names of this anonymous object become the JSON keys, so renaming a
                // member changes the request the service receives.
                var orderSmsModel = new { 
                    orderType = OrderType,
                    plannedTime = SendingSMSScheduleTime,
                    smsTemplate = SMSTempleteType,
                    memo = Memo,
                    smsContent = SmsContent,
                    numbers = list
                };
                var param = JsonConvert.SerializeObject(orderSmsModel);
                var result = DataAccess.DataRequestNew.Post<String>("/OrderSmsService/add", param, 300000);
                // The reply status must be exactly the string success; any other status shows the
                // service's message.
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult on a window shown with ShowDialog closes it and hands
                    // the value back to the caller. The failure branch below also closes it, with
                    // false.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(result.Message);
                    win.DialogResult = false;
                }
            }
            catch (Exception e)
            {
                // On an exception only a message box appears; DialogResult stays unset, so the
                // dialog remains open.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Checks each required field, appends the label of every missing one followed by a space,
        /// then adds a fixed suffix and shows one toast. OrderType and the schedule use
        /// IsNullOrEmpty, so whitespace passes them, while the content and numbers use
        /// IsNullOrWhiteSpace. Memo and the template are not checked.
        /// </summary>
        private Boolean Verify()
        {
            StringBuilder msg = new StringBuilder();
            Boolean res = true;
            if (String.IsNullOrEmpty(OrderType))
            {
                msg.Append(Language.Get("Lang.OrderType"));
                msg.Append(" ");
                res = false;
            }
            if (String.IsNullOrEmpty(SendingSMSScheduleTime))
            {
                msg.Append(Language.Get("Lang.SendingSMSTimeSchedule"));
                msg.Append(" ");
                res = false;
            }
            if (String.IsNullOrWhiteSpace(SmsContent))
            {
                msg.Append(Language.Get("Lang.MessageContent"));
                msg.Append(" ");
                res = false;
            }
            if (String.IsNullOrWhiteSpace(NumberListText))
            {
                msg.Append(Language.Get("Lang.Number"));
                msg.Append(" ");
                res = false;
            }
            if (!res)
            {
                msg.Append("为必填项/格式不正确!");
                Toast.Show(msg.ToString());
            }

            return res;
        }

        private void Close(Window win)
        {
            // Null-guarded, so the command does nothing when no window is bound as its parameter.
            if (win != null)
            {
                win.Close();
            }
        }
        private void SelectOrderType(String type)
        {
            // Compares against the localized TMS name, not the TMS code, so the command parameter
            // must be the display text. Any other value, including null, selects the WLMS hint.
            if (Language.Get("Lang.Enum.OrderType.TMS").Equals(type))
            {
                NumberTypeText = Language.Get("Lang.PleaseInputTMSType");
            }
            else 
            {
                NumberTypeText = Language.Get("Lang.PleaseInputWLMSType");
            }
        }
        private void SelectSMSTemplete(String type)
        {
            // Compares against the code TAKE from SMSTempleteList. Any other value, such as CUSTOM
            // or null, clears the content and shows the custom-message hint instead.
            if ("TAKE".Equals(type))
            {
                 SmsContent = Language.Get("Lang.SMSTempleteMessageContent");
                 SMSTempleteTypeText = "";
            }
            else 
            {
                SmsContent = "";
                SMSTempleteTypeText = Language.Get("Lang.PleaseInputCustomizeSms");
            }
        }
    }
}
