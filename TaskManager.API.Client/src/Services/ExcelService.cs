/*
 * Builds a single-sheet .xlsx workbook in memory from a list of objects and returns it
 * Base64-encoded inside an ExcelModel. Each ExcelColumnInfo supplies a header for the first row
 * and a ValueSelector that produces one cell per element, so columns follow the order of
 * columnsInfo. After all rows exist, AutoSize measures the longest text in each column and turns
 * it into column widths. The synchronous OpenXML work runs inside Task.Run.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Column = DocumentFormat.OpenXml.Spreadsheet.Column;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
using Sheet = DocumentFormat.OpenXml.Spreadsheet.Sheet;
using Workbook = DocumentFormat.OpenXml.Spreadsheet.Workbook;
using Worksheet = DocumentFormat.OpenXml.Spreadsheet.Worksheet;
using System;
using TaskManager.API.Client.Features;

namespace TaskManager.API.Client.Services
{
    public class ExcelService : IExcelService
    {
        public Task<ExcelModel> CreateExcelAsync<T>(List<T> elements, List<ExcelColumnInfo<T>> columnsInfo) where T: class 
        {
            return Task.Run(() => 
            {
                // The stream outlives the document's using block, so the package is fully written
                // and closed before its bytes are read for Base64.
                using var stream = new MemoryStream();
                using (var document = SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
                {
                    var workbookpart = document.AddWorkbookPart();
                    workbookpart.Workbook = new Workbook();
                    var workSheetPart = workbookpart.AddNewPart<WorksheetPart>();
                    var sheetData = new SheetData();
                    var sheets = workbookpart.Workbook.AppendChild(new Sheets());
                    // The sheet is linked to its worksheet part by relationship id, and SheetId 1
                    // with the name Sheet1 is fixed, so the workbook holds exactly one sheet.
                    var sheet = new Sheet { Id = workbookpart.GetIdOfPart(workSheetPart), SheetId = 1, Name = "Sheet1" };
                    sheets.Append(sheet);

                    //hinzufügen die erste Zeile mit die Header
                    Row row = new Row();
                    
                    foreach (var item in columnsInfo)
                    {
                        // Header and data cells are all written as string cells, so numbers and
                        // dates appear as text.
                        row.AppendChild(new Cell
                        {
                            DataType = CellValues.String,
                            CellValue = new CellValue(item.Header),
                        });
                    }
                    sheetData.AppendChild(row);

                    //hizufügen die anderen dynamische Zeilen
                    foreach (var element in elements)
                    {
                        Row rowElement = new Row();
                        foreach (var item in columnsInfo)
                        {
                            var data = item.ValueSelector(element);
                            rowElement.AppendChild(new Cell
                            {
                                DataType = CellValues.String,
                                CellValue = new CellValue(data?.ToString() ?? string.Empty),
                            });
                        }
                        sheetData.AppendChild(rowElement);
                    }
                    var columns = this.AutoSize(sheetData);
                    // Columns go into the Worksheet constructor and SheetData is appended after
                    // it, which matches the element order the spreadsheet format expects.
                    workSheetPart.Worksheet = new Worksheet(columns);
                    workSheetPart.Worksheet.Append(sheetData);
                    workbookpart.Workbook.Save();


                }

                var tempString = Convert.ToBase64String(stream.ToArray());
                return new ExcelModel { Value = tempString };
            });
        }

        private Columns AutoSize(SheetData sheetData)
        {
            Dictionary<int, double> maxColWidth = this.GetMaxCharacterWidth(sheetData);

            var cols = new Columns();
            foreach (var item in maxColWidth)
            {
                // Computes truncate((n*7+5)/7*256)/256 for the longest length n. For example, n=20
                // gives 145/7 = 20.714…, times 256 = 5302.857, truncated to 5302, divided by 256 =
                // 20.7109. Any width below 12 is raised to 12.
                var width = Math.Truncate((item.Value * 7d + 5d) / 7d * 256) / 256;
                if(width < 12) width = 12;
                var col = new Column
                {
                    BestFit = true,
                    Min = (UInt32)(item.Key + 1),
                    Max = (UInt32)(item.Key + 1),
                    CustomWidth = true,
                    Width = width
                };
                cols.Append(col);
            }
            return cols;
        }

        private Dictionary<int, double> GetMaxCharacterWidth(SheetData sheetData)
        {
            Dictionary<int, double> maxColWidth = new Dictionary<int, double>();
            var rows = sheetData.Elements<Row>();

            foreach (var row in rows)
            {
                var cells = row.Elements<Cell>();
                // Cells are counted by position within each row. This matches the columns because
                // every row gets exactly one cell per columnsInfo entry, with none skipped.
                int colInx = 0;
                foreach (var cell in cells)
                {
                    var cellValue = cell.CellValue?.Text ?? string.Empty;                    
                    double cellTextLength = cellValue.Length; // the lenght of the characters

                    // Keeps the longest text length per column across the header row and all data
                    // rows. A SheetData with no rows gives an empty dictionary and no column
                    // definitions.
                    if (maxColWidth.ContainsKey(colInx))
                    {
                        var current = maxColWidth[colInx];
                        if (cellTextLength > current)
                        {
                            maxColWidth[colInx] = cellTextLength;
                        }
                    }
                    else
                    {
                        maxColWidth[colInx] = cellTextLength;
                    }
                    colInx++;
                }
            }

            return maxColWidth;
        }
    }
}
