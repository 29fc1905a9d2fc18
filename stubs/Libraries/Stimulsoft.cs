// Stand-in for Stimulsoft Reports, which no registry here serves. A report engine is not rebuilt:
// the report reads its whole template, keeps the data it is given and shows a plain window titled
// with the report's name that counts the rows of each table.
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Stimulsoft.Base
{
    public static class StiLicense
    {
        public static string Key { get; set; }
    }
}

namespace Stimulsoft.Report
{
    public class StiReport
    {
        private XDocument template;
        private DataSet data;

        public void Load(Stream stream)
        {
            template = XDocument.Load(stream);
        }

        public void RegData(DataSet dataSet)
        {
            data = dataSet;
        }

        public void ShowWithWpf()
        {
            string tables = string.Join("\n", data.Tables.Cast<DataTable>().Select(t => t.TableName + ": " + t.Rows.Count + " rows"));
            new Window { Title = (string)template.Root.Element("ReportName"), Content = tables, Width = 400, Height = 300 }.Show();
        }
    }
}
