// Replacement for the third-party workbook library the EHS upload uses, which can't be had here.
// Only the members the program calls; the reading is done by the ExcelDataReader package.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace C1.C1Excel
{
    public enum FileFormat
    {
        OpenXml
    }

    /// <summary>A workbook read whole into memory: its sheets' cell values.</summary>
    public class C1XLBook
    {
        public List<XLSheet> Sheets { get; private set; }

        public C1XLBook()
        {
            Sheets = new List<XLSheet>();
        }

        public void Load(string fileName, FileFormat format)
        {
            Sheets.Clear();
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateOpenXmlReader(stream))
            {
                do
                {
                    XLSheet sheet = new XLSheet();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                        sheet.Rows.Add(row);
                    }
                    Sheets.Add(sheet);
                } while (reader.NextResult());
            }
        }
    }

    public class XLSheet
    {
        public List<object[]> Rows { get; private set; }

        public XLSheet()
        {
            Rows = new List<object[]>();
        }

        /// <summary>The cell at a zero-based row and column; its Value is null when empty.</summary>
        public XLCell GetCell(int row, int column)
        {
            object[] cells = Rows[row];
            return new XLCell { Value = column < cells.Length ? cells[column] : null };
        }
    }

    public class XLCell
    {
        public object Value { get; set; }
    }
}
