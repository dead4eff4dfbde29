/*
 * Supplies a fixed two-item list of order types, TMS and WLMS, each paired with its localized name
 * from Lang.Enum.OrderType. When Optional is set, a none entry is placed first.
 */
using Common;
using Common.Models;
using SMS.Base.Data;
using System.Collections.Generic;
using System.Linq;

namespace SMS.Base.DataSource
{
    public class OrderTypeList : CollectionMarkupExtension<StringEntry>
    {
        public override IList<StringEntry> ProvideValue()
        {
            StringEntry[] array = new StringEntry[]
            {
                new StringEntry{ Value = "TMS", Name = Language.Get("Lang.Enum.OrderType.TMS")},
                new StringEntry{ Value = "WLMS", Name = Language.Get("Lang.Enum.OrderType.WLMS")}
            };

            var list = array.ToList();
            if (Optional)
            {
                // This entry sets only Name and leaves Value unassigned.
                list.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
            }
            return list;
        }
    }
}
