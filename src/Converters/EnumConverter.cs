using System;
using System.Windows.Data;
using SMS.Base.Data;

namespace SMS.Base.Converters
{
    public class EnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding must supply a ConverterParameter, because ToString is called on it and
            // it names the enum group.
            return Enum(parameter.ToString(), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public static string Enum(string type, object value)
        {
            // Null and DBNull skip the lookup, and value as string then returns null for both. For
            // example, parameter OrderType with value TMS looks up Lang.Enum.OrderType.TMS.
            if (value != null && value != DBNull.Value)
            {
                return Language.Get("Lang.Enum." + type + "." + value);
            }
            return value as string;
        }
    }
}
