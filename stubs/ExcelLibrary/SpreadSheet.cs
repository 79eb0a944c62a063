// Stand-in for the ExcelLibrary spreadsheet reader (namespace ExcelLibrary.SpreadSheet): only the
// members the program calls, reading the workbook through NPOI. A missing row or cell reads as empty.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public static Workbook Load(string file)
        {
            Workbook book = new Workbook();
            using (FileStream stream = File.OpenRead(file))
            {
                IWorkbook workbook = WorkbookFactory.Create(stream);
                for (int i = 0; i < workbook.NumberOfSheets; i++)
                    book.Worksheets.Add(new Worksheet(workbook.GetSheetAt(i)));
            }
            return book;
        }
    }

    public class Worksheet
    {
        public CellCollection Cells { get; }

        internal Worksheet(ISheet sheet)
        {
            Cells = new CellCollection(sheet);
        }
    }

    public class CellCollection
    {
        private readonly ISheet sheet;

        internal CellCollection(ISheet sheet)
        {
            this.sheet = sheet;
        }

        // An empty sheet gives FirstRowIndex > LastRowIndex, so a loop over the rows does nothing.
        public int FirstRowIndex => sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.FirstRowNum;

        public int LastRowIndex => sheet.PhysicalNumberOfRows == 0 ? -1 : sheet.LastRowNum;

        public Row GetRow(int index) => new Row(sheet.GetRow(index));
    }

    public class Row
    {
        private readonly IRow row;

        internal Row(IRow row)
        {
            this.row = row;
        }

        // NPOI's LastCellNum is one past the last cell; this index is inclusive.
        public int LastColIndex => row == null ? -1 : row.LastCellNum - 1;

        public Cell GetCell(int index) => new Cell(row?.GetCell(index));
    }

    public class Cell
    {
        private readonly ICell cell;

        internal Cell(ICell cell)
        {
            this.cell = cell;
        }

        private CellType Type => cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;

        private bool IsDate => Type == CellType.Numeric && DateUtil.IsCellDateFormatted(cell);

        // Text as it is, numbers in the current culture, dates as the culture's date and time.
        public string StringValue
        {
            get
            {
                if (cell == null)
                    return string.Empty;
                switch (Type)
                {
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Numeric: return IsDate ? DateTimeValue.ToString() : cell.NumericCellValue.ToString();
                    case CellType.Boolean: return cell.BooleanCellValue.ToString();
                    default: return string.Empty;
                }
            }
        }

        // A date or number cell converts from Excel's day count; a text cell is parsed, and throws when it is no date.
        public DateTime DateTimeValue
        {
            get
            {
                if (cell != null && Type == CellType.Numeric)
                    return DateUtil.GetJavaDate(cell.NumericCellValue);
                return DateTime.Parse(StringValue);
            }
        }
    }
}
