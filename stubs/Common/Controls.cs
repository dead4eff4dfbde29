// Stand-in for the maker's outside Common library, which no package registry serves: the WPF
// pieces that SMS.Base calls: the toast, the column-settings button and its attached id, and the
// Excel export window.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ClosedXML.Excel;
using Microsoft.Win32;

namespace Common.Utils
{
    public static class Toast
    {
        /// <summary>
        /// A small message window that closes by itself after three seconds.
        /// </summary>
        public static void Show(string message)
        {
            var win = new Window { Content = new TextBlock { Text = message, Margin = new Thickness(16) }, SizeToContent = SizeToContent.WidthAndHeight, WindowStyle = WindowStyle.ToolWindow, Topmost = true, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
            timer.Tick += (sender, e) => { timer.Stop(); win.Close(); };
            timer.Start();
            win.Show();
        }
    }
}

namespace Common.Controls
{
    public class HeaderButton : Button
    {
    }
}

namespace Common.Ext
{
    public static class ColumnManager
    {
        /// <summary>
        /// Names a grid's saved column layout.
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ColumnManager));

        public static string GetId(DependencyObject target)
        {
            return (string)target.GetValue(IdProperty);
        }

        public static void SetId(DependencyObject target, string value)
        {
            target.SetValue(IdProperty, value);
        }
    }
}

namespace Common.Export
{
    public class ExcelGridTextColumn
    {
        public ExcelGridTextColumn(string header, string path, Func<object, string> converter = null)
        {
            Header = header;
            Path = path;
            Converter = converter;
        }

        public string Header { get; private set; }
        public string Path { get; private set; }
        public Func<object, string> Converter { get; private set; }
    }

    public class ExportViewModel
    {
        public DataTable DataSouce { get; set; }
        public List<ExcelGridTextColumn> Columns { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// One column for each public property of T, one row for each item.
        /// </summary>
        public DataTable ToDataTable<T>(IEnumerable<T> items)
        {
            var table = new DataTable();
            var properties = typeof(T).GetProperties();
            foreach (var property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            foreach (var item in items)
            {
                var row = table.NewRow();
                foreach (var property in properties)
                {
                    row[property.Name] = property.GetValue(item) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Writes the columns' headers, then each row's values, through a column's converter where
        /// it has one.
        /// </summary>
        public void Save(string fileName)
        {
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet(Name);
                for (int c = 0; c < Columns.Count; c++)
                {
                    sheet.Cell(1, c + 1).Value = Columns[c].Header;
                    for (int r = 0; r < DataSouce.Rows.Count; r++)
                    {
                        object value = DataSouce.Rows[r][Columns[c].Path];
                        sheet.Cell(r + 2, c + 1).Value = Columns[c].Converter != null ? Columns[c].Converter(value) : XLCellValue.FromObject(value == DBNull.Value ? null : value);
                    }
                }
                book.SaveAs(fileName);
            }
        }
    }

    public class ExportWindow : Window
    {
        public ExportWindow()
        {
            DataContext = new ExportViewModel();
            SizeToContent = SizeToContent.WidthAndHeight;
            var button = new Button { Content = "导出 Excel", Margin = new Thickness(24) };
            button.Click += (sender, e) =>
            {
                var model = (ExportViewModel)DataContext;
                var dialog = new SaveFileDialog { FileName = model.Name + ".xlsx", Filter = "Excel|*.xlsx" };
                if (dialog.ShowDialog(this) == true)
                {
                    model.Save(dialog.FileName);
                    Close();
                }
            };
            Content = button;
        }
    }
}
