using System;
using System.Windows.Data;
using SMS.Base.Data;

namespace SMS.Base.Converters
{
    public class StatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConverterParameter is required here, since ToString is called on it directly.
            return Status(parameter.ToString(), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public static string Status(string type, object value)
        {
            // Null and DBNull return null instead of a lookup. Parameter SendStatus with value 2
            // reads Lang.Status.SendStatus.2, the same key SendStatusList uses for its third
            // entry.
            if (value != null && value != DBNull.Value)
            {
                return Language.Get("Lang.Status." + type + "." + value);
            }
            return value as string;
        }
    }
}
