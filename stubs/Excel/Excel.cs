// Stand-in for Excel's automation objects (Excel is a host program that cannot run here). It holds
// only the members that MTParseFile.ParseExcelFile calls; the file itself is read by the package
// ExcelDataReader: a workbook (.xls/.xlsx) by its content, anything else as delimited text.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Excel
{
    public class Application
    {
        private readonly Workbooks _workbooks = new Workbooks();

        public bool EnableEvents { get; set; }

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        /// <summary>
        /// Does nothing in this stub, where Excel's Quit closes the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads every sheet of the file into memory; the optional arguments are ignored.
        /// </summary>
        public Workbook Open(string fileName, params object[] options)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                IExcelDataReader reader;
                try
                {
                    reader = ExcelReaderFactory.CreateReader(stream);
                }
                catch (ExcelDataReader.Exceptions.HeaderException)
                {
                    stream.Position = 0;
                    reader = ExcelReaderFactory.CreateCsvReader(stream);
                }

                using (reader)
                {
                    Workbook book = new Workbook();
                    do
                    {
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            for (int column = 0; column < row.Length; column++)
                            {
                                row[column] = reader.GetValue(column);
                            }
                            rows.Add(row);
                        }
                        book.Worksheets.Add(new Worksheet(rows));
                    }
                    while (reader.NextResult());
                    return book;
                }
            }
        }
    }

    public class Workbook
    {
        private readonly Sheets _worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return _worksheets; }
        }

        /// <summary>
        /// The first sheet.
        /// </summary>
        public object ActiveSheet
        {
            get { return _worksheets[1]; }
        }

        /// <summary>
        /// Does nothing in this stub, where Excel closes the workbook.
        /// </summary>
        public void Close(params object[] options)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> _sheets = new List<Worksheet>();

        /// <summary>
        /// 1-based, as in Excel.
        /// </summary>
        public object this[object index]
        {
            get { return _sheets[Convert.ToInt32(index) - 1]; }
        }

        internal void Add(Worksheet sheet)
        {
            _sheets.Add(sheet);
        }
    }

    public class Worksheet
    {
        private readonly List<object[]> _rows;
        private readonly int _columnCount;

        internal Worksheet(List<object[]> rows)
        {
            _rows = rows;
            foreach (object[] row in rows)
            {
                for (int column = 0; column < row.Length; column++)
                {
                    if (HasValue(row[column]))
                    {
                        _columnCount = Math.Max(_columnCount, column + 1);
                    }
                }
            }
        }

        private static bool HasValue(object value)
        {
            return value != null && !(value is DBNull);
        }

        /// <summary>
        /// From A1 to the last row and column that hold a value.
        /// </summary>
        public Range UsedRange
        {
            get { return new Range(this, 0, 0, LastUsedRow(), _columnCount); }
        }

        public Range Cells
        {
            // Covers only the rows read and the columns up to the last one holding a value, unlike
            // Excel, where Cells is every cell of the sheet, so Rows.Count and Columns.Count are
            // far smaller here.
            get { return new Range(this, 0, 0, _rows.Count, _columnCount); }
        }

        private int LastUsedRow()
        {
            for (int row = _rows.Count; row > 0; row--)
            {
                foreach (object value in _rows[row - 1])
                {
                    if (HasValue(value))
                    {
                        return row;
                    }
                }
            }
            return 0;
        }

        internal object ValueAt(int row, int column)
        {
            if (row >= _rows.Count || column >= _rows[row].Length || _rows[row][column] is DBNull)
            {
                return null;
            }
            object value = _rows[row][column];
            // Value2 gives a date as its serial number, as Excel does.
            return value is DateTime ? ((DateTime)value).ToOADate() : value;
        }
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _row;
        private readonly int _column;
        private readonly int _rowCount;
        private readonly int _columnCount;
        private readonly int _count;

        internal Range(Worksheet sheet, int row, int column, int rowCount, int columnCount)
            : this(sheet, row, column, rowCount, columnCount, rowCount * columnCount)
        {
        }

        private Range(Worksheet sheet, int row, int column, int rowCount, int columnCount, int count)
        {
            _sheet = sheet;
            _row = row;
            _column = column;
            _rowCount = rowCount;
            _columnCount = columnCount;
            _count = count;
        }

        public Range Rows
        {
            get { return new Range(_sheet, _row, _column, _rowCount, _columnCount, _rowCount); }
        }

        public Range Columns
        {
            get { return new Range(_sheet, _row, _column, _rowCount, _columnCount, _columnCount); }
        }

        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// The cell at a 1-based row and column of this range.
        /// </summary>
        public object get_Item(object row, object column)
        {
            return new Range(_sheet, _row + Convert.ToInt32(row) - 1, _column + Convert.ToInt32(column) - 1, 1, 1);
        }

        public object Value2
        {
            // Gives only the top-left cell even for a range of several cells, where Excel returns
            // a two-dimensional array of all of them.
            get { return _sheet.ValueAt(_row, _column); }
        }
    }
}
