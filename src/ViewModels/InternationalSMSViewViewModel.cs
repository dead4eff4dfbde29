/*
 * Holds one InternationalSMSListModel for a detail view. It raises a change notification only when
 * the whole record is replaced, because the model's own setters only store values.
 */
using Microsoft.Practices.Prism.ViewModel;
using SMS.Base.Models;

namespace SMS.Base.ViewModels
{
    public class InternationalSMSViewViewModel : NotificationObject
    {
        private InternationalSMSListModel _InternationalSMSList;
        public InternationalSMSListModel InternationalSMSList
        {
            get { return _InternationalSMSList; }
            set
            {
                _InternationalSMSList = value;
                RaisePropertyChanged("InternationalSMSList");
            }
        }
    }
}
