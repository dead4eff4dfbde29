/*
 * Markup extension that resolves keys from a ResourceDictionary loaded from Resource.xaml in the
 * SMS.Base assembly. When a key is absent, it falls back to the key text itself.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace SMS.Base.Data
{
    public class LocalResource : MarkupExtension
    {
        private string _key;
        private static ResourceDictionary _resource;

        public LocalResource(String key)
        {
            _key = key;
            // The first constructor call loads the dictionary, and every later instance shares it.
            if (_resource == null)
            {
                _resource = new ResourceDictionary();
                _resource.Source = new Uri("pack://application:,,,/SMS.Base;component/Resource.xaml");
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_resource.Contains(_key))
            {
                return _resource[_key];
            }
            else
            {
                return _key;
            }
        }
        /// <summary>
        /// Needs at least one LocalResource to have been constructed, since _resource is null until
        /// then. Unlike ProvideValue, it has no fallback to the key.
        /// </summary>
        public static object FindResource(String key)
        {
            return _resource[key];
        }
    }
}
