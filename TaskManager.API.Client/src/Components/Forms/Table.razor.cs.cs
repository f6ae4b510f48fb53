/*
 * Renders a generic HTML table whose header cells act as sort toggles and whose body rows come
 * from a row template supplied by the caller, drawn through a virtualizer. A click on a sortable
 * header moves that column's SortState from unsorted to ascending to descending and back to
 * unsorted, and the component then re-renders. Each render rebuilds the row list by ordering Items
 * by every column that has a sort state. Sort state is stored on the TableColumnInfo objects
 * passed in through Columns, so it persists across renders and changes the caller's own column
 * objects.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Client.Components.Forms
{
    public class Table<T> : ComponentBase
    {
        [Parameter]
        public List<TableColumnInfo<T>> Columns { get; set; } = new List<TableColumnInfo<T>>();
        [Parameter]
        public List<T> Items { get; set; } = new List<T>();
        [Parameter]
        public RenderFragment<T> RowTemplate { get; set; }
        
        #region Services
        [Inject]
        private EncryptionService EncryptionService { get; set; }
        [Inject]
        private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject]
        private NavigationService NavigationService { get; set; }
        [Inject]
        private LoadingService LoadingService { get; set; }
        [Inject]
        private IVersionREST VersionREST { get; set; }
        [Inject]
        private IGoogleRest GoogleRest { get; set; }
        [Inject]
        private IProjectRest ProjectRest { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private LocalStorageService LocalStorageService { get; set; }
        [Inject]
        private ITaskRest TaskRest { get; set; }
        [Inject]
        private IFilterRest FilterRest { get; set; }
        [Inject]
        private IJSInteropService JSInteropService { get; set; }
        [Inject]
        private AlertService AlertService { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        [Inject]
        private ITaskExcelService TaskExcelService { get; set; }
        [Inject]
        private IFileRest FileRest { get; set; }
        [Inject]
        private IUserRest UserRest { get; set; }
        [Inject]
        private IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject]
        private IJSRuntime JSRunTime { get; set; }
        #endregion


        /// <summary>
        /// Cycles null to true to false to null, where true means ascending. No StateHasChanged
        /// call is needed because the event callback created in BuildRenderTree targets this
        /// component, and Blazor re-renders it after the handler returns.
        /// </summary>
        private void OnSortClick(TableColumnInfo<T> columnInfo)
        {
            // Every header cell gets the click handler, so columns that are not sortable are
            // filtered out here.
            if (!columnInfo.Sortable)
            {
                return;
            }

            if (!columnInfo.SortState.HasValue)
            {
                columnInfo.SortState = true;
            }
            else if (columnInfo.SortState == true)
            {
                columnInfo.SortState = false;
            }
            else if (columnInfo.SortState == false)
            {
                columnInfo.SortState = null;
            }
        }

        /// <summary>
        /// Builds a new list and leaves Items unchanged. Columns are applied in list order with
        /// OrderBy rather than ThenBy, so the last sorted column becomes the primary key. Because
        /// LINQ ordering is stable, earlier columns only act as tie-breakers. For example, with
        /// Name ascending followed by Priority descending, rows are ordered by Priority, and rows
        /// with equal Priority keep their Name order.
        /// </summary>
        private List<T> GetSortedItems()
        {
            var query = Items.AsEnumerable();

            foreach (var column in Columns.Where(c => c.SortState.HasValue))
            {
                // A ValueFunc is required only once a column has a sort state. A sortable column
                // without one throws on its first header click.
                if (column.ValueFunc == null)
                    throw new Exception("For sorting column must have value function");

                if (column.SortState == true)
                {
                    query = query.OrderBy(column.ValueFunc);
                }
                else if (column.SortState == false)
                {
                    query = query.OrderByDescending(column.ValueFunc);
                }

            }

            return query.ToList();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A single column with a Width switches the whole table to fixed layout.
            bool hasFixedWidths = Columns.Any(c => c.Width.HasValue);

            builder.AddMarkupContent(0,
                "<style>\r\n" +
                "    .table-default{\r\n    }\r\n\r\n" +
                "    .table-default tbody tr {\r\n        height:20px\r\n    }\r\n\r\n" +
                "    .table-default thead th {\r\n        border-bottom: 2px solid #f7f9fa;\r\n    }\r\n\r\n" +
                "    .table-default tbody td {\r\n        border-bottom: 2px solid #f7f9fa;\r\n    }\r\n" +
                "</style>\r\n\r\n");

            builder.OpenElement(1, "table");
            builder.AddAttribute(2, "class", "table table-default " + (hasFixedWidths ? "table-fixed" : "") + " table-borderless ");

            builder.OpenElement(3, "thead");
            builder.OpenElement(4, "tr");
            builder.AddAttribute(5, "style", "position: sticky;top: 0px;background-color:white;z-index: 100;");

            foreach (var column in Columns)
            {
                // In fixed layout, a column without a width gets width:100%. A column with Width
                // 12 gets "width:12rem".
                string defaultWidth = hasFixedWidths ? "width:100%" : "";
                string width = column.Width.HasValue ? $"width:{column.Width}rem" : defaultWidth;

                // Sequence numbers stay constant inside the loop, as the Blazor diff expects, so
                // every column's th reuses 6 to 13.
                builder.OpenElement(6, "th");
                builder.AddAttribute(7, "style", " " + width);
                builder.AddAttribute(8, "class", column.Sortable ? "cursor-pointer" : "");
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSortClick(column)));
                builder.AddContent(10, column.Name);

                if (column.Sortable)
                {
                    if (column.SortState == true)
                    {
                        builder.AddMarkupContent(11, "<img width=\"20\" height=\"20\" src=\"images/up.png\">");
                    }
                    else if (column.SortState == false)
                    {
                        builder.AddMarkupContent(12, "<img width=\"20\" height=\"20\" src=\"images/down.png\">");
                    }
                    else
                    {
                        // The hidden arrow keeps the icon's 20px of space, so the header does not
                        // change width when the column becomes sorted.
                        builder.AddMarkupContent(13, "<img width=\"20\" height=\"20\" src=\"images/down.png\" class=\"invisible\">");
                    }
                }

                builder.CloseElement();
            }

            // Closes the header row and then thead.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(14, "\r\n    ");

            builder.OpenElement(15, "tbody");
            // Virtualize renders only the visible rows and uses ItemSize 50 as its estimated row
            // height in pixels before measuring. GetSortedItems runs on every render, so a sort
            // click or a new Items list appears on the next render.
            builder.OpenComponent<Virtualize<T>>(16);
            builder.AddAttribute(17, nameof(Virtualize<T>.Items), (ICollection<T>)GetSortedItems());
            builder.AddAttribute(18, nameof(Virtualize<T>.ItemSize), 50f);
            builder.AddAttribute(19, nameof(Virtualize<T>.ChildContent), (RenderFragment<T>)(context => rowBuilder =>
            {
                // RowTemplate must be set whenever Items is non-empty, because it is called for
                // each visible row.
                rowBuilder.AddContent(20, RowTemplate(context));
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the table opened with sequence 1.
            builder.CloseElement();
        }
    }

}
