/*
 * One PDF table column over rows of type T: a header name, a per-row cell text function, a width
 * and an optional cell-class function.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class PDFTableColumnInfo<T> where T : class
    {
        public string Name { get; set; }
        public Func<T, string> ValueFunction { get; set; }
        public double ColumnWidth { get; set; }
        public Func<T, string> CellClassesFunction { get; set; }

        /// <summary>
        /// colorBorderLeft is stored as CellClassesFunction; the width defaults to 0 and the class
        /// function to null.
        /// </summary>
        public PDFTableColumnInfo(string name, Func<T, string> valueFunction, double columnWidth = 0, Func<T, string> colorBorderLeft = null)
        {
            Name = name;
            ValueFunction = valueFunction;
            ColumnWidth = columnWidth;
            CellClassesFunction = colorBorderLeft;
        }

        public PDFTableColumnInfo()
        {
        }
    }
}
