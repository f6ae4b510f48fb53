/*
 * Describes one spreadsheet column for rows of type T: the header text, a function that reads the
 * cell value from a row, and the OpenXML CellValues type to write it as.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using System;

namespace TaskManager.API.Client.Features
{
    public class ExcelColumnInfo<T>
    {
        public string Header { get; set; }
        public Func<T, object> ValueSelector { get; set; }
        public CellValues CellType { get; set; }

        public ExcelColumnInfo(string header, Func<T, object> valueSelector, CellValues cellType)
        {
            Header = header;
            ValueSelector = valueSelector;
            CellType = cellType;
        }
    }
}
