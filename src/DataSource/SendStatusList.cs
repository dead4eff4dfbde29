/*
 * Supplies the four send status values, 0 to 3, each named from Lang.Status.SendStatus.<n>. These
 * are the same keys StatusConverter builds for type SendStatus. When Optional is set, a none entry
 * is placed first.
 */
using Common;
using Common.Models;
using SMS.Base.Data;
using System.Collections.Generic;
using System.Linq;

namespace SMS.Base.DataSource
{
    public class SendStatusList : CollectionMarkupExtension<IntEntry>
    {
        public override IList<IntEntry> ProvideValue()
        {
            IntEntry[] array = new IntEntry[]
            {
                new IntEntry{ Value = 0, Name = Language.Get("Lang.Status.SendStatus.0")},
                new IntEntry{ Value = 1, Name = Language.Get("Lang.Status.SendStatus.1")},
                new IntEntry{ Value = 2, Name = Language.Get("Lang.Status.SendStatus.2")},
                new IntEntry{ Value = 3, Name = Language.Get("Lang.Status.SendStatus.3")}
            };

            var list = array.ToList();
            if (Optional)
            {
                // The none entry sets only Name, so its Value is not one of 0 to 3 unless IntEntry
                // itself defaults to one of them.
                list.Insert(0, new IntEntry { Name = Language.Get("Lang.None") });
            }
            return list;
        }
    }
}
