// Stand-in for the ExcelDataReader.DataSet package (not served by any registry here; the served ExcelDataReader
// reads the cells): AsDataSet reads every sheet of the reader into a DataTable, the first row as the column names
// when the configuration says so.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration = null)
        {
            var set = new DataSet();
            do
            {
                bool header = configuration?.ConfigureDataTable?.Invoke(reader)?.UseHeaderRow ?? false;
                var table = new DataTable(reader.Name);
                for (bool first = true; reader.Read(); first = false)
                {
                    if (first)
                    {
                        for (int c = 0; c < reader.FieldCount; c++)
                        {
                            string name = header ? Convert.ToString(reader.GetValue(c)) : "";
                            table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "Column" + c : name, typeof(object));
                        }
                        if (header) continue;
                    }
                    var row = table.NewRow();
                    for (int c = 0; c < Math.Min(reader.FieldCount, table.Columns.Count); c++)
                        row[c] = reader.GetValue(c) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                set.Tables.Add(table);
            } while (reader.NextResult());
            return set;
        }
    }
}
