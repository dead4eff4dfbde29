/*
 * Holds one service type row, deriving from Selectable, as plain get/set properties.
 * MergedServiceTypeList fills only Name and Status from its query, and its none entry sets only
 * Name.
 */
using System;
using Common;

namespace SMS.Base.Models
{
    public class MergedServiceTypeListModel : Selectable
    {
        private Int32? _id;
        private String _name;
        private String _createUser;
        private DateTime? _createDate;
        private String _modifyUser;
        /// <summary>
        /// ModifyDate is declared as String while CreateDate is DateTime?, so code reading both
        /// must handle them differently.
        /// </summary>
        private String _modifyDate;
        /// <summary>
        /// Int16? matches the Converter.Convert&lt;Int16&gt; call that MergedServiceTypeList uses
        /// for this field.
        /// </summary>
        private Int16? _status;
        private String _memo;
        /// <summary>
        /// ApiCode and ServiceProviderId are not copied by MergedServiceTypeList, so list entries
        /// built there leave them null.
        /// </summary>
        private String _apiCode;
        private Int32? _serviceProviderId;

        public Int32? Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public String CreateUser
        {
            get { return _createUser; }
            set { _createUser = value; }
        }
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
        public String ModifyUser
        {
            get { return _modifyUser; }
            set { _modifyUser = value; }
        }
        public String ModifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; }
        }
        public Int16? Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public String Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public String ApiCode
        {
            get { return _apiCode; }
            set { _apiCode = value; }
        }
        public Int32? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value; }
        }
    }
}
