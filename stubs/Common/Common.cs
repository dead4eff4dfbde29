// Stand-in for the maker's outside Common library, which no package registry serves: the labels,
// list entries, selection, conversion, permission and saved-settings members that SMS.Base calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// Labels read from the embedded resources "&lt;assembly name&gt;.Language"; a missing key gives
    /// the key itself.
    /// </summary>
    public class LanguageResource
    {
        private readonly ResourceManager _manager;

        public LanguageResource(Assembly assembly)
        {
            _manager = new ResourceManager(assembly.GetName().Name + ".Language", assembly);
        }

        public string this[string key]
        {
            get { return _manager.GetString(key) ?? key; }
        }

        public string this[string key, string[] args]
        {
            get { return string.Format(this[key], args); }
        }
    }

    public class Selectable : INotifyPropertyChanged
    {
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }
    }

    /// <summary>
    /// Lets XAML write a list source such as {ds:OrderTypeList Optional=True}.
    /// </summary>
    public abstract class CollectionMarkupExtension<T> : MarkupExtension
    {
        public bool Optional { get; set; }

        public abstract IList<T> ProvideValue();

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue();
        }
    }
}

namespace Common.Models
{
    public class StringEntry
    {
        public string Value { get; set; }
        public string Name { get; set; }
    }

    public class IntEntry
    {
        public int? Value { get; set; }
        public string Name { get; set; }
    }
}

namespace Common.Utils
{
    public class Node
    {
        public string Name { get; set; }
        public bool IsSelected { get; set; }
        public ObservableCollection<Node> Children { get; set; }
        public string Tag1 { get; set; }
    }

    public static class Converter
    {
        /// <summary>
        /// Null or DBNull gives default(T); a nullable T converts to its underlying type.
        /// </summary>
        public static T Convert<T>(this object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }
            return (T)System.Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }
    }

    public static class UserPermition
    {
        /// <summary>
        /// The host puts the signed-in user's codes into the application property "Permitions".
        /// </summary>
        public static bool HasPermition(string code)
        {
            var codes = Application.Current?.Properties["Permitions"] as IList<string>;
            return codes != null && codes.Contains(code);
        }
    }

    public static class SerializeUtils
    {
        /// <summary>
        /// The T saved as a JSON file named after T in the user's application-data folder, or null.
        /// </summary>
        public static T Deserialize<T>() where T : class
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), typeof(T).Name + ".json");
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : null;
        }
    }
}

namespace Common.Ext.Models
{
    public class ColumnSettingModel
    {
        public Dictionary<string, List<Column>> Setting { get; set; }
    }

    public class Column
    {
        public string Header { get; set; }
        public string Path { get; set; }
    }
}
