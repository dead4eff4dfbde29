/*
 * Builds the item list for a selection control from DataProvider.QueryMergedExpressModelList. It
 * copies only Code, Name and Status into fresh model objects, and when Optional is set it puts a
 * localized none entry first.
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
    public class MergedExpressModelList : CollectionMarkupExtension<MergedExpressModelListModel>
    {
        public override IList<MergedExpressModelListModel> ProvideValue()
        {
            List<MergedExpressModelListModel> list = DataProvider.QueryMergedExpressModelList();
            // An empty query result returns an empty list even when Optional is set, so no none
            // entry appears then.
            if (list.Count > 0)
            {
                MergedExpressModelListModel[] array = new MergedExpressModelListModel[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    // Only these three fields carry over, so Id and the other properties stay
                    // null. Status passes through Converter.Convert<Int16> before being stored in
                    // the Int32? property.
                    array[i] = new MergedExpressModelListModel()
                    {
                        Code = Converter.Convert<string>(list[i].Code),
                        Name = Converter.Convert<string>(list[i].Name),
                        Status = Converter.Convert<Int16>(list[i].Status),
                    };
                }

                List<MergedExpressModelListModel> listRes = array.ToList();
                if (Optional)
                {
                    // The none entry has only Name set, so its Code is null. Three rows with
                    // Optional set give four items.
                    listRes.Insert(0, new MergedExpressModelListModel() { Name = Language.Get("Lang.None") });
                }

                return listRes;
            }
            else
            {
                return new List<MergedExpressModelListModel>();
            }
        }
    }
}
