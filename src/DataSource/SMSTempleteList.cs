/*
 * Supplies the two SMS template choices, codes TAKE and CUSTOM, with localized names. A none entry
 * is prepended when Optional is set.
 */
using Common;
using Common.Models;
using SMS.Base.Data;
using System.Collections.Generic;
using System.Linq;

namespace SMS.Base.DataSource
{
    public class SMSTempleteList : CollectionMarkupExtension<StringEntry>
    {
        public override IList<StringEntry> ProvideValue()
        {
            StringEntry[] array = new StringEntry[]
            {
                new StringEntry{ Value = "TAKE", Name = Language.Get("Lang.Enum.SMSTemplete.PickUp")},
                new StringEntry{ Value = "CUSTOM", Name = Language.Get("Lang.Enum.SMSTemplete.Customize")}
            };

            var list = array.ToList();
            if (Optional)
            {
                list.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
            }
            return list;
        }
    }
}
