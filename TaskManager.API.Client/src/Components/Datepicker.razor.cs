/*
 * Renders the time-entry pop-up: two time inputs, a comment box, a billable checkbox and a month
 * grid of days, all wrapped in OutsideHandleContainer so that a click outside calls
 * CloseDatepicker. The values live in DatepickerBase members (StartTime, StopTime, SpentTime,
 * SelectedDate, nextMonth). This class reads them while rendering and writes them back through
 * change bindings and click handlers. The prev and next arrows move nextMonth and re-render, and
 * every render calls GetMonthName, GetYear and GetDaysInMonth again to rebuild the header and
 * grid. Picking a day passes that date to ChangeTemp, and the pop-up is never removed from the
 * tree, only hidden by style when Displayed is false.
 */
namespace TaskManager.API.Client.Components
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.JSInterop;
    using System;
    using System.Globalization;
    using System.Linq;
    using TaskManager.API.Client.Interfaces;
    using TaskManager.API.Client.Services;

    /// <summary>
    /// Datepicker component
    /// </summary>
    public class Datepicker : DatepickerBase
    {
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

        /// <summary>
        /// Builds the whole pop-up on each render. The integer passed first to every builder call
        /// is a sequence number that Blazor uses to match this output against the previous render,
        /// so the numbers must rise in source order. The same numbers repeat on every pass of the
        /// loops below, which is expected because they mark the same place in the code.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // OutsideHandleContainer receives the pop-up as ChildContent plus an OnClickOutside
            // action, and the pop-up closes through CloseDatepicker when that action fires.
            __builder.OpenComponent<TaskManager.API.Client.Components.OutsideHandleContainer>(0);
            __builder.AddAttribute(1, "OnClickOutside", (System.Action)(() => this.CloseDatepicker()));
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", "datepicker");
                // Visibility is switched only through the display style, so the inputs and grid
                // stay in the render tree while hidden and keep their values between openings. The
                // right offset uses !important so that it wins over any stylesheet rule.
                __builder2.AddAttribute(5, "style", "display: " + (this.Displayed ? "block" : "none") + ";right:12px!important");
                __builder2.AddAttribute(6, "b-gnm9atcgf8");
                __builder2.OpenElement(7, "div");
                __builder2.AddAttribute(8, "b-gnm9atcgf8");
                __builder2.OpenElement(9, "div");
                __builder2.AddAttribute(10, "class", "datepicker_header");
                __builder2.AddAttribute(11, "b-gnm9atcgf8");
                __builder2.OpenElement(12, "div");
                __builder2.AddAttribute(13, "class", "datepicker_timeContainer");
                __builder2.AddAttribute(14, "b-gnm9atcgf8");
                __builder2.AddMarkupContent(15, "<label class=\"datepicker_timeLabel\" b-gnm9atcgf8><span b-gnm9atcgf8>Start</span></label>\r\n                    ");
                __builder2.OpenElement(16, "input");
                __builder2.AddAttribute(17, "type", "time");
                __builder2.AddAttribute(18, "class", "datepicker_time datepicker_startTime");
                // The time is formatted as HH:mm:ss with the invariant culture, so the time input
                // always gets a fixed 24-hour form whatever the user's locale. The binder on the
                // next line parses with the same format and culture, and the two must stay in
                // step.
                __builder2.AddAttribute(19, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(this.StartTime, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                // Bound to onchange, so StartTime is written when the input commits its value, not
                // on every keystroke.
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(20, "onchange", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, __value => this.StartTime = __value, this.StartTime, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                // Marks value as the attribute this change event updates, which lets the renderer
                // reconcile the bound property with what the user entered.
                __builder2.SetUpdatesAttributeName("value");
                __builder2.AddAttribute(21, "b-gnm9atcgf8");
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(22, "\r\n                ");
                __builder2.OpenElement(23, "div");
                __builder2.AddAttribute(24, "class", "datepicker_timeContainer");
                __builder2.AddAttribute(25, "b-gnm9atcgf8");
                __builder2.AddMarkupContent(26, "<label class=\"datepicker_timeLabel\" b-gnm9atcgf8><span b-gnm9atcgf8>Stop</span></label>\r\n                    ");
                __builder2.OpenElement(27, "input");
                __builder2.AddAttribute(28, "type", "time");
                __builder2.AddAttribute(29, "class", "datepicker_time datepicker_stopTime");
                // Uses the same format, culture and onchange binding as the start input, but
                // writes StopTime. The two times are not compared here, so this component accepts
                // a stop earlier than the start.
                __builder2.AddAttribute(30, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(this.StopTime, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(31, "onchange", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, __value => this.StopTime = __value, this.StopTime, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                __builder2.SetUpdatesAttributeName("value");
                __builder2.AddAttribute(32, "b-gnm9atcgf8");
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(33, "\r\n            ");
                __builder2.OpenElement(34, "div");
                __builder2.AddAttribute(35, "class", "datepicker_comment d-flex flex-column");
                __builder2.AddAttribute(36, "b-gnm9atcgf8");
                __builder2.OpenElement(37, "textarea");
                // Reads SpentTime.Comment directly, so SpentTime must be set before the first
                // render or this line throws a NullReferenceException. No format is given, so the
                // string passes through unchanged.
                __builder2.AddAttribute(38, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(this.SpentTime.Comment, null));
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(39, "onchange", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, __value => this.SpentTime.Comment = __value, this.SpentTime.Comment, null));
                __builder2.SetUpdatesAttributeName("value");
                __builder2.AddAttribute(40, "b-gnm9atcgf8");
                __builder2.CloseElement();
                __builder2.AddMarkupContent(41, "\r\n                ");
                __builder2.OpenElement(42, "div");
                __builder2.AddAttribute(43, "class", "d-flex mt-2");
                __builder2.AddAttribute(44, "b-gnm9atcgf8");
                __builder2.OpenElement(45, "input");
                __builder2.AddAttribute(46, "type", "checkbox");
                __builder2.AddAttribute(47, "style", "display: inline-block;");
                // The checkbox binds the checked attribute rather than value, and its change
                // handler writes the new bool into SpentTime.Billable.
                __builder2.AddAttribute(48, "checked", Microsoft.AspNetCore.Components.BindConverter.FormatValue(this.SpentTime.Billable, null));
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(49, "onchange", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, __value => this.SpentTime.Billable = __value, this.SpentTime.Billable, null));
                __builder2.SetUpdatesAttributeName("checked");
                __builder2.AddAttribute(50, "b-gnm9atcgf8");
                __builder2.CloseElement();
                __builder2.AddMarkupContent(51, "\r\n                    ");
                __builder2.AddMarkupContent(52, "<label class=\"ml-1\" b-gnm9atcgf8>Billable</label>");
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(53, "\r\n\r\n            ");
                __builder2.OpenElement(54, "div");
                __builder2.AddAttribute(55, "class", "datepicker_calendarWrapper");
                __builder2.AddAttribute(56, "b-gnm9atcgf8");
                __builder2.OpenElement(57, "div");
                __builder2.AddAttribute(58, "class", "datepicker_content");
                // Height depends on how many week rows the month needs: five rows give 330px and
                // any other count gives 360px. GetDaysInMonth is called here and again for the
                // rows below, so both calls must yield the same sequence within one render.
                __builder2.AddAttribute(59, "style", "height:" + (this.GetDaysInMonth(DayOfWeek.Saturday).Count() == 5 ? "330px" : "360px"));
                __builder2.AddAttribute(60, "b-gnm9atcgf8");
                __builder2.OpenElement(61, "div");
                __builder2.AddAttribute(62, "b-gnm9atcgf8");
                __builder2.OpenElement(63, "div");
                __builder2.AddAttribute(64, "class", "datepicker_dayPicker");
                __builder2.AddAttribute(65, "b-gnm9atcgf8");
                __builder2.OpenElement(66, "div");
                __builder2.AddAttribute(67, "b-gnm9atcgf8");
                __builder2.OpenElement(68, "div");
                __builder2.AddAttribute(69, "style", "width: 339px;");
                __builder2.AddAttribute(70, "b-gnm9atcgf8");
                __builder2.OpenElement(71, "div");
                __builder2.AddAttribute(72, "class", "datepicker_monthHeaders");
                __builder2.AddAttribute(73, "b-gnm9atcgf8");
                __builder2.OpenElement(74, "strong");
                __builder2.AddAttribute(75, "b-gnm9atcgf8");
                // The header text is built from GetMonthName and GetYear on each render, so it
                // follows nextMonth after every arrow click.
                __builder2.AddContent(76, this.GetMonthName());
                __builder2.AddContent(77, " ");
                __builder2.AddContent(78, this.GetYear());
                __builder2.CloseElement();
                __builder2.AddMarkupContent(79, "\r\n                                        ");
                __builder2.OpenElement(80, "div");
                __builder2.AddAttribute(81, "class", "datepicker_buttonPrev");
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(82, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)(() =>
                 {
                     // Each click lowers nextMonth by one and asks for a re-render, so the header
                     // and grid are computed again. Nothing here bounds how far back the user can
                     // go.
                     this.nextMonth--;
                     StateHasChanged();
                 })));
                __builder2.AddAttribute(83, "b-gnm9atcgf8");
                __builder2.AddMarkupContent(84, "<svg width=\"5\" height=\"8\" viewbox=\"0 0 5 8\" b-gnm9atcgf8><path d=\"M2.414 4l2.293 2.293a1 1 0 0 1-1.414 1.414l-3-3a1 1 0 0 1 0-1.414l3-3a1 1 0 1 1 1.414 1.414L2.414 4z\" b-gnm9atcgf8></path></svg>");
                __builder2.CloseElement();
                __builder2.AddMarkupContent(85, "\r\n                                        ");
                __builder2.OpenElement(86, "div");
                __builder2.AddAttribute(87, "class", "datepicker_buttonNext");
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(88, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)(() =>
                 {
                     // Raises nextMonth by one, mirroring the previous-month arrow, with no upper
                     // bound.
                     this.nextMonth++;
                     StateHasChanged();
                 })));
                __builder2.AddAttribute(89, "b-gnm9atcgf8");
                __builder2.AddMarkupContent(90, "<svg width=\"5\" height=\"8\" viewbox=\"0 0 5 8\" b-gnm9atcgf8><path d=\"M2.414 4l2.293 2.293a1 1 0 0 1-1.414 1.414l-3-3a1 1 0 0 1 0-1.414l3-3a1 1 0 1 1 1.414 1.414L2.414 4z\" b-gnm9atcgf8></path></svg>");
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(91, "\r\n                                    ");
                // The column headers run from Sunday to Saturday, which is the order the row loop
                // below produces dates in when each week value is a Saturday.
                __builder2.AddMarkupContent(92, "<div class=\"datepicker_weekHeaders\" b-gnm9atcgf8><div class=\"datepicker_weekHeader\" b-gnm9atcgf8><ul b-gnm9atcgf8><li b-gnm9atcgf8>\r\n                                                    Sun\r\n                                                </li>\r\n                                                <li b-gnm9atcgf8>\r\n                                                    Mon\r\n                                                </li>\r\n                                                <li b-gnm9atcgf8>\r\n                                                    Tue\r\n                                                </li>\r\n                                                <li b-gnm9atcgf8>\r\n                                                    Wed\r\n                                                </li>\r\n                                                <li b-gnm9atcgf8>\r\n                                                    Thu\r\n                                                </li>\r\n                                                <li b-gnm9atcgf8>\r\n                                                    Fri\r\n                                                </li>\r\n                                                <li b-gnm9atcgf8>\r\n                                                    Sat\r\n                                                </li></ul></div></div>\r\n                                    ");
                __builder2.OpenElement(93, "div");
                __builder2.AddAttribute(94, "style", "padding: 0px 13px;");
                __builder2.AddAttribute(95, "b-gnm9atcgf8");
                __builder2.OpenElement(96, "div");
                __builder2.AddAttribute(97, "class", "datepicker_calendar");
                __builder2.AddAttribute(98, "b-gnm9atcgf8");
                __builder2.OpenElement(99, "table");
                __builder2.AddAttribute(100, "b-gnm9atcgf8");
                __builder2.OpenElement(101, "tbody");
                __builder2.AddAttribute(102, "b-gnm9atcgf8");
                // Each item from GetDaysInMonth(DayOfWeek.Saturday) becomes one table row, and the
                // inner loop treats it as the last day of that row.
                foreach (var week in this.GetDaysInMonth(DayOfWeek.Saturday))
                {
                    __builder2.OpenElement(103, "tr");
                    __builder2.AddAttribute(104, "b-gnm9atcgf8");
                    // Counting i down from 6 to 0 makes the row run from six days before week up
                    // to week itself, oldest first. For example, if week falls on the 13th, the
                    // cells hold the 7th through the 13th from left to right.
                    for (int i = 6; i >= 0; i--)
                    {
                        // The date is copied into a variable declared inside the loop body so that
                        // each click handler captures its own date. A lambda that used i directly
                        // would share the single for-loop variable and see its final value of -1,
                        // so every cell would pick the day after week.
                        var date = week.AddDays(-i);
                        // IsCurrentMonthDay decides whether a cell gets a clickable day or stays
                        // blank, which leaves the days of neighbouring months empty.
                        if (this.IsCurrentMonthDay(week, i))
                        {
                            __builder2.OpenElement(105, "td");
                            // Clicking a day passes the captured date to ChangeTemp. Because the
                            // callback is created with this as its receiver, the component
                            // re-renders after the handler runs.
                            __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(106, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)(() => this.ChangeTemp(date))));
                            __builder2.AddAttribute(107, "class", "CalendarDay");
                            __builder2.AddAttribute(108, "b-gnm9atcgf8");
                            __builder2.OpenElement(109, "div");
                            // Only the Date parts are compared, so a SelectedDate that carries a
                            // time of day still highlights its cell. Every cell gets the day
                            // class, and only the matching one also gets selected.
                            __builder2.AddAttribute(110, "class", "day " + (this.SelectedDate.Date == week.AddDays(-i).Date ? "selected" : ""));
                            __builder2.AddAttribute(111, "b-gnm9atcgf8");
                            __builder2.OpenElement(112, "div");
                            __builder2.AddAttribute(113, "class", "Day__inner");
                            __builder2.AddAttribute(114, "b-gnm9atcgf8");
                            // Shows just the day of the month, with no leading zero.
                            __builder2.AddContent(115, week.AddDays(-i).Day.ToString());
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        else
                        {
                            Console.WriteLine(" hjugu " + week.AddDays(-i).Day.ToString());
                            Console.WriteLine(week);
                            Console.WriteLine(i);
                            Console.WriteLine(week.Day - i);
                            Console.WriteLine(" hjugu " + week.AddDays(-i).Day.ToString());
                            // Days outside the month still take a cell, which keeps each row at
                            // seven columns so the days line up under their weekday headers.
                            __builder2.AddMarkupContent(116, "<td b-gnm9atcgf8></td>");
                        }
                    }
                    __builder2.CloseElement();
                }
                // Closes, innermost first, the tbody, the table and the nested divs opened above,
                // back out to the outer pop-up div. The number of closes must match the open
                // calls, or the render tree is malformed.
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }));
            // Ends the OutsideHandleContainer opened at the start of the method, after its
            // ChildContent fragment has been supplied.
            __builder.CloseComponent();
        }
    }
}
