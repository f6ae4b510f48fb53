/*
 * Collects, through chained Add calls, an ordered list of columns. Each column turns an item into
 * display text, optionally under a column name.
 */
using System;
using System.Collections.Generic;

namespace TaskManager.API.Client.Components.Inputs
{
    public class SelectColumnBuilder<T>
    {
        public List<SelectColumnInfo<T>> ColumnInfos = new List<SelectColumnInfo<T>>();
        public SelectColumnBuilder<T> Add(string columnName, Func<T, string> valueFunc)
        {
            this.ColumnInfos.Add(new SelectColumnInfo<T>(columnName, valueFunc));

            return this;
        }


        /// <summary>
        /// Columns added this way keep a null ColumnName.
        /// </summary>
        public SelectColumnBuilder<T> Add(Func<T, string> valueFunc)
        {
            this.ColumnInfos.Add(new SelectColumnInfo<T>(valueFunc));

            return this;
        }

        /// <summary>
        /// The nested type declares its own type parameter, but the builder always instantiates it
        /// with T.
        /// </summary>
        public class SelectColumnInfo<T1> 
        {
            public SelectColumnInfo(Func<T1, string> valueFunct)
            {
                this.ValueFunc = valueFunct;
            }
            public SelectColumnInfo(string columnName, Func<T1, string> valueFunct)
            {
                this.ColumnName = columnName;
                this.ValueFunc = valueFunct;
            }

            public string ColumnName { get; set; }

            public Func<T1, string> ValueFunc { get; set; }
        }
    }
}
