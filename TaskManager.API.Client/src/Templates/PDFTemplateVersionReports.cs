/*
 * Builds an HTML document for a version report as one string: an embedded style block, a row
 * showing each filter's name and selected value, then a table with one row per report entry. Each
 * row carries a one-letter priority badge, a link to the task, the priority name coloured and
 * underlined by priority, and the remaining fields HTML-encoded. GetPriorityClass turns a priority
 * name into the CSS suffix the border and text rules expect, while the badge uses the raw priority
 * name as its class, so style names and priority strings must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;

namespace TaskManager.API.Client.Templates
{
    public static class PDFTemplateVersionReports
    {

        /// <summary>
        /// Returns a fixed stylesheet. Badge rules are keyed by the raw priority text:
        /// "Show-stopper" matches .priority.Show-stopper, and "No Fix Planned" becomes the three
        /// classes No, Fix and Planned, which .priority.No.Fix.Planned matches. The border-color-
        /// and text-color- rules use the lower-case suffixes from GetPriorityClass, and
        /// print-color-adjust: exact keeps background colours when the page is printed.
        /// </summary>
        private static string GetStyles()
        {
            string styles = @"
            <style>

    .d-flex {
        display: flex;
    }

    .table {
        border: none;
        table-layout: fixed;
        width: 100%;
        margin-bottom: 1rem;
        color: #212529;
        border: 2px solid #f7f9fa;
        font-family: 'Inter', Helvetica, Arial, sans-serif, -apple-system, Segoe UI, Roboto, Noto Sans, Ubuntu, Cantarell, Helvetica Neue;
    }

    

            .table thead th {
                text-align:start;
            }
            .table td, .table th {
    padding: .75rem;
    vertical-align: top;
    border-bottom: 2px solid #f7f9fa;
    page-break-inside: avoid;
}
            tr {
            }

                .flex-column {
                    -ms-flex-direction: column!important;
                    flex-direction: column!important;
                }
                .relative {
                    position:relative;
                }
                .td-task {
                    vertical-align: bottom !important;
                }
                
                /* Стилі для кола пріоритету */
                .priority {
                    font-size: 1rem;
                    font-weight: 600;
                    border-radius: 3px;
                    display: inline-block;
                    width: 20px;
                    min-width: 20px;
                    height: 20px;
                    line-height: 20px;
                    text-align: center;
                }

                .priority.Show-stopper {
                    background-color: #E30000;
                    color: white;
  -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
                }
.priority.No.Fix.Planned {
    background-color: #1A1A1A;
  -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
    color: white;
}
                .priority.Critical {
                    background-color: #DC0083;
                    -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
                    color: white;
                }
                .priority.Major {
                    background-color: #FFEE9C;
    -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
                }
                .priority.Normal {
                    background-color: #E6F6CF;
    -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
                }
                .priority.Minor {
                    background-color: #E6E6E6;
    -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
                }
                .priority.NoFixPlanned {
                    background-color: #1A1A1A;
    -webkit-print-color-adjust: exact;
                    print-color-adjust: exact;
                    color: white;
                }

                .border-color-show-stopper {
                    border-bottom-color: #E30000 !important;
                    border-bottom-width: 3px !important;
                }
                .border-color-critical {
                    border-bottom-color: #DC0083 !important;
                    border-bottom-width: 3px !important;
                }
                .border-color-major {
                    border-bottom-color: #FFEE9C !important;
                    border-bottom-width: 3px !important;
                }
                .border-color-normal {
                    border-bottom-color: #E6F6CF !important;
                    border-bottom-width: 3px !important;
                }
                .border-color-minor {
                    border-bottom-color: #E6E6E6 !important;
                    border-bottom-width: 3px !important;
                }
                .border-color-no-fix-planned {
                    border-bottom-color: #1A1A1A !important;
                    border-bottom-width: 3px !important;
                }

                /* Стилі для кольорів тексту */
                .text-color-show-stopper {
                    color: #E30000 !important;
                }
                .text-color-critical {
                    color: #DC0083 !important;
                }
                .text-color-major {
                    color: #B45F06 !important;
                }
                .text-color-normal {
                    color: #4DA400 !important;
                }
                .text-color-minor {
                    color: #888888 !important;
                }
                .text-color-no-fix-planned {
                    color: #1A1A1A !important;
                }

.filter-container{
    display:flex;
    flex-direction: column;
    margin-right:1rem;
 
}

   .select-trigger {
        height: 30px;
        display: flex;
        align-items: center;
        background-color: #f2f4f6;
        -webkit-print-color-adjust: exact;
        print-color-adjust: exact;
        padding-left: 0.5rem;
        padding-right: 0.5rem;
        border-radius: 0.4rem;
        display: flex;
        justify-content: space-between
    }

        .select-trigger .delete-icon {
            padding-left: 0.5rem;
        }

            </style>
        ";
            return styles;
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any other value, including null, gives an empty
        /// suffix, so the emitted class becomes "border-color-" or "text-color-" with no rule
        /// behind it and the default colour and border remain.
        /// </summary>
        private static string GetPriorityClass(string priority)
        {
            switch (priority)
            {
                case "Normal":
                    return "normal";
                case "No Fix Planned":
                    return "no-fix-planned";
                case "Show-stopper":
                    return "show-stopper";
                case "Critical":
                    return "critical";
                case "Major":
                    return "major";
                case "Minor":
                    return "minor";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A null value yields null from HtmlEncode, which concatenation and interpolation turn
        /// into nothing, so a missing field renders as an empty cell.
        /// </summary>
        private static string Encode(object value)
        {
            return WebUtility.HtmlEncode(value?.ToString());
        }

        /// <summary>
        /// Expects a non-empty priority, since its first character is read; "Critical" gives class
        /// "priority Critical" and the letter "C".
        /// </summary>
        private static string RenderPriorityCircle(string priority)
        {
            string circle = $"<div class='priority {Encode(priority)}'>{Encode(priority[0])}</div>";
            return circle;
        }

        /// <summary>
        /// Both classes come from the same suffix: "Major" yields "border-color-major
        /// text-color-major", a coloured bottom border with matching text. The content is inserted
        /// as given, so the caller must encode it first.
        /// </summary>
        private static string RenderPriorityBorder(string priority, string content)
        {
            string borderClass = "border-color-" + GetPriorityClass(priority);
            string textClass = "text-color-" + GetPriorityClass(priority);

            string border = $"<div class='{borderClass} {textClass}' style='position: relative; z-index: 0; margin-top: 25px;'>{content}</div>";
            return border;
        }

        /// <summary>
        /// A single-choice filter with a selected option shows that option's name. Otherwise the
        /// label starts as "Multi" and each later check overrides the earlier one: one selected
        /// option shows its name, then all or none selected show "Any". With 4 options, 2 selected
        /// gives "Multi", 1 gives its name, 4 or 0 give "Any"; 1 selected out of 1 gives "Any". A
        /// single-choice filter with nothing selected falls through to here and also shows "Any".
        /// </summary>
        private static string RenderFilter(PresetFilter filter)
        {
            if (filter.IsSingle && filter.SelectedOptions.FirstOrDefault() != null)
            {
                return $@"
                <div class='filter-container'>
                    <label>{Encode(filter.Name)}</label>
                     <div class='select-trigger'>
                         {Encode(filter.SelectedOptions.First().Name)}
                     </div>
                </div>

                ";
            }
            else
            {
                string any = "Multi";
                if(filter.SelectedOptions.Count == 1)
                {
                    any = filter.SelectedOptions.First().Name;
                }
                if(filter.AllOptions.Count == filter.SelectedOptions.Count)
                {
                    any = "Any";
                }
                if(filter.SelectedOptions.Count == 0)
                {
                    any = "Any";
                }
                return $@"
               <div class='filter-container'>
                   <label>{Encode(filter.Name)}</label>
                  <div class='select-trigger'>
                      {Encode(any)}
                  </div>
               </div>

               
                ";
            }
        }

        /// <summary>
        /// Filters are drawn in list order before the table; an empty data array still produces the
        /// header row with an empty body.
        /// </summary>
        public static string RenderHtml(List<PresetFilter> selectedFilters, params VersionReportModel[] data)
        {
            StringBuilder htmlBuilder = new StringBuilder();

            // Додавання стилів
            htmlBuilder.AppendLine(GetStyles());
            htmlBuilder.AppendLine("<div class='no-page-break' style=''>");

            // Відображення вибраних фільтрів
            htmlBuilder.AppendLine("<div class='filters-container d-flex' style='margin-bottom:3rem; '>");
            foreach (var filter in selectedFilters)
            {
                htmlBuilder.AppendLine(RenderFilter(filter));
            }
            htmlBuilder.AppendLine("</div>");

            // Відображення табелю
            htmlBuilder.AppendLine("<table class='table' style=''>");
            htmlBuilder.AppendLine("    <thead>");
            htmlBuilder.AppendLine("        <tr>");
            htmlBuilder.AppendLine("            <th style='width:20px;'></th>"); // Порожній стовпець для кола пріоритету
            htmlBuilder.AppendLine("            <th>Title</th>");
            htmlBuilder.AppendLine("            <th>Module</th>");
            htmlBuilder.AppendLine("            <th>Resolution</th>");
            htmlBuilder.AppendLine("            <th>Subsystems</th>");
            htmlBuilder.AppendLine("            <th>Type</th>");
            htmlBuilder.AppendLine("            <th>Target version</th>");
            htmlBuilder.AppendLine("            <th>Tester</th>");
            htmlBuilder.AppendLine("            <th>Test date</th>");
            htmlBuilder.AppendLine("        </tr>");
            htmlBuilder.AppendLine("    </thead>");
            htmlBuilder.AppendLine("    <tbody>");

            foreach (var row in data)
            {
                // This suffix gives the title cell a priority-coloured bottom border; an unknown
                // priority leaves the border plain.
                string priorityColor = GetPriorityClass(row.Priority);

                htmlBuilder.AppendLine("        <tr>");
                htmlBuilder.AppendLine("           <td style='vertical-align:middle'>" + RenderPriorityCircle(row.Priority) + "</td>");
                htmlBuilder.AppendLine($"           <td class='border-color-{priorityColor}'>");
                htmlBuilder.AppendLine("               <div class='relative d-flex'>");
                // The task link and title sit absolutely at the top of the cell on one line, with
                // z-index 1 above the priority label, which RenderPriorityBorder pushes down 25px
                // so the two do not overlap.
                htmlBuilder.AppendLine("                   <div style='position: absolute; top: 0; text-wrap:nowrap; left: 0; width: 100%; z-index: 1;'>");
                // The relative link is built from ProjectId and IdInProject, and its text joins
                // project name and id with a dash, e.g. project "TM" and id 42 give "TM-42".
                htmlBuilder.AppendLine($"                       <a href='/ViewTask/{Encode(row.ProjectId)}/{Encode(row.IdInProject)}/VersionReports' target='_blank'>{Encode(row.ProjectName)}-{Encode(row.IdInProject)}</a>");
                htmlBuilder.AppendLine("                       <span> " + Encode(row.Title) + "</span>");
                htmlBuilder.AppendLine("                   </div>");
                // The priority is encoded here because RenderPriorityBorder inserts its content
                // unencoded.
                htmlBuilder.AppendLine(RenderPriorityBorder(row.Priority, Encode(row.Priority)));
                htmlBuilder.AppendLine("               </div>");
                htmlBuilder.AppendLine("           </td>");
                htmlBuilder.AppendLine("           <td class='td-task'>" + Encode(row.Module) + "</td>");
                htmlBuilder.AppendLine("           <td class='td-task'>" + Encode(row.Resolution) + "</td>");
                htmlBuilder.AppendLine("           <td class='td-task'>" + Encode(row.Subsystems) + "</td>");
                htmlBuilder.AppendLine("           <td class='td-task'>" + Encode(row.Type) + "</td>");
                htmlBuilder.AppendLine("           <td class='td-task'>" + Encode(row.Version) + "</td>");
                htmlBuilder.AppendLine("           <td class='td-task'>" + Encode(row.Tester) + "</td>");
                // Formatted with a fixed year-month-day and 24-hour pattern rather than encoded,
                // as that format yields only digits and separators.
                htmlBuilder.AppendLine("           <td class='td-task'>" + row.LastChange.ToString("yyyy-MM-dd HH:mm") + "</td>");
                htmlBuilder.AppendLine("        </tr>");
            }

            htmlBuilder.AppendLine("    </tbody>");
            htmlBuilder.AppendLine("</table>");
            htmlBuilder.AppendLine("</div>");

            string html = htmlBuilder.ToString();
            return html;
        }
    }
}
