/*
 * Renders a text input with a filterable list of elements below it, as the markup half of a
 * generic picker whose state and handlers come from DropDownBoxBase. Typing writes InputText,
 * which on the next render decides which elements appear. A mousedown on an entry hands that
 * element to SelectElement, and a leading blank entry calls RemoveSelection. An
 * OutsideHandleContainer wraps the whole control so a click elsewhere runs OnFocusOut, while
 * Display, set outside this file, shows or hides the list through an inline style.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using Refit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client;

namespace TaskManager.API.Client.Components
{
    public class DropDownBox<TElement, TValueType> : DropDownBoxBase<TElement, TValueType>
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
            builder.OpenElement(0, "div");
            // Clicks inside the control stop here, so click handlers on ancestor elements of the
            // page don't also react to them.
            builder.AddEventStopPropagationAttribute(1, "onclick", true);
            builder.AddAttribute(2, "class", "drop_select " + Classes);

            builder.OpenComponent<OutsideHandleContainer>(3);
            builder.AddAttribute(4, "OnClickOutside", new Action(async () => await OnFocusOut()));
            builder.AddAttribute(5, "ChildContent", new RenderFragment(content =>
            {
                // The input gets the left_border_radius class only when Classes contains it,
                // checked case-insensitively; every other class in Classes stays on the outer div.
                var inputClass = "input_list " + (Classes.ToLower().Contains("left_border_radius") ? "left_border_radius" : "");

                // The disabled input has no onclick, so OnFocus is never triggered from it; the
                // two branches use separate sequence numbers, so the renderer treats them as
                // different elements when IsDisabled flips.
                if (IsDisabled)
                {
                    content.OpenElement(6, "input");
                    content.AddAttribute(7, "id", InputId);
                    content.AddAttribute(8, "class", inputClass);
                    content.AddAttribute(9, "type", "text");
                    // Both oninput and the onchange binder write InputText, so the list filter
                    // follows each keystroke rather than waiting for the change event;
                    // SetUpdatesAttributeName tells the renderer that the browser edits value
                    // itself.
                    content.AddAttribute(10, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { InputText = e.Value.ToString(); }));
                    content.AddAttribute(11, "tabindex", TabIndex);
                    content.AddAttribute(12, "disabled");
                    content.AddAttribute(13, "value", BindConverter.FormatValue(InputText));
                    content.AddAttribute(14, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => { InputText = value; }, InputText));
                    content.SetUpdatesAttributeName("value");
                    content.CloseElement();
                }
                else
                {
                    content.OpenElement(15, "input");
                    content.AddAttribute(16, "id", InputId);
                    content.AddAttribute(17, "class", inputClass);
                    content.AddAttribute(18, "type", "text");
                    content.AddAttribute(19, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { InputText = e.Value.ToString(); }));
                    // Only the enabled input reacts to clicks, calling OnFocus from the base
                    // class.
                    content.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnFocus()));
                    content.AddAttribute(21, "tabindex", TabIndex);
                    content.AddAttribute(22, "value", BindConverter.FormatValue(InputText));
                    content.AddAttribute(23, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => { InputText = value; }, InputText));
                    content.SetUpdatesAttributeName("value");
                    content.CloseElement();
                }

                content.OpenElement(24, "ul");
                content.AddEventStopPropagationAttribute(25, "onclick", true);
                content.AddAttribute(26, "id", ListId);
                content.AddAttribute(27, "class", "list_select");
                content.AddAttribute(28, "style", "display:" + Display + ";  direction:ltr;");

                // A leading empty entry whose press calls RemoveSelection; list handlers use
                // mousedown, which the browser fires before click.
                content.OpenElement(29, "li");
                content.AddAttribute(30, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, _ => RemoveSelection()));
                content.CloseElement();

                // A null Elements renders an empty list rather than failing.
                var elements = Elements ?? Enumerable.Empty<TElement>();
                // When some caption equals InputText exactly (case-sensitive, with every '?'
                // stripped), the full list is shown; otherwise only partial matches remain.
                // Example: with captions Apple and Banana, the input Apple shows both, while the
                // input an shows only Banana.
                var shownElements = elements.Where(p => CaptionFunc(p) == (InputText?.Replace("?", "") ?? "")).Count() != 0
                    ? elements
                    : elements.Where(MatchesInputText);

                foreach (var element in shownElements)
                {
                    // Each entry's mousedown passes its captured element to SelectElement; entries
                    // carry no key, so they are matched by position between renders.
                    content.OpenElement(31, "li");
                    content.AddEventStopPropagationAttribute(32, "onclick", true);
                    content.AddAttribute(33, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, _ => SelectElement(element)));
                    content.AddContent(34, CaptionFunc(element));
                    content.CloseElement();
                }

                content.CloseElement();
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Case-insensitive substring test against InputText with '?' removed; a null or empty
        /// InputText matches every element with a non-null caption, and a null caption never
        /// matches.
        /// </summary>
        private bool MatchesInputText(TElement p)
        {
            return CaptionFunc(p)?.ToLower()?.Contains(InputText?.ToLower()?.Replace("?", "") ?? "") ?? false;
        }
    }
}
