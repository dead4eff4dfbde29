/*
 * Holds one express model row with identifiers, volumetric settings, publishing flags, position,
 * status and audit fields, all as plain get/set properties. Unlike the two other models here, it
 * does not derive from Selectable. MergedExpressModelList fills only Code, Name and Status when it
 * builds its selection list.
 */
using System;

namespace SMS.Base.Models
{
    public class MergedExpressModelListModel
    {
        /// <summary>
        /// Every field is either a nullable value type or a string, so a freshly built instance,
        /// such as the none entry, has all members null until set.
        /// </summary>
        private Int32? _id;
        private String _code;
        private String _name;
        private Int32? _serviceTypeId;
        private Int32? _serviceProviderId;
        private String _trackingNetwork;
        private Int32? _sortingId;
        private Int32? _priceListId;
        private Int32? _multiplePieces;
        /// <summary>
        /// The volumetric settings use mixed types: VolumetricMethod and VolumetricWeight are
        /// Int32?, VolumetricRatio is Decimal? and VolumetricType is Int16?. Code that copies them
        /// must keep each type.
        /// </summary>
        private Int32? _volumetricMethod;
        private Decimal? _volumetricRatio;
        private Int16? _volumetricType;
        private Int32? _volumetricWeight;
        /// <summary>
        /// SupportSite is a string, while Published, PrintPick and Position are Int32? values
        /// rather than booleans.
        /// </summary>
        private String _supportSite;
        private Int32? _published;
        private Int32? _printPick;
        private Int32? _position;
        private Int32? _status;
        private String _memo;
        private String _createUser;
        private DateTime? _createDate;
        private String _modifyUser;
        private DateTime? _modifyDate;

        public Int32? Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Code is copied from the query result by MergedExpressModelList. The none entry leaves it
        /// null, so a binding on Code sees null for that row.
        /// </summary>
        public String Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public Int32? ServiceTypeId
        {
            get { return _serviceTypeId; }
            set { _serviceTypeId = value; }
        }
        public Int32? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value; }
        }
        public String TrackingNetwork
        {
            get { return _trackingNetwork; }
            set { _trackingNetwork = value; }
        }
        public Int32? SortingId
        {
            get { return _sortingId; }
            set { _sortingId = value; }
        }
        public Int32? PriceListId
        {
            get { return _priceListId; }
            set { _priceListId = value; }
        }
        public Int32? MultiplePieces
        {
            get { return _multiplePieces; }
            set { _multiplePieces = value; }
        }
        public Int32? VolumetricMethod
        {
            get { return _volumetricMethod; }
            set { _volumetricMethod = value; }
        }
        public Decimal? VolumetricRatio
        {
            get { return _volumetricRatio; }
            set { _volumetricRatio = value; }
        }
        public Int16? VolumetricType
        {
            get { return _volumetricType; }
            set { _volumetricType = value; }
        }
        public Int32? VolumetricWeight
        {
            get { return _volumetricWeight; }
            set { _volumetricWeight = value; }
        }
        public String SupportSite
        {
            get { return _supportSite; }
            set { _supportSite = value; }
        }
        public Int32? Published
        {
            get { return _published; }
            set { _published = value; }
        }
        public Int32? PrintPick
        {
            get { return _printPick; }
            set { _printPick = value; }
        }
        public Int32? Position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Status is Int32? here, although MergedExpressModelList routes it through
        /// Converter.Convert&lt;Int16&gt; before storing it.
        /// </summary>
        public Int32? Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public String Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public String CreateUser
        {
            get { return _createUser; }
            set { _createUser = value; }
        }
        /// <summary>
        /// CreateDate and ModifyDate are both DateTime? in this model, unlike
        /// MergedServiceTypeListModel, where ModifyDate is a string.
        /// </summary>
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
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; }
        }
    }
}
