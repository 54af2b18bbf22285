// Stand-in for Microsoft.Reporting.WinForms (the report renderer, not served by any registry here): a plain
// stand-in, not a renderer. A report keeps the data sources and parameters that the code hands it; no .rdlc
// file is read or written. Render gives that data in a plain form: "IMAGE" as a PNG picture of it, any other
// format as UTF-8 text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { FullPage, PageWidth }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        public List<string> Values { get; } = new List<string>();
    }

    public class ReportParameterCollection : Collection<ReportParameter>
    {
        public ReportParameter this[string name] => this.First(p => p.Name == name);
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>The rows of the source as a table: a DataTable as it is, a list by its items' public properties.</summary>
        internal DataTable ToTable()
        {
            if (Value is DataTable table) return table;
            if (Value is DataView view) return view.ToTable();
            var result = new DataTable(Name);
            if (!(Value is IEnumerable items)) return result;
            foreach (object item in items)
            {
                var props = TypeDescriptor.GetProperties(item);
                if (result.Columns.Count == 0)
                    foreach (PropertyDescriptor p in props) result.Columns.Add(p.Name);
                result.Rows.Add(props.Cast<PropertyDescriptor>().Select(p => p.GetValue(item)).ToArray());
            }
            return result;
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public abstract class Report
    {
        internal readonly ReportParameterCollection Parameters = new ReportParameterCollection();

        public string DisplayName { get; set; }

        /// <summary>A parameter given again by name replaces the earlier value.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var p in parameters)
            {
                var old = Parameters.FirstOrDefault(x => x.Name == p.Name);
                if (old != null) Parameters.Remove(old);
                Parameters.Add(p);
            }
        }
    }

    public class LocalReport : Report
    {
        public string ReportPath { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>Never raised: with no report definition there are no subreports.</summary>
        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>The display name, else the name of the report's file.</summary>
        internal string Title => DisplayName ?? Path.GetFileNameWithoutExtension(ReportPath ?? ReportEmbeddedResource ?? "");

        /// <summary>The report's title, parameters and rows as lines of text (columns split by tabs).</summary>
        internal List<string> ToLines()
        {
            var lines = new List<string> { Title };
            foreach (var p in Parameters) lines.Add(p.Name + ": " + string.Join(", ", p.Values));
            foreach (var source in DataSources)
            {
                var table = source.ToTable();
                lines.Add("");
                lines.Add("[" + source.Name + "]");
                lines.Add(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows) lines.Add(string.Join("\t", row.ItemArray));
            }
            return lines;
        }

        /// <summary>"IMAGE": a PNG of the text lines, followed by the parameters' images that are files on this
        /// machine when EnableExternalImages is set; any other format: the lines as UTF-8 text.</summary>
        public byte[] Render(string format)
        {
            var lines = ToLines();
            if (!string.Equals(format, "IMAGE", StringComparison.OrdinalIgnoreCase))
                return Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines));
            var images = new List<Image>();
            if (EnableExternalImages)
                foreach (var p in Parameters)
                    if (Uri.TryCreate(p.Values.FirstOrDefault() ?? "", UriKind.Absolute, out Uri uri) && uri.IsFile && File.Exists(uri.LocalPath))
                        images.Add(Image.FromFile(uri.LocalPath));
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            using (var measure = Graphics.FromImage(new Bitmap(1, 1)))
            {
                string text = string.Join("\n", lines);
                SizeF size = measure.MeasureString(text, font);
                int width = Math.Max((int)size.Width + 1, images.Select(i => i.Width).DefaultIfEmpty(1).Max());
                int height = (int)size.Height + 1 + images.Sum(i => i.Height);
                using (var bitmap = new Bitmap(width, height))
                using (var g = Graphics.FromImage(bitmap))
                using (var stream = new MemoryStream())
                {
                    g.Clear(Color.White);
                    g.DrawString(text, font, Brushes.Black, 0, 0);
                    float y = size.Height;
                    foreach (var image in images)
                    {
                        g.DrawImage(image, 0, y, image.Width, image.Height);
                        y += image.Height;
                        image.Dispose();
                    }
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }
    }

    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class DrillthroughEventArgs : CancelEventArgs
    {
        public string ReportPath { get; internal set; }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public class SubreportProcessingEventArgs : EventArgs
    {
        public ReportParameterCollection Parameters { get; } = new ReportParameterCollection();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);
}
