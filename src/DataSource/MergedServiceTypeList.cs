/*
 * Builds the item list for a selection control from DataProvider.QueryMergedServiceTypeList. It
 * copies Name and Status into new models and prepends a localized none entry when Optional is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Utils;
using SMS.Base.Models;
using SMS.Base.Data;

namespace SMS.Base.DataSource
{
    public class MergedServiceTypeList : CollectionMarkupExtension<MergedServiceTypeListModel>
    {
        public override IList<MergedServiceTypeListModel> ProvideValue()
        {
            List<MergedServiceTypeListModel> list = DataProvider.QueryMergedServiceTypeList();
            // With no rows the method returns an empty list, skipping the none entry even if
            // Optional is true.
            if (list.Count > 0)
            {
                MergedServiceTypeListModel[] array = new MergedServiceTypeListModel[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    // Id, ApiCode, ServiceProviderId and the audit fields are not copied and stay
                    // null. Status is converted to Int16, matching the Int16? property.
                    array[i] = new MergedServiceTypeListModel()
                    {
                        Name = Converter.Convert<String>(list[i].Name),
                        Status = Converter.Convert<Int16>(list[i].Status),
                    };
                }

                List<MergedServiceTypeListModel> listRes = array.ToList();
                if (Optional)
                {
                    // The none entry carries only a Name. Two source rows with Optional set
                    // produce three entries, the none entry at index 0.
                    listRes.Insert(0, new MergedServiceTypeListModel() { Name = Language.Get("Lang.None") });
                }

                return listRes;
            }
            else
            {
                return new List<MergedServiceTypeListModel>();
            }
        }
    }
}
