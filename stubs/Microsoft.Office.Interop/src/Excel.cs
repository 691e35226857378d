// Stand-in for Excel automation (Microsoft.Office.Interop.Excel): there is no Excel here, so the
// application is a small in-memory host. Every ApplicationClass sees the same open workbooks, whose
// sheets keep the values, number formats and fill colours written into their cells, so they can be
// read back; nothing is calculated, drawn or written to disk.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlColorIndex
    {
        xlColorIndexNone = -4142
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        private static readonly Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public bool ScreenUpdating { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly List<Workbook> items = new List<Workbook>();

        public int Count
        {
            get { lock (items) { return items.Count; } }
        }

        public Workbook this[object index]
        {
            // Only a position is accepted here; a workbook name, which Excel also takes, fails in
            // Convert.ToInt32.
            get { lock (items) { return items[Convert.ToInt32(index, CultureInfo.InvariantCulture) - 1]; } }
        }

        public Workbook Add(object Template = null)
        {
            return Add(new Workbook(null));
        }

        /// <summary>
        /// The file's content is not read: the workbook starts with one empty sheet.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            return Add(new Workbook(Filename));
        }

        private Workbook Add(Workbook workbook)
        {
            lock (items)
            {
                items.Add(workbook);
            }
            return workbook;
        }
    }

    public class Workbook
    {
        internal Workbook(string fullName)
        {
            FullName = fullName;
            Worksheets = new Sheets();
            Worksheets.Add();
            Styles = new Styles();
            Names = new Names();
        }

        public string FullName { get; private set; }

        public bool ReadOnly
        {
            // Always false here, since Open ignores its ReadOnly argument; Excel reports true for
            // a workbook opened read-only.
            get { return false; }
        }

        public Sheets Worksheets { get; private set; }

        public Styles Styles { get; private set; }

        public Names Names { get; private set; }

        /// <summary>
        /// Records the file name only.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            FullName = Convert.ToString(Filename, CultureInfo.InvariantCulture);
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> items = new List<Worksheet>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// By 1-based position or by name; an unknown one fails as in Excel.
        /// </summary>
        public object this[object index]
        {
            get
            {
                Worksheet sheet = null;
                if (index is string)
                {
                    sheet = items.Find(s => string.Equals(s.Name, (string)index, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    int position = Convert.ToInt32(index, CultureInfo.InvariantCulture);
                    sheet = position >= 1 && position <= items.Count ? items[position - 1] : null;
                }
                if (sheet == null)
                {
                    throw new COMException("Invalid index.", unchecked((int)0x8002000B));
                }
                return sheet;
            }
        }

        /// <summary>
        /// Adds a sheet before Before, after After, or else at the end.
        /// </summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // With neither Before nor After, the sheet goes to the end here, while Excel inserts
            // it before the active sheet. Count and Type are ignored, so one plain worksheet is
            // always added.
            int index = items.Count;
            if (Before is Worksheet)
            {
                index = items.IndexOf((Worksheet)Before);
            }
            else if (After is Worksheet)
            {
                index = items.IndexOf((Worksheet)After) + 1;
            }
            int number = items.Count + 1;
            while (items.Exists(s => s.Name == "Sheet" + number))
            {
                number++;
            }
            Worksheet sheet = new Worksheet("Sheet" + number);
            items.Insert(index, sheet);
            return sheet;
        }
    }

    public class Styles
    {
        /// <summary>
        /// Holds a single unnamed style that can be reached only by position; an Excel workbook has
        /// many built-in styles, which can also be reached by name.
        /// </summary>
        private readonly List<Style> items = new List<Style> { new Style() };

        public int Count
        {
            get { return items.Count; }
        }

        public Style this[object index]
        {
            get { return items[Convert.ToInt32(index, CultureInfo.InvariantCulture) - 1]; }
        }
    }

    public class Style
    {
        internal Style()
        {
            NumberFormat = "General";
        }

        public string NumberFormat { get; set; }
    }

    public class Names
    {
        private readonly Dictionary<string, Range> items = new Dictionary<string, Range>(StringComparer.OrdinalIgnoreCase);

        public Range this[string name]
        {
            // An unknown name throws KeyNotFoundException here rather than a COMException, and a
            // Range comes back where Excel returns a Name object.
            get { return items[name]; }
        }

        public void Add(object Name, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null,
            object Category = null, object NameLocal = null, object RefersToLocal = null, object CategoryLocal = null, object RefersToR1C1 = null,
            object RefersToR1C1Local = null)
        {
            // A RefersTo that is not a Range, such as a formula string that Excel would accept, is
            // stored as null.
            items[Convert.ToString(Name, CultureInfo.InvariantCulture)] = RefersTo as Range;
        }
    }

    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;
        internal readonly Dictionary<long, CellData> cells = new Dictionary<long, CellData>();

        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns); }
        }

        /// <summary>
        /// The smallest range holding every cell that has a value, format or colour.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                if (cells.Count == 0)
                {
                    return new Range(this, 1, 1, 1, 1);
                }
                int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
                foreach (long key in cells.Keys)
                {
                    int row = (int)(key / (MaxColumns + 1));
                    int column = (int)(key % (MaxColumns + 1));
                    top = Math.Min(top, row);
                    bottom = Math.Max(bottom, row);
                    left = Math.Min(left, column);
                    right = Math.Max(right, column);
                }
                return new Range(this, top, left, bottom - top + 1, right - left + 1);
            }
        }

        /// <summary>
        /// An A1-style reference such as "A5" or "A1:C3".
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            // Cell2 is ignored here; when both are given, Excel returns the rectangle spanning
            // Cell1 and Cell2.
            string[] parts = Convert.ToString(Cell1, CultureInfo.InvariantCulture).Split(':');
            int row1, column1, row2, column2;
            ParseA1(parts[0], out row1, out column1);
            ParseA1(parts[parts.Length - 1], out row2, out column2);
            return new Range(this, Math.Min(row1, row2), Math.Min(column1, column2), Math.Abs(row2 - row1) + 1, Math.Abs(column2 - column1) + 1);
        }

        internal static long Key(int row, int column)
        {
            return (long)row * (MaxColumns + 1) + column;
        }

        private static void ParseA1(string reference, out int row, out int column)
        {
            string text = reference.Replace("$", string.Empty).Trim().ToUpperInvariant();
            int i = 0;
            column = 0;
            while (i < text.Length && text[i] >= 'A' && text[i] <= 'Z')
            {
                column = column * 26 + (text[i] - 'A' + 1);
                i++;
            }
            if (column == 0 || !int.TryParse(text.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row) || row < 1)
            {
                throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
            }
        }
    }

    internal class CellData
    {
        public object Value;
        public object NumberFormat;
        public object Color;
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        public object Color
        {
            // A cell that was never filled reads null here, whereas Excel reports 16777215 (white)
            // for cells with no fill.
            get { return range.Get(c => c.Color); }
            set { range.Set(c => c.Color = value); }
        }

        /// <summary>
        /// Only xlColorIndexNone (no fill) is used: it clears the colour.
        /// </summary>
        public object ColorIndex
        {
            // Any value clears the colour here; for any other index, Excel would apply that
            // palette colour.
            set { Color = null; }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row;
        private readonly int column;
        private readonly int rows;
        private readonly int columns;

        internal Range(Worksheet sheet, int row, int column, int rows, int columns)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            this.rows = rows;
            this.columns = columns;
        }

        /// <summary>
        /// The cell at the 1-based row and column inside this range.
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, row + Convert.ToInt32(RowIndex, CultureInfo.InvariantCulture) - 1, column + Convert.ToInt32(ColumnIndex, CultureInfo.InvariantCulture) - 1, 1, 1); }
        }

        public Range EntireColumn
        {
            get { return new Range(sheet, 1, column, Worksheet.MaxRows, columns); }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            return new Range(sheet, row, column,
                RowSize == null ? rows : Convert.ToInt32(RowSize, CultureInfo.InvariantCulture),
                ColumnSize == null ? columns : Convert.ToInt32(ColumnSize, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// One cell gives its value; more give a 1-based [row, column] array. Setting an array
        /// fills the cells from the top left (a one-dimensional array fills the first row);
        /// setting anything else gives every cell that value.
        /// </summary>
        public object Value
        {
            get
            {
                if (rows == 1 && columns == 1)
                {
                    // Values come back as they were stored, so an int stays an int; Excel returns
                    // numbers as double.
                    return Get(c => c.Value);
                }
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        values[r + 1, c + 1] = this[r + 1, c + 1].Value;
                    }
                }
                return values;
            }
            set
            {
                Array array = value as Array;
                if (array == null)
                {
                    Set(c => c.Value = value);
                }
                else if (array.Rank == 1)
                {
                    // Only the first row is filled here; Excel repeats a one-dimensional array
                    // down every row of the range.
                    for (int c = 0; c < Math.Min(columns, array.Length); c++)
                    {
                        this[1, c + 1].Value = array.GetValue(array.GetLowerBound(0) + c);
                    }
                }
                else
                {
                    for (int r = 0; r < Math.Min(rows, array.GetLength(0)); r++)
                    {
                        for (int c = 0; c < Math.Min(columns, array.GetLength(1)); c++)
                        {
                            this[r + 1, c + 1].Value = array.GetValue(array.GetLowerBound(0) + r, array.GetLowerBound(1) + c);
                        }
                    }
                }
            }
        }

        public object NumberFormat
        {
            // Cells with no format read null here rather than the "General" that Excel gives.
            get { return Get(c => c.NumberFormat); }
            set { Set(c => c.NumberFormat = value); }
        }

        /// <summary>
        /// Removes values, formats and colours.
        /// </summary>
        public void Clear()
        {
            foreach (long key in KeysInside())
            {
                sheet.cells.Remove(key);
            }
        }

        public void ClearContents()
        {
            foreach (long key in KeysInside())
            {
                sheet.cells[key].Value = null;
            }
        }

        // Notes and comments are not kept, so there is nothing to clear.
        public void ClearNotes() { }

        public void ClearComments() { }

        // Column widths are not kept.
        public void AutoFit() { }

        /// <summary>
        /// The value shared by every cell of the range, or null when they differ.
        /// </summary>
        internal object Get(Func<CellData, object> read)
        {
            object result = null;
            for (int r = row; r < row + rows; r++)
            {
                for (int c = column; c < column + columns; c++)
                {
                    CellData cell;
                    object value = sheet.cells.TryGetValue(Worksheet.Key(r, c), out cell) ? read(cell) : null;
                    if (r == row && c == column)
                    {
                        result = value;
                    }
                    else if (!Equals(result, value))
                    {
                        return null;
                    }
                }
            }
            return result;
        }

        internal void Set(Action<CellData> write)
        {
            for (int r = row; r < row + rows; r++)
            {
                for (int c = column; c < column + columns; c++)
                {
                    CellData cell;
                    long key = Worksheet.Key(r, c);
                    if (!sheet.cells.TryGetValue(key, out cell))
                    {
                        cell = new CellData();
                        sheet.cells.Add(key, cell);
                    }
                    write(cell);
                }
            }
        }

        private List<long> KeysInside()
        {
            List<long> keys = new List<long>();
            foreach (long key in sheet.cells.Keys)
            {
                int r = (int)(key / (Worksheet.MaxColumns + 1));
                int c = (int)(key % (Worksheet.MaxColumns + 1));
                if (r >= row && r < row + rows && c >= column && c < column + columns)
                {
                    keys.Add(key);
                }
            }
            return keys;
        }
    }
}
