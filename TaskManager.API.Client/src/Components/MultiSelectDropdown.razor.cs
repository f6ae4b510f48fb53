/*
 * Renders a multi-select box: a caption field above a list of Elements. Each element appears as a
 * checkbox row, marked checked when SelectedElements contains it, and an optional row offers All
 * and Clear links. The field takes one of three forms: a disabled input, a clickable label when
 * Classes contains "default", or an editable input that stores typed text in InputText. Opening,
 * closing, selection and the caption come from the inherited members called here, such as OnFocus,
 * OnFocusOut, SelectElement, SelectAllClick and ClearAllClick. Whether the list shows depends only
 * on the Display value written into its style.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components
{
    public class MultiSelectDropdown<TElement, TValueType> : MultiSelectDropdownBase<TElement, TValueType>
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<OutsideHandleContainer>(0);
            // Clicks outside the wrapper run OnFocusOut. Wrapping it in an Action means the
            // container does not wait for the returned task.
            __builder.AddAttribute(1, "OnClickOutside", new System.Action(async () => { await OnFocusOut(); }));
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", "drop_select multi " + Classes);

                // Disabled takes priority over every other form: the caption is shown, but no
                // click or input handler is attached to the field.
                if (IsDisabled)
                {
                    __builder2.OpenElement(5, "input");
                    __builder2.AddAttribute(6, "class", "input_list " + InputClasses);
                    __builder2.AddAttribute(7, "type", "text");
                    __builder2.AddAttribute(8, "value", DisplayCaption);
                    __builder2.AddAttribute(9, "tabindex", TabIndex);
                    __builder2.AddAttribute(10, "disabled");
                    __builder2.CloseElement();
                }
                else if (Classes.Contains("default"))
                {
                    __builder2.OpenElement(11, "label");
                    __builder2.AddAttribute(12, "class", "input_list " + InputClasses);
                    __builder2.AddAttribute<MouseEventArgs>(13, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, async () => { await OnFocus(); }));
                    __builder2.AddAttribute(14, "tabindex", TabIndex);
                    __builder2.AddContent(15, DisplayCaption);
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.OpenElement(16, "input");
                    __builder2.AddAttribute(17, "class", "input_list " + InputClasses);
                    // RightRound squares off the two left corners and leaves only the right side
                    // rounded.
                    __builder2.AddAttribute(18, "style", RightRound ? "border-radius: 0 5px 5px 0 !important;" : "");
                    __builder2.AddAttribute(19, "type", "text");
                    __builder2.AddAttribute(20, "value", DisplayCaption);
                    // Typed text goes only into InputText. The shown value stays bound to
                    // DisplayCaption, and the list below is filtered by DisplayCaption, not by
                    // InputText.
                    __builder2.AddAttribute<ChangeEventArgs>(21, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { InputText = e.Value.ToString(); }));
                    __builder2.AddAttribute<MouseEventArgs>(22, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, async () => { await OnFocus(); }));
                    __builder2.AddAttribute(23, "tabindex", TabIndex);
                    __builder2.CloseElement();
                }

                __builder2.OpenElement(24, "div");
                __builder2.OpenElement(25, "ul");
                __builder2.AddAttribute(26, "class", "list_select");
                // Display goes straight into the CSS display property, so it alone hides or shows
                // the list. TopExpand anchors the list's bottom to the top of its container, so
                // the list opens upward.
                __builder2.AddAttribute(27, "style", "display:" + Display + "; " + (TopExpand ? "top:auto; bottom:100%;" : ""));

                if (SelectAllOptionOn)
                {
                    __builder2.OpenElement(28, "li");

                    __builder2.OpenElement(29, "div");
                    // SelectAllOn only adds the checked class to this row. The All and Clear links
                    // act on mouse press through SelectAllClick and ClearAllClick.
                    __builder2.AddAttribute(30, "class", "drop_checkbox justify-content-between " + (SelectAllOn ? "checked" : ""));

                    __builder2.OpenElement(31, "span");
                    __builder2.AddAttribute<MouseEventArgs>(32, "onmousedown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => { SelectAllClick(); }));
                    __builder2.AddAttribute(33, "class", "btn btn-link");
                    __builder2.AddMarkupContent(34, "\r\n                                All\r\n                            ");
                    __builder2.CloseElement();

                    __builder2.AddMarkupContent(35, "\r\n                            ");

                    __builder2.OpenElement(36, "span");
                    __builder2.AddAttribute<MouseEventArgs>(37, "onmousedown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => { ClearAllClick(); }));
                    __builder2.AddAttribute(38, "class", "btn btn-link");
                    __builder2.AddMarkupContent(39, "\r\n                                Clear\r\n                            ");
                    __builder2.CloseElement();

                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }

                // If Elements or SelectedElements is null, the list is left empty instead of
                // throwing.
                if (Elements != null && SelectedElements != null)
                {
                    // full list
                    if (string.IsNullOrWhiteSpace(DisplayCaption) || DisplayCaption == "All" || DisplayCaption == "Multi" || Elements.Where(p => CaptionFunc(p) == DisplayCaption).Count() != 0 || Classes.Contains("default"))
                    {
                        // The full list is used when the caption is blank, exactly "All" or
                        // "Multi", exactly equal to some element's caption, or when Classes
                        // contains "default". Example: with captions Alpha and Beta, a caption of
                        // Beta matches exactly and both rows show, while Alp matches nothing and
                        // goes to the filter branch.
                        foreach (var element in Elements)
                        {
                            var elemCaption = CaptionFunc(element);

                            __builder2.OpenElement(40, "li");
                            // Rows act on mouse press. The foreach variable is new on each pass,
                            // so each handler selects its own element.
                            __builder2.AddAttribute<MouseEventArgs>(41, "onmousedown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => { SelectElement(element); }));

                            __builder2.OpenElement(42, "div");
                            // The checked class comes from SelectedElements.Contains, so it
                            // follows the element type's equality.
                            __builder2.AddAttribute(43, "class", "drop_checkbox " + (SelectedElements.Contains(element) ? "checked" : ""));
                            // The checkbox input has no binding; the row's checked look comes only
                            // from the class on its div.
                            __builder2.AddMarkupContent(44, "<input type=\"checkbox\">\r\n                                    <span></span>\r\n                                    ");
                            __builder2.OpenElement(45, "label");
                            __builder2.AddContent(46, elemCaption);
                            __builder2.CloseElement();
                            __builder2.CloseElement();

                            __builder2.CloseElement();
                        }
                    }
                    else // filter list
                    {
                        // Keeps elements whose caption contains the caption text as an ordinal,
                        // case-sensitive substring. With Alp, Alpha stays, while Beta and alpha
                        // drop out. CaptionFunc must not return null here, because Contains is
                        // called on its result.
                        foreach (var element in Elements.Where(p => CaptionFunc(p).Contains(DisplayCaption)))
                        {
                            var elemCaption = CaptionFunc(element);

                            __builder2.OpenElement(47, "li");
                            __builder2.AddAttribute<MouseEventArgs>(48, "onmousedown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => { SelectElement(element); }));

                            __builder2.OpenElement(49, "div");
                            __builder2.AddAttribute(50, "class", "drop_checkbox " + (SelectedElements.Contains(element) ? "checked" : ""));
                            __builder2.AddMarkupContent(51, "<input type=\"checkbox\">\r\n                                    <span></span>\r\n                                    ");
                            __builder2.OpenElement(52, "label");
                            __builder2.AddContent(53, elemCaption);
                            __builder2.CloseElement();
                            __builder2.CloseElement();

                            __builder2.CloseElement();
                        }
                    }
                }

                // Closes the ul, then its wrapping div, and finally the outer drop_select div
                // opened at the top.
                __builder2.CloseElement();
                __builder2.CloseElement();

                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        }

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
    }
}
