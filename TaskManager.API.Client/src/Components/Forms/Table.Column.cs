/*
 * Describes table columns for rows of type T and gathers them with a fluent builder, in which each
 * Add call appends one column and returns the same builder so that calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaskManager.API.Client.Components.Forms
{
    public class TableColumnInfo<T>
    {
        public string Name { get; set; }
        public decimal? Width { get; set; }
        public bool? SortState = null;
        public Func<T, string> ValueFunc { get; set; }

        public bool Sortable { get; set; }
    }

    public class TableColumnInfoBuilder<T>
    {
        private List<TableColumnInfo<T>> Columns = new List<TableColumnInfo<T>>();

        public TableColumnInfoBuilder<T> Add(string name, Func<T, string> valueFunc = null, decimal? colWidthMd = null, bool sortable = false)
        {
            Columns.Add(new TableColumnInfo<T>()
            {
                Name = name,
                ValueFunc = valueFunc,
                Width = colWidthMd,
                Sortable = sortable
            });
            return this;
        }

        public List<TableColumnInfo<T>> Build()
        {
            // ToList hands back a copy, so Add calls made later on this builder leave a list that
            // was already returned unchanged.
            return Columns.ToList();
        }
    }
}
