// Stand-in for Microsoft.Office.Interop.Excel, which no registry here serves. Excel is a host
// program and is not rebuilt: the workbook keeps the cell values it is given, and SaveAs writes
// them to the file as tab-separated text.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlListObjectSourceType { xlSrcRange = 1 }
    public enum XlYesNoGuess { xlYes = 1 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible { get; set; }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private readonly Worksheet sheet = new Worksheet { Name = "Sheet1" };

        public Sheets Sheets => new Sheets(sheet);

        public object ActiveSheet => sheet;

        /// <summary>
        /// Ignores FileFormat and every other option and always writes tab-separated text, where
        /// Excel saves in the requested format.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            Dictionary<(int Row, int Column), object> cells = sheet.Values;
            int rows = cells.Keys.Select(k => k.Row).DefaultIfEmpty().Max();
            int columns = cells.Keys.Select(k => k.Column).DefaultIfEmpty().Max();
            IEnumerable<string> lines = Enumerable.Range(1, rows).Select(r => string.Join("\t",
                Enumerable.Range(1, columns).Select(c => cells.TryGetValue((r, c), out object value) ? value?.ToString() : "")));
            File.WriteAllLines((string)Filename, lines);
        }
    }

    public class Sheets
    {
        private readonly Worksheet sheet;

        internal Sheets(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// An unknown sheet name gives null here, while Excel throws.
        /// </summary>
        public object this[string name] => sheet.Name == name ? sheet : null;
    }

    public class _Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int Row, int Column), object>();

        public string Name { get; set; }

        public Range Cells => new Range((Worksheet)this);

        public ListObjects ListObjects { get; } = new ListObjects();

        public Range get_Range(object Cell1, object Cell2)
        {
            return new Range((Worksheet)this);
        }
    }

    public class Worksheet : _Worksheet
    {
    }

    public class Range
    {
        internal Range(Worksheet worksheet)
        {
            Worksheet = worksheet;
        }

        public Worksheet Worksheet { get; }

        public object this[object RowIndex, object ColumnIndex]
        {
            set { Worksheet.Values[((int)RowIndex, (int)ColumnIndex)] = value; }
        }

        public object Select()
        {
            return true;
        }
    }

    public class ListObjects
    {
        private readonly List<ListObject> lists = new List<ListObject>();

        public ListObject Add(XlListObjectSourceType SourceType, object Source, object LinkSource, XlYesNoGuess XlListObjectHasHeaders,
            object Destination)
        {
            // The list is left unnamed and takes no range from Source, where Excel names the new
            // table and builds it over that range.
            ListObject list = new ListObject();
            lists.Add(list);
            return list;
        }

        public ListObject this[object Index] => lists.First(l => l.Name == (string)Index);
    }

    public class ListObject
    {
        public string Name { get; set; }

        public object TableStyle { get; set; }
    }
}
