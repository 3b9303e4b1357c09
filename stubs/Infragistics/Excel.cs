// Stand-in for Infragistics.Excel and UltraGridExcelExporter (the Infragistics libraries are not
// served by any registry): a workbook of cell values and merged label regions that Save writes as
// a real .xls through NPOI.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Excel
{
    public class WorksheetMergedCellsRegion
    {
        internal readonly int FirstRow, FirstColumn, LastRow, LastColumn;

        internal WorksheetMergedCellsRegion(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public object Value { get; set; }
    }

    public class WorksheetMergedCellsRegionCollection
    {
        internal readonly List<WorksheetMergedCellsRegion> list = new List<WorksheetMergedCellsRegion>();

        public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            WorksheetMergedCellsRegion region = new WorksheetMergedCellsRegion(firstRow, firstColumn, lastRow, lastColumn);
            list.Add(region);
            return region;
        }
    }

    public class Worksheet
    {
        internal readonly string Name;
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> cells = new SortedDictionary<int, SortedDictionary<int, object>>();

        internal Worksheet(string name)
        {
            Name = name;
            MergedCellsRegions = new WorksheetMergedCellsRegionCollection();
        }

        public WorksheetMergedCellsRegionCollection MergedCellsRegions { get; private set; }

        internal void SetValue(int row, int column, object value)
        {
            SortedDictionary<int, object> cols;
            if (!cells.TryGetValue(row, out cols))
                cells.Add(row, cols = new SortedDictionary<int, object>());
            cols[column] = value;
        }
    }

    public class WorksheetCollection
    {
        internal readonly List<Worksheet> list = new List<Worksheet>();

        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            list.Add(sheet);
            return sheet;
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new WorksheetCollection();
        }

        public WorksheetCollection Worksheets { get; private set; }

        /// <summary>Writes every sheet to an .xls file, replacing the file.</summary>
        public void Save(string fileName)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            foreach (Worksheet ws in Worksheets.list)
            {
                ISheet sheet = book.CreateSheet(ws.Name);
                foreach (KeyValuePair<int, SortedDictionary<int, object>> r in ws.cells)
                    foreach (KeyValuePair<int, object> c in r.Value)
                        SetCell(sheet, r.Key, c.Key, c.Value);
                foreach (WorksheetMergedCellsRegion region in ws.MergedCellsRegions.list)
                {
                    if (region.LastRow > region.FirstRow || region.LastColumn > region.FirstColumn)
                        sheet.AddMergedRegion(new CellRangeAddress(region.FirstRow, region.LastRow, region.FirstColumn, region.LastColumn));
                    SetCell(sheet, region.FirstRow, region.FirstColumn, region.Value);
                }
            }
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                book.Write(file);
        }

        static void SetCell(ISheet sheet, int rowIndex, int columnIndex, object value)
        {
            if (value == null || value == DBNull.Value)
                return;
            IRow row = sheet.GetRow(rowIndex) ?? sheet.CreateRow(rowIndex);
            ICell cell = row.GetCell(columnIndex) ?? row.CreateCell(columnIndex);
            if (value is bool)
                cell.SetCellValue((bool)value);
            else if (value is DateTime)
                cell.SetCellValue((DateTime)value);
            else if (value is IConvertible && !(value is string) && !(value is char))
                cell.SetCellValue(Convert.ToDouble(value));
            else
                cell.SetCellValue(value.ToString());
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    using Infragistics.Excel;

    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Writes the grid at the given row and column: the captions of the columns that are not
        /// hidden, then the rows that are not hidden, in the grid's order.
        /// </summary>
        public Worksheet Export(UltraGrid grid, Worksheet worksheet, int startRow, int startColumn)
        {
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            // Only band 0 is read here, while the Infragistics exporter also writes the rows of
            // child bands.
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                if (!column.Hidden)
                    columns.Add(column);
            for (int c = 0; c < columns.Count; c++)
                worksheet.SetValue(startRow, startColumn + c, columns[c].Header.Caption);
            int r = startRow + 1;
            foreach (UltraGridRow row in grid.Rows)
            {
                if (row.Hidden)
                    continue;
                for (int c = 0; c < columns.Count; c++)
                    worksheet.SetValue(r, startColumn + c, row.Cells[columns[c].Index].Value);
                r++;
            }
            return worksheet;
        }
    }
}
