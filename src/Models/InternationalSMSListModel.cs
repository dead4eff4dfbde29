/*
 * Holds one international SMS record as plain get/set properties with no validation, deriving from
 * Selectable. The fields cover the order numbers, the receiver's contact and address details, the
 * message text and template, planned and actual send times, the send result, audit users and
 * dates, status and memo. InternationalSMSViewViewModel exposes one instance of this class for
 * display.
 */
using System;
using Common;

namespace SMS.Base.Models
{
    public class InternationalSMSListModel : Selectable
    {
        /// <summary>
        /// Id is Int64? so it can be null. The record's date fields are nullable too.
        /// </summary>
        private Int64? id;
        private String orderType;
        private String waybillNum;
        private String transferNum;
        private String customsNum;
        private String expressModelName;
        private String serviceTypeName;
        private String clientName;
        private String managerName;
        private String receiverName;
        private String receiverAddr;
        private String receiverCity;
        private String receiverPostcode;
        private String receiverProvince;
        private String receiverCountry;
        private String receiverPhone;
        private String receiverSms;
        private String receiverIdNumber;
        private String receiverTaxNumber;
        private String smsContent;
        /// <summary>
        /// PlannedTime and ActualTime are nullable DateTime values. The send view model, by
        /// contrast, posts its planned time as a string under the JSON key plannedTime.
        /// </summary>
        private DateTime? plannedTime;
        private DateTime? actualTime;
        /// <summary>
        /// SendResults is free text; nothing shown parses it.
        /// </summary>
        private String sendResults;
        private String createUser;
        private DateTime? createDate;
        private String modifyUser;
        private DateTime? modifyDate;
        /// <summary>
        /// Status is the only non-nullable value-type field here, so an instance that never had it
        /// set reads 0.
        /// </summary>
        private Int16 status;
        private String memo;
        private String smsTemplate;

        /// <summary>
        /// These setters only store the value and call no change notification. A bound view sees
        /// edits made after binding only if the notification comes from elsewhere, such as
        /// InternationalSMSViewViewModel replacing the whole record.
        /// </summary>
        public Int64? Id
        {
            get { return id; }
            set { id = value; }
        }
        public String OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }
        public String WaybillNum
        {
            get { return waybillNum; }
            set { waybillNum = value; }
        }
        public String TransferNum
        {
            get { return transferNum; }
            set { transferNum = value; }
        }
        public String CustomsNum
        {
            get { return customsNum; }
            set { customsNum = value; }
        }
        public String ExpressModelName
        {
            get { return expressModelName; }
            set { expressModelName = value; }
        }
        public String ServiceTypeName
        {
            get { return serviceTypeName; }
            set { serviceTypeName = value; }
        }
        public String ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }
        public String ManagerName
        {
            get { return managerName; }
            set { managerName = value; }
        }
        public String ReceiverName
        {
            get { return receiverName; }
            set { receiverName = value; }
        }
        public String ReceiverAddr
        {
            get { return receiverAddr; }
            set { receiverAddr = value; }
        }
        public String ReceiverCity
        {
            get { return receiverCity; }
            set { receiverCity = value; }
        }
        public String ReceiverPostcode
        {
            get { return receiverPostcode; }
            set { receiverPostcode = value; }
        }
        public String ReceiverProvince
        {
            get { return receiverProvince; }
            set { receiverProvince = value; }
        }
        public String ReceiverCountry
        {
            get { return receiverCountry; }
            set { receiverCountry = value; }
        }
        public String ReceiverPhone
        {
            get { return receiverPhone; }
            set { receiverPhone = value; }
        }
        public String ReceiverSms
        {
            get { return receiverSms; }
            set { receiverSms = value; }
        }
        public String ReceiverIdNumber
        {
            get { return receiverIdNumber; }
            set { receiverIdNumber = value; }
        }
        public String ReceiverTaxNumber
        {
            get { return receiverTaxNumber; }
            set { receiverTaxNumber = value; }
        }
        /// <summary>
        /// SmsContent is a plain string with no length or format check in this class.
        /// </summary>
        public String SmsContent
        {
            get { return smsContent; }
            set { smsContent = value; }
        }
        public DateTime? PlannedTime
        {
            get { return plannedTime; }
            set { plannedTime = value; }
        }
        public DateTime? ActualTime
        {
            get { return actualTime; }
            set { actualTime = value; }
        }
        public String SendResults
        {
            get { return sendResults; }
            set { sendResults = value; }
        }
        public String CreateUser
        {
            get { return createUser; }
            set { createUser = value; }
        }
        public DateTime? CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
        
        public String ModifyUser
        {
            get { return modifyUser; }
            set { modifyUser = value; }
        }
        public DateTime? ModifyDate
        {
            get { return modifyDate; }
            set { modifyDate = value; }
        }
        /// <summary>
        /// Status is Int16, unlike the Int32? status of MergedExpressModelListModel, so code
        /// copying between the two must convert.
        /// </summary>
        public Int16 Status
        {
            get { return status; }
            set { status = value; }
        }
        public String Memo
        {
            get { return memo; }
            set { memo = value; }
        }
        /// <summary>
        /// SmsTemplate is a plain string, like the template code posted by the send view model.
        /// </summary>
        public String SmsTemplate
        {
            get { return smsTemplate; }
            set { smsTemplate = value; }
        }
    }
}
