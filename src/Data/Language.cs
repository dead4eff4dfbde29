/*
 * Wraps one shared LanguageResource, built from the executing assembly. It works two ways: as a
 * XAML markup extension that resolves a fixed key, and through Get overloads that look up a key
 * with zero to three string arguments.
 */
using System;
using System.Reflection;
using System.Windows.Markup;
using Common;

namespace SMS.Base.Data
{
    public class Language:MarkupExtension
    {
        /// <summary>
        /// Static, so every Language instance and every Get call read from this one resource
        /// object.
        /// </summary>
        private static LanguageResource _languageResource = new LanguageResource(Assembly.GetExecutingAssembly());

        private string _key;

        public Language(string key)
        {
            _key = key;
        }

        /// <summary>
        /// Resolves the key given in XAML; the service provider argument is not used.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _languageResource[_key];
        }

        public static String Get(String key)
        {
            return _languageResource[key];
        }

        public static String Get(String key, String arg)
        {
            return _languageResource[key, new String[] { arg }];
        }

        public static String Get(String key, String arg1,String arg2)
        {
            return _languageResource[key, new String[] { arg1, arg2 }];
        }

        public static String Get(String key, String arg1, String arg2, String arg3)
        {
            return _languageResource[key, new String[] { arg1, arg2, arg3 }];
        }

        /// <summary>
        /// This overload is an instance method, unlike the other Get overloads, so it needs a
        /// Language object. It passes the caller's array straight to the indexer.
        /// </summary>
        public String Get(String key, String[] args)
        {
            return _languageResource[key, args];
        }
    }
}
