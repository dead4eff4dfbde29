/*
 * Offers the same Lang.Status and Lang.Enum key building as StatusConverter.Status and
 * EnumConverter.Enum, callable without a converter. Null and DBNull come back as null.
 */
using System;
using SMS.Base.Data;

namespace SMS.Base.Utils
{
    public class ResourceUtils
    {
        public static String Status(String type, Object value)
        {
            if (value != null && value != DBNull.Value)
            {
                // Type SendStatus with value 1 reads key Lang.Status.SendStatus.1.
                return Language.Get("Lang.Status." + type + "." + value);
            }
            return value as String;
        }
        public static String Enum(String type, object value)
        {
            if (value != null && value != DBNull.Value)
            {
                return Language.Get("Lang.Enum." + type + "." + value);
            }
            return value as String;
        }
    }
}
