/*
 * Renders a searchable dropdown on top of ButtonDropdownBase, which holds all of its state and
 * handlers. The markup sits inside an OutsideHandleContainer, and a click outside it runs
 * OnFocusOut. A button shows the caption of SelectedElement and calls OnFocus when clicked. Below
 * it is a list that holds a filter input bound to InputText and one item for each shown element.
 * Typing re-renders the list through InputText, and pressing the mouse on an item runs
 * SelectElement, which reports the new value and closes the list.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Linq.Expressions;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Interfaces;
using System.Linq;

namespace TaskManager.API.Client.Components
{
    /// <summary>
    /// Generic over the element type and over the value that ValueFunc takes from each element;
    /// only the markup is defined here.
    /// </summary>
    public class ButtonDropdown<TElement, TValueType> : ButtonDropdownBase<TElement, TValueType> 
    {
        [Inject] private EncryptionService EncryptionService { get; set; }
        [Inject] private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject] private NavigationService NavigationService { get; set; }
        [Inject] private LoadingService LoadingService { get; set; }
        [Inject] private IVersionREST VersionREST { get; set; }
        [Inject] private IGoogleRest GoogleRest { get; set; }
        [Inject] private IProjectRest ProjectRest { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private LocalStorageService LocalStorageService { get; set; }
        [Inject] private ITaskRest TaskRest { get; set; }
        [Inject] private IFilterRest FilterRest { get; set; }
        [Inject] private IJSInteropService JSInteropService { get; set; }
        [Inject] private AlertService AlertService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private ITaskExcelService TaskExcelService { get; set; }
        [Inject] private IFileRest FileRest { get; set; }
        [Inject] private IUserRest UserRest { get; set; }
        [Inject] private IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<OutsideHandleContainer>(0);
            // Outside clicks go to OnFocusOut, which does nothing unless the list is marked as
            // shown.
            builder.AddAttribute(1, "OnClickOutside", new Action(async () => await OnFocusOut()));
            // The literal text "no width" is passed when NoWidth is set, and an empty string
            // otherwise.
            builder.AddAttribute(2, "Width", NoWidth ? "no width" : "");
            builder.AddAttribute(3, "ChildContent", new RenderFragment(content =>
            {
                content.OpenElement(4, "div");
                content.AddAttribute(5, "class", "drop_btn_wrp " + Classes);

                content.OpenElement(6, "button");
                content.AddAttribute(7, "type", "button");
                content.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnFocus()));
                // CaptionFunc receives SelectedElement even when nothing is selected, so it must
                // handle the default value of TElement.
                content.AddContent(9, CaptionFunc(SelectedElement));
                content.CloseElement();

                content.AddMarkupContent(10, "\r\n        ");

                content.OpenElement(11, "div");
                content.OpenElement(12, "ul");
                content.AddAttribute(13, "id", ListId);
                content.AddAttribute(14, "class", "list_select selected");
                content.AddAttribute(15, "style", "direction: ltr;");

                content.OpenElement(16, "li");
                // The two branches differ only in the disabled attribute, and each uses its own
                // sequence numbers so the renderer treats them as separate frames.
                if (IsDisabled)
                {
                    content.OpenElement(17, "input");
                    content.AddAttribute(18, "id", InputId);
                    content.AddAttribute(19, "placeholder", "Filter Items");
                    content.AddAttribute(20, "class", "input_list");
                    content.AddAttribute(21, "type", "text");
                    // oninput writes InputText on every keystroke so the list filters while the
                    // user types; the onchange binder below sets it again when the field is
                    // committed.
                    content.AddAttribute(22, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { InputText = e.Value?.ToString(); }));
                    content.AddAttribute(23, "tabindex", TabIndex);
                    content.AddAttribute(24, "disabled");
                    content.AddAttribute(25, "value", BindConverter.FormatValue(InputText));
                    content.AddAttribute(26, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => { InputText = value; }, InputText));
                    // Tells the renderer that the onchange binder updates the value attribute, so
                    // the DOM value is kept in step with InputText.
                    content.SetUpdatesAttributeName("value");
                    content.CloseElement();
                }
                else
                {
                    content.OpenElement(27, "input");
                    content.AddAttribute(28, "id", InputId);
                    content.AddAttribute(29, "placeholder", "Filter Items");
                    content.AddAttribute(30, "class", "input_list");
                    content.AddAttribute(31, "type", "text");
                    content.AddAttribute(32, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { InputText = e.Value?.ToString(); }));
                    content.AddAttribute(33, "tabindex", TabIndex);
                    content.AddAttribute(34, "value", BindConverter.FormatValue(InputText));
                    content.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => { InputText = value; }, InputText));
                    content.SetUpdatesAttributeName("value");
                    content.CloseElement();
                }
                content.CloseElement();

                // Counts the elements whose caption equals the filter text with leading and
                // trailing '?' removed; this comparison is exact and case-sensitive.
                var exactMatches = Elements?.Where(p => CaptionFunc(p) == InputText?.Trim('?')).Count();
                // If at least one caption matches exactly, every element is shown. Otherwise
                // captions are matched case-insensitively as substrings, and null captions are
                // dropped. Example with captions Alpha and Beta: the text "alp" has no exact match
                // and shows only Alpha, while "Beta" matches exactly and shows both. Empty text
                // shows every element that has a non-null caption.
                var shownElements = (exactMatches ?? 0) != 0
                    ? Elements ?? Enumerable.Empty<TElement>()
                    : Elements?.Where(p => CaptionFunc(p)?.ToLower().Contains(InputText?.ToLower().Trim('?') ?? "") ?? false) ?? Enumerable.Empty<TElement>();

                foreach (var element in shownElements)
                {
                    content.OpenElement(36, "li");
                    // foreach gives each iteration a fresh variable, so each handler selects its
                    // own element.
                    content.AddAttribute(37, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, _ => SelectElement(element)));
                    content.AddContent(38, CaptionFunc(element));
                    content.CloseElement();
                }

                // Closes the ul, then the list div, then the wrapper div.
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
