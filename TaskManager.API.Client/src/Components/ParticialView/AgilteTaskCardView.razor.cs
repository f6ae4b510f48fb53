/*
 * Renders one task as a card on an agile board, driven only by its three parameters and holding no
 * state of its own. Each render first emits a style block, then, if a task is present, a draggable
 * card div. The card's CSS class joins selection, change-state and priority classes, and its
 * inline style adds an orange border when a reply is awaited. Backlog tasks show priority and type
 * in the footer; other tasks show module, requesting customer and site. Approval and pricing
 * banners go after the card body, inside the outer card div.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Components.ParticialView
{
    public class AgilteTaskCardView : ComponentBase
    {
        /// <summary>
        /// Emitted at the start of every render, even when Task is null, so the classes returned by
        /// GetPriorityClass, GetTaskChangeStatusClass and GetCardClass are always defined. Each
        /// priority class colours a thick left border. The change-state classes add coloured
        /// shadows, and deleted-task also greys the card and turns off pointer events, so a deleted
        /// card cannot be clicked or dragged.
        /// </summary>
        private const string CardStyles = "<style>\r\n    .show-stopper {\r\n        border-left-color: #E30000;\r\n        border-left-width: thick;\r\n    }\r\n\r\n    .critical {\r\n        border-left-color: #DC0083;\r\n        border-left-width: thick;\r\n    }\r\n\r\n    .major {\r\n        border-left-color: #FFEE9C;\r\n        border-left-width: thick;\r\n    }\r\n\r\n    .normal {\r\n        border-left-color: #E6F6CF;\r\n        border-left-width: thick;\r\n    }\r\n\r\n    .minor {\r\n        border-left-color: #E6E6E6;\r\n        border-left-width: thick;\r\n    }\r\n\r\n    .no-fix-planned {\r\n        border-left-color: #1A1A1A;\r\n        border-left-width: thick;\r\n    }\r\n\r\n\r\n   /*  .card-backlog{\r\n        border-top:none;\r\n        border-right:none;\r\n        border-bottom:none;\r\n    } */\r\n\r\n\r\n    .text-normal{\r\n        color: black !important;\r\n        text-decoration: none !important;\r\n    }\r\n    .text-normal :hover{\r\n            color: black!important;\r\n            text-decoration: none!important;\r\n    }\r\n\r\n\r\n    .card-selected{\r\n        box-shadow: 0px 0px 0px 2px #008eff!important;\r\n        /* border: 1px solid #008eff; */\r\n    }\r\n\r\n    .added-task {\r\n        box-shadow: 0px 4px 4px rgba(53, 183, 128, 0.14), 0px 4px 4px rgba(53, 183, 128, 0.12), 0px 2px 4px rgba(53, 183, 128, 0.2);\r\n    }\r\n\r\n    .deleted-task {\r\n        box-shadow: 0px 4px 4px rgba(0, 0, 0, 0.14), 0px 4px 4px rgba(0, 0, 0, 0.12), 0px 2px 4px rgba(0, 0, 0, 0.2);\r\n        background: #dadada;\r\n        pointer-events: none;\r\n    }\r\n\r\n    .updated-task {\r\n        box-shadow: 0px 4px 4px rgba(0, 66, 255, 0.14), 0px 4px 4px rgba(0, 66, 255, 0.12), 0px 2px 4px rgba(0, 66, 255, 0.2);\r\n    }\r\n\r\n    .border-transparet{\r\n        border: 2px solid transparent;\r\n    }\r\n</style>";

        /// <summary>
        /// Covers only the top, bottom and right sides, which leaves the left side to the priority
        /// colour from CardStyles.
        /// </summary>
        private const string ReplyAwaitedBorder = "border-top: 1px solid #FF9633;border-bottom: 1px solid #FF9633;border-right: 1px solid #FF9633;";

        /// <summary>
        /// When this is null, only the style block renders. Every helper below reads Task without a
        /// null check, so they are only safe to call after the null test in BuildRenderTree.
        /// </summary>
        [Parameter]
        public SprintTaskDTO Task { get; set; }

        [Parameter]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Mapped to a shadow class by GetTaskChangeStatusClass.
        /// </summary>
        [Parameter]
        public NotificationState ChangeState { get; set; }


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
        private Microsoft.JSInterop.IJSRuntime JSRuntime { get; set; }

        [Inject]
        private ITaskExcelService TaskExcelService { get; set; }

        [Inject]
        private IFileRest FileRest { get; set; }

        [Inject]
        private IUserRest UserRest { get; set; }

        [Inject]
        private IModuleDocumentRest ModuleDocumentRest { get; set; }

        [Inject]
        private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }

        /// <summary>
        /// None gives no class, Added and Deleted have their own classes, and every other value
        /// falls through to updated-task.
        /// </summary>
        string GetTaskChangeStatusClass()
        {
            if (ChangeState == NotificationState.None) return string.Empty;

            if (ChangeState == NotificationState.Added) return "added-task";

            if (ChangeState == NotificationState.Deleted) return "deleted-task";

            return "updated-task";
        }

        /// <summary>
        /// Matching is exact and case-sensitive. A null or unknown priority, or "critical" in lower
        /// case, returns an empty string, so the card gets no coloured left border.
        /// </summary>
        string GetPriorityClass()
        {
            switch (Task.Priority)
            {
                case "Normal": return "normal";
                case "No Fix Planned": return "no-fix-planned";
                case "Show-stopper": return "show-stopper";
                case "Critical": return "critical";
                case "Major": return "major";
                case "Minor": return "minor";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Example: IsSelected true, ChangeState Added and Priority "Major" give "card
        /// card-selected added-task  major". When parts are empty the extra spaces remain, which a
        /// class attribute ignores.
        /// </summary>
        string GetCardClass()
        {
            return "card " + (IsSelected ? "card-selected" : "") + " " + GetTaskChangeStatusClass() + "  " + GetPriorityClass();
        }

        /// <summary>
        /// Example: ReplyAwaited false gives just "font-size:14px; ".
        /// </summary>
        string GetCardStyle()
        {
            return "font-size:14px; " + (Task.ReplyAwaited ? ReplyAwaitedBorder : "");
        }

        /// <summary>
        /// Example: ProjectId 5 and IdInProject 12 give "/ViewTask/5/12/AgileBoard".
        /// </summary>
        string GetTaskLink()
        {
            return $"/ViewTask/{Task.ProjectId}/{Task.IdInProject}/AgileBoard";
        }

        bool IsApprovalPending()
        {
            // Comparing with true instead of testing the values directly means that, if these
            // properties are nullable, an unset IsApprovalNeeded counts as not needed. An Approved
            // value that is unset or false counts as not yet approved.
            return Task.IsApprovalNeeded == true && Task.Approved != true;
        }

        bool IsPricingPending()
        {
            // Only the exact value 1 counts as pending. Any other value, such as 0 or 2, shows no
            // banner.
            return Task.IsPricingNeeded == 1;
        }

        /// <summary>
        /// The sequence numbers are fixed per source position. The backlog branch uses 1–27 and the
        /// other branch uses 28–57, so the renderer's diff can tell the two layouts apart when
        /// IsBacklog changes. New elements need their own unique, constant numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, CardStyles);

            // The style block has already been added, so a null task still emits the styles but no
            // card.
            if (Task == null) return;

            if (Task.IsBacklog)
            {
                // This outer div stays open through the banners and is closed just before the
                // return below.
                __builder.OpenElement(1, "div");
                __builder.AddAttribute(2, "class", GetCardClass());
                __builder.AddAttribute(3, "draggable", "true");
                __builder.AddAttribute(4, "style", GetCardStyle());
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "card-body card-body pl-3 pr-3 pt-1 pb-1");

                __builder.OpenElement(7, "div");
                __builder.OpenElement(8, "a");
                __builder.AddAttribute(9, "href", GetTaskLink());
                __builder.AddAttribute(10, "target", "_blank");
                // ProjectName, a hyphen and IdInProject run together to form the link text, for
                // example "Proj-12".
                __builder.AddContent(11, Task.ProjectName);
                __builder.AddContent(12, "-");
                __builder.AddContent(13, Task.IdInProject);
                __builder.CloseElement();
                __builder.AddMarkupContent(14, "\r\n                    ");
                __builder.OpenElement(15, "span");
                __builder.AddAttribute(16, "class", "text-normal");
                __builder.AddContent(17, Task.Title);
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.AddMarkupContent(18, "\r\n                ");
                __builder.OpenElement(19, "div");
                __builder.AddAttribute(20, "class", "d-flex justify-content-between");
                __builder.OpenElement(21, "small");
                // The backlog footer shows the priority and type, unlike the board layout below.
                __builder.AddContent(22, Task.Priority);
                __builder.CloseElement();
                __builder.AddMarkupContent(23, "\r\n                    ");
                __builder.OpenElement(24, "small");
                __builder.AddContent(25, Task.TypeName);
                __builder.CloseElement();
                __builder.CloseElement();

                // Closes the card body, so the banners below are siblings of the body inside the
                // outer card.
                __builder.CloseElement();

                if (IsApprovalPending())
                {
                    __builder.AddMarkupContent(26, "<div class=\"approve-need\"><div class=\"approve-text-agile\">\r\n                        Approval pending\r\n                    </div></div>");
                }

                if (IsPricingPending())
                {
                    __builder.AddMarkupContent(27, "<div class=\"approve-need\"><div class=\"approve-text-agile\">\r\n                        Pricing needed\r\n                    </div></div>");
                }

                __builder.CloseElement();
                // Stops the board layout below from also rendering for a backlog task.
                return;
            }

            // Board (non-backlog) card, with the same header as the backlog card but a different
            // footer.
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", GetCardClass());
            __builder.AddAttribute(30, "draggable", "true");
            __builder.AddAttribute(31, "style", GetCardStyle());
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "card-body card-body pl-3 pr-3 pt-1 pb-1");

            __builder.OpenElement(34, "div");
            __builder.OpenElement(35, "a");
            __builder.AddAttribute(36, "href", GetTaskLink());
            __builder.AddAttribute(37, "target", "_blank");
            __builder.AddContent(38, Task.ProjectName);
            __builder.AddContent(39, "-");
            __builder.AddContent(40, Task.IdInProject);
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\r\n                    ");
            __builder.OpenElement(42, "span");
            __builder.AddAttribute(43, "class", "text-normal");
            __builder.AddContent(44, Task.Title);
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.AddMarkupContent(45, "\r\n                ");
            __builder.OpenElement(46, "div");
            __builder.AddAttribute(47, "class", "d-flex justify-content-between");
            __builder.OpenElement(48, "small");
            // The footer holds three small items: module, requesting customer and site.
            __builder.AddContent(49, Task.Module);
            __builder.CloseElement();
            __builder.AddMarkupContent(50, "\r\n                    ");
            __builder.OpenElement(51, "small");
            __builder.AddContent(52, Task.RequestedByCustomer);
            __builder.CloseElement();
            __builder.AddMarkupContent(53, "\r\n                    ");
            __builder.OpenElement(54, "small");
            __builder.AddContent(55, Task.SiteName);
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.CloseElement();

            // The approval and pricing banners are independent, so a task can show both at once,
            // stacked in this order.
            if (IsApprovalPending())
            {
                __builder.AddMarkupContent(56, "<div class=\"approve-need\"><div class=\"approve-text-agile\">\r\n                        Approval pending\r\n                    </div></div>");
            }

            if (IsPricingPending())
            {
                // Unlike the backlog version, this banner also carries the pricing-needed class.
                __builder.AddMarkupContent(57, "<div class=\"approve-need pricing-needed\"><div class=\"approve-text-agile\">\r\n                        Pricing needed\r\n                    </div></div>");
            }

            // Closes the outer card div opened at the start of this layout.
            __builder.CloseElement();
        }
    }
}
