// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel). Excel is a
// host program these machines lack: this plain stand-in keeps the cells written to the sheet
// and, when the application is made visible, writes the sheet as tab-separated text to
// ConID1356-Excel.txt in the temporary folder, where it can be read.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        bool UserControl { get; set; }
        Workbooks Workbooks { get; }
    }

    public class ApplicationClass : Application
    {
        private bool visible;
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (visible)
                    foreach (Workbook book in Workbooks.Books)
                        ((Worksheet)book.ActiveSheet).Cells.Save(Path.Combine(Path.GetTempPath(), "ConID1356-Excel.txt"));
            }
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Books = new List<Workbook>();

        public Workbook Add(object template)
        {
            Workbook book = new Workbook();
            Books.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public object ActiveSheet { get; } = new Worksheet();
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        public object this[object row, object column]
        {
            get
            {
                SortedDictionary<int, object> cells;
                object value = null;
                if (rows.TryGetValue((int)row, out cells))
                    cells.TryGetValue((int)column, out value);
                return value;
            }
            set
            {
                if (!rows.ContainsKey((int)row))
                    rows[(int)row] = new SortedDictionary<int, object>();
                rows[(int)row][(int)column] = value;
            }
        }

        internal void Save(string file)
        {
            File.WriteAllLines(file, rows.Values.Select(cells =>
                string.Join("\t", Enumerable.Range(1, cells.Keys.Max()).Select(c => cells.ContainsKey(c) ? cells[c] : ""))));
        }
    }
}
