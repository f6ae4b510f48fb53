/*
 * Shows a Blazor row of preset tabs, a menu for tabs that do not fit, a popup to create, rename or
 * delete a preset, and the filter and search controls of the selected preset. The component
 * changes the parent's Preset objects in place (selection, search text, filter options, shown or
 * hidden filters) and reports each action through the Action parameters; the parent does any
 * saving, reloading or reordering. Tab overflow is computed through JavaScript: after the first
 * render it creates a .NET object reference, registers a resize listener with it and measures
 * every tab. After that, each parameter update and each browser resize repeats the measurement,
 * and Dispose releases the reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using TaskManager.API.Client.Components.DragAndDrop;
using TaskManager.API.Client.Components.Inputs;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Filters;
using Task = System.Threading.Tasks.Task;

namespace TaskManager.API.Client.Components.ParticialView
{
    public partial class PresetsView : ComponentBase, IDisposable
    {
        #region Injections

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

        #endregion

        #region Parameters

        /// <summary>
        /// The parent's list, used directly: selection flags, search values and filter state are
        /// written into these objects, and drop positions are indexes into this list.
        /// </summary>
        [Parameter] public List<Preset> Presets { get; set; } = new List<Preset>();

        [Parameter] public Action<Preset> OnPresetEdit { get; set; }

        [Parameter] public Action<string> OnPresetCreate { get; set; }

        [Parameter] public Action<Preset> OnPresetDelete { get; set; }

        [Parameter] public Action<Preset> OnChangeLoad { get; set; }

        [Parameter] public Action<Preset> OnSavePreset { get; set; }

        [Parameter] public Action<Preset> OnPresetSelect { get; set; }

        [Parameter] public RenderFragment RenderBeforeSearch { get; set; }

        [Parameter] public Action<FilterType> OnFilterClick { get; set; }

        [Parameter] public bool ShowSearchInput { get; set; } = true;

        /// <summary>
        /// Receives the dropped preset, deserialized from its drag data, together with the index in
        /// Presets of the tab next to the drop zone it was released on.
        /// </summary>
        [Parameter] public Action<(Preset, int)> OnDropPreset { get; set; }

        #endregion

        #region Public Property

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Styles for the overflow menu; it is absolutely positioned under the toggle icon and
            // scrolls after 46vh.
            __builder.AddMarkupContent(0, "<style>\r\n \r\n\r\n\r\n    .more-container {\r\n        padding: 0;\r\n        position: absolute;\r\n        background-color: white;\r\n        /* margin-top: 1rem; */\r\n        top: 26px;\r\n        z-index: 1000;\r\n        start: 0;\r\n        width: auto;\r\n        border-radius: .25rem;\r\n        right: -27px;\r\n        min-width: 100%;\r\n        max-height: 46vh;\r\n        overflow-y: auto;\r\n        /* transform: translate(-50%); */\r\n    }\r\n\r\n    .more-item {\r\n        padding: 0.5rem !important;\r\n        display: flex;\r\n        align-items: center;\r\n    }\r\n</style>\r\n\r\n");
            // An invisible, absolutely positioned copy of every tab with id "tab-item-{Id}", so
            // CalculateVisibleTabs can measure each tab's width even when it is currently in the
            // overflow menu.
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "style", "position:absolute;visibility:hidden;");
            foreach (var preset in Presets)
            {
                // Uses the same bold and border classes as the visible tab, so the measured width
                // matches the width the tab has when it is selected.
                string selectClass = preset.IsSelected ? "border-bottom border-primary font-weight-bold" : "";
                string baseClass = "cursor-pointer pb-1 d-flex align-items-center " + selectClass + " ";
                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "id", "tab-item-" + preset.Id);
                __builder.AddAttribute(5, "class", baseClass);
                __builder.AddAttribute(6, "style", "padding-left: 0.5rem;width:max-content;");
                __builder.OpenElement(7, "div");
                __builder.AddAttribute(8, "class", "d-flex align-items-center");
                __builder.AddAttribute(9, "DragData", System.Text.Json.JsonSerializer.Serialize(preset));
                __builder.OpenElement(10, "div");
                __builder.AddContent(11, preset.Name);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();
            // The popup stays rendered while editPreset is non-null; closing it only sets
            // isEditModalDisplayed to false.
            if ((editPreset != null))
            {
                __builder.OpenComponent<Popup>(12);
                // editPreset.Id without a value means a new preset, which also decides between the
                // Add button and the Update and Delete buttons below.
                __builder.AddAttribute(13, "Title", ((string)(editPreset.Id == null ? "Create new view" : "Update view")));
                __builder.AddAttribute(14, "Display", ((bool)(isEditModalDisplayed)));
                // Two-way binding, so when the popup closes itself isEditModalDisplayed is updated
                // here as well.
                __builder.AddAttribute(15, "DisplayChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isEditModalDisplayed = __value, isEditModalDisplayed)));
                __builder.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenComponent<CustomInput>(17);
                    __builder2.AddAttribute(18, "LableText", "View name");
                    __builder2.AddAttribute(19, "Required", true);
                    __builder2.AddAttribute(20, "Value", ((string)(editPreset.Name)));
                    __builder2.AddAttribute(21, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editPreset.Name = __value, editPreset.Name)));
                    // Bound both ways so CreatePreset and EditPreset can run the input's required
                    // check through validationTrigger before calling the parent.
                    __builder2.AddAttribute(22, "ValidationTrigger", ((ValidationTrigger)(validationTrigger)));
                    __builder2.AddAttribute(23, "ValidationTriggerChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ValidationTrigger>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => validationTrigger = __value, validationTrigger)));
                    __builder2.CloseComponent();
                    if (!editPreset.Id.HasValue)
                    {
                        __builder2.OpenElement(24, "button");
                        __builder2.AddAttribute(25, "type", "submit");
                        __builder2.AddAttribute(26, "class", "btn btn-d btn-d-blue mt-3 ml-0");
                        __builder2.AddAttribute(27, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                            CreatePreset();
                        }));
                        __builder2.AddMarkupContent(28, "\r\n                Add\r\n            ");
                        __builder2.CloseElement();
                    }
                    else
                    {
                        __builder2.OpenElement(29, "div");
                        __builder2.AddAttribute(30, "class", "d-flex");
                        __builder2.OpenElement(31, "button");
                        __builder2.AddAttribute(32, "type", "submit");
                        __builder2.AddAttribute(33, "class", "btn btn-d btn-d-blue mt-3 ml-0");
                        __builder2.AddAttribute(34, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                            EditPreset();
                        }));
                        __builder2.AddMarkupContent(35, "\r\n                    Update\r\n                ");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(36, "\r\n                ");
                        __builder2.OpenElement(37, "button");
                        __builder2.AddAttribute(38, "type", "submit");
                        __builder2.AddAttribute(39, "class", "btn btn-d btn-d-blue mt-3 ml-2");
                        __builder2.AddAttribute(40, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                            DeletePreset();
                        }));
                        __builder2.AddMarkupContent(41, "\r\n                    Delete\r\n                ");
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }
                }
                ));
                __builder.CloseComponent();
            }

            __builder.OpenElement(42, "div");
            // Adds bottom padding only when there are no presets, which keeps the bordered row the
            // same height without any tabs.
            __builder.AddAttribute(43, "class", ((Presets.Count > 0 ? "" : "pb-1") + " border-bottom mb-2 text-nowrap w-100 d-flex justify-content-between border-primary"));
            __builder.OpenElement(44, "div");
            __builder.AddAttribute(45, "class", "d-flex ");
            __builder.AddAttribute(46, "style", "width:90%");
            // The element whose width CalculateVisibleTabs reads as the space available for tabs.
            __builder.AddAttribute(47, "id", "tabs-container");
            foreach (var preset in visiblePresets)
            {
                string selectClass = preset.IsSelected ? "border-bottom border-primary font-weight-bold" : "";
                string baseClass = "cursor-pointer pb-1 d-flex align-items-center " + selectClass + " ";
                __builder.OpenComponent<TaskManager.API.Client.Components.DragAndDrop.DropContainer>(48);
                // A thin drop zone in front of each visible tab; a preset dropped here is reported
                // with the index in the full Presets list, not in visiblePresets.
                __builder.AddAttribute(49, "OnDrop", (Action<string>)(p => OnDrop(p, Presets.IndexOf(preset))));
                __builder.AddAttribute(50, "style", "width:13px");
                __builder.CloseComponent();
                __builder.AddMarkupContent(51, "\r\n            ");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", baseClass);
                __builder.AddAttribute(54, "style", "padding-left: 0.5rem");
                __builder.OpenComponent<TaskManager.API.Client.Components.DragAndDrop.DragItem>(55);
                __builder.AddAttribute(56, "class", "d-flex align-items-center");
                __builder.AddAttribute(57, "DragData", ((string)(System.Text.Json.JsonSerializer.Serialize(preset))));
                __builder.AddAttribute(58, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenElement(59, "div");
                    // Clicking the name selects this preset; the stop-propagation attribute set
                    // next keeps the click from also reaching enclosing elements.
                    __builder2.AddAttribute(60, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                    {
                        OnSelect(preset);
                    }));
                    Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder2, 61, "onclick", true);
                    __builder2.AddContent(62, preset.Name);
                    __builder2.CloseElement();
                    // Only the selected tab shows the edit icon, and the icon opens the popup for
                    // that selected preset.
                    if (selectedPreset?.Id == preset.Id)
                    {
                        __builder2.OpenElement(63, "img");
                        __builder2.AddAttribute(64, "class", "pl-2");
                        __builder2.AddAttribute(65, "src", "images/editing.png");
                        __builder2.AddAttribute(66, "width", "20");
                        __builder2.AddAttribute(67, "height", "15");
                        __builder2.AddAttribute(68, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                            OpenEditPreset();
                        }));
                        Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder2, 69, "onclick", true);
                        __builder2.CloseElement();
                    }
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                // After the last visible tab one more drop zone is added, passing that same
                // preset's index in Presets.
                if (visiblePresets.Last().Id == preset.Id)
                {
                    __builder.OpenComponent<TaskManager.API.Client.Components.DragAndDrop.DropContainer>(70);
                    __builder.AddAttribute(71, "OnDrop", (Action<string>)(p => OnDrop(p, Presets.IndexOf(preset))));
                    __builder.AddAttribute(72, "style", "width:13px");
                    __builder.CloseComponent();
                }
            }

            __builder.CloseElement();
            __builder.AddMarkupContent(73, "\r\n    ");
            __builder.OpenElement(74, "div");
            __builder.AddAttribute(75, "class", "d-flex align-items-center pb-1");
            // The overflow toggle and menu appear only when at least one preset did not fit.
            if (hiddenPresets.Count > 0)
            {
                __builder.OpenComponent<OutsideHandleContainer>(76);
                // A click anywhere outside the toggle and menu closes the menu.
                __builder.AddAttribute(77, "OnClickOutside", (Action)(() =>
                {
                    if (bookMarkOpened)
                    {
                        bookMarkOpened = false;
                    }

                    StateHasChanged();
                }));
                __builder.AddAttribute(78, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenElement(79, "div");
                    __builder2.AddAttribute(80, "class", "position-relative");
                    __builder2.OpenElement(81, "img");
                    __builder2.AddAttribute(82, "class", "hover-gray cursor-pointer");
                    __builder2.AddAttribute(83, "src", "images/keyboard-double-right.png");
                    __builder2.AddAttribute(84, "width", "20");
                    __builder2.AddAttribute(85, "height", "20");
                    __builder2.AddAttribute(86, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                    {
                        this.bookMarkOpened = !this.bookMarkOpened;
                        StateHasChanged();
                    }));
                    __builder2.CloseElement();
                    if (bookMarkOpened)
                    {
                        __builder2.OpenElement(87, "div");
                        __builder2.AddAttribute(88, "class", "border more-container");
                        __builder2.AddMarkupContent(89, "<div class=\"text-center text-muted\">More views</div>");
                        foreach (var preset in hiddenPresets)
                        {
                            __builder2.OpenComponent<TaskManager.API.Client.Components.DragAndDrop.DragItem>(90);
                            // Choosing a preset from the menu closes the menu before selecting it.
                            __builder2.AddAttribute(91, "OnClick", (Action)(() =>
                            {
                                this.bookMarkOpened = false;
                                OnSelect(preset);
                            }));
                            string selectClass = preset.IsSelected ? "cursor-pointer hover-gray more-item  " + "font-weight-bold" : "cursor-pointer hover-gray more-item ";
                            __builder2.AddAttribute(92, "class", selectClass);
                            __builder2.AddAttribute(93, "DragData", ((string)(System.Text.Json.JsonSerializer.Serialize(preset))));
                            __builder2.AddAttribute(94, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                            {
                                __builder3.AddContent(95, preset.Name);
                                if (selectedPreset?.Id == preset.Id)
                                {
                                    __builder3.OpenElement(96, "img");
                                    __builder3.AddAttribute(97, "class", "pl-2");
                                    __builder3.AddAttribute(98, "src", "images/editing.png");
                                    __builder3.AddAttribute(99, "width", "20");
                                    __builder3.AddAttribute(100, "height", "15");
                                    __builder3.AddAttribute(101, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                                    {
                                        OpenEditPreset();
                                    }));
                                    Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder3, 102, "onclick", true);
                                    __builder3.CloseElement();
                                }
                            }
                            ));
                            __builder2.CloseComponent();
                        }

                        __builder2.CloseElement();
                    }

                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
            }

            __builder.OpenElement(103, "div");
            __builder.AddAttribute(104, "class", " text-muted cursor-pointer ml-3");
            __builder.AddAttribute(105, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OpenCreatePreset));
            __builder.AddMarkupContent(106, "\r\n            +Add view\r\n        ");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // Filters, the Save button and search are shown only while some preset is selected.
            if ((selectedPreset != null))
            {
                __builder.OpenElement(107, "div");
                __builder.AddAttribute(108, "class", "d-flex justify-content-between");
                __builder.OpenElement(109, "div");
                __builder.AddAttribute(110, "class", "d-flex flex-wrap");
                __builder.AddAttribute(111, "style", "line-height:20px;width:80rem");
                __builder.OpenComponent<OutsideHandleContainer>(112);
                __builder.AddAttribute(113, "WidthMaxContent", ((bool)(true)));
                // Leaving the filter area reloads through the parent only if a filter dropdown
                // reported itself open; see ClickOutside.
                __builder.AddAttribute(114, "OnClickOutside", (Action)(() => ClickOutside()));
                __builder.AddAttribute(115, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenElement(116, "div");
                    __builder2.AddAttribute(117, "class", "d-flex flex-wrap");
                    List<PresetFilter> presetFilters;
                    foreach (var filter in selectedPreset.GetShowed())
                    {
                        // The first shown filter is used below to reset FiltersStates: each
                        // dropdown appends its open state, and a report from the first filter
                        // clears the list first. For example, first filter reports false, giving
                        // [false], then a later one reports true, giving [false, true], so
                        // IsAnyFilterWasOpened becomes true.
                        var firstFilter = selectedPreset.GetShowed().First();
                        // Single-value filters get a single select; all others get a multi-select.
                        if (filter.IsSingle)
                        {
                            __builder2.OpenComponent<CustomInputSelect<TaskManager.API.Shared.Entities.IdNameDTO>>(118);
                            __builder2.AddAttribute(119, "DisableAdditionalOptions", true);
                            __builder2.AddAttribute(120, "DropdownStateChanged", new System.Action<System.Boolean>(
            (e) =>
            {
                if (firstFilter.FilterType == filter.FilterType)
                {
                    FiltersStates.Clear();
                }

                FiltersStates.Add(e);
            }));
                            __builder2.AddAttribute(121, "OnChange", new System.Action<TaskManager.API.Shared.Entities.IdNameDTO>(
            (e) =>
            {
                // Choosing a value replaces the whole selection with that one option, then runs
                // the filter's own handler if it has one, or otherwise asks the parent to reload
                // with PresetChange.
                selectedPreset.SetEdited();
                filter.SelectedOptions.Clear();
                filter.SelectedOptions.Add(e);
                if (filter.OnChange != null)
                {
                    filter.OnChange?.Invoke(filter);
                }
                else
                {
                    PresetChange();
                }
            }));
                            __builder2.AddAttribute(122, "class", "mr-2");
                            // Shows the first selected option, or the type's default when nothing
                            // is selected.
                            __builder2.AddAttribute(123, "Value", filter.SelectedOptions.FirstOrDefault());
                            __builder2.AddAttribute(124, "LableText", filter.Name);
                            __builder2.AddAttribute(125, "Options", filter.AllOptions);
                            __builder2.AddAttribute(126, "InputDisplayTextSelector", new System.Func<TaskManager.API.Shared.Entities.IdNameDTO, string>(v => v.ToDisplayName()));
                            __builder2.AddAttribute(127, "TriggerFragment", new Microsoft.AspNetCore.Components.RenderFragment<System.String>(
                (context) => (__builder3) =>
                {
                    __builder3.OpenElement(128, "div");
                    __builder3.AddAttribute(129, "class", "select-trigger");
                    __builder3.AddAttribute(130, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(
        () =>
        {
            // Clicking the trigger tells the parent which filter type was clicked, in addition to
            // whatever the select does on click.
            this.OnFilterClick?.Invoke(filter.FilterType);
        }

        )));
                    __builder3.AddContent(131, context);
                    // Filters that are not required get a delete icon; it moves the filter to the
                    // hidden list, marks the preset edited and asks the parent to reload.
                    if (!filter.IsRequired)
                    {
                        __builder3.OpenElement(132, "img");
                        __builder3.AddAttribute(133, "class", "delete-icon");
                        __builder3.AddAttribute(134, "src", "images/filter-delete.png");
                        __builder3.AddAttribute(135, "width", "20");
                        __builder3.AddAttribute(136, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(
        () =>
        {
            selectedPreset.SetEdited();
            selectedPreset.SetHiden(filter);
            PresetChange();
        }

        )));
                        __builder3.CloseElement();
                    }

                    __builder3.CloseElement();
                }

                ));
                            __builder2.CloseComponent();
                        }
                        else
                        {
                            __builder2.OpenComponent<CustomInputMultiSelect<TaskManager.API.Shared.Entities.IdNameDTO>>(137);
                            __builder2.AddAttribute(138, "DropdownStateChanged", new System.Action<System.Boolean>(
            (e) =>
            {
                if (firstFilter.FilterType == filter.FilterType)
                {
                    FiltersStates.Clear();
                }

                FiltersStates.Add(e);
            }));
                            // The multi-select stores the new list and calls only the filter's own
                            // handler; unlike the single select there is no PresetChange fallback,
                            // so the parent is told later by ClickOutside when a dropdown was
                            // recorded as open.
                            __builder2.AddAttribute(139, "OnChange", new System.Action<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>(
            (e) =>
            {
                selectedPreset.SetEdited();
                filter.SelectedOptions = e;
                filter.OnChange?.Invoke(filter);
            }));
                            __builder2.AddAttribute(140, "class", "mr-2");
                            __builder2.AddAttribute(141, "Value", filter.SelectedOptions);
                            __builder2.AddAttribute(142, "LableText", filter.Name);
                            __builder2.AddAttribute(143, "Options", filter.AllOptions);
                            __builder2.AddAttribute(144, "InputDisplayTextSelector", new System.Func<TaskManager.API.Shared.Entities.IdNameDTO, string>(v => v.ToDisplayName()));
                            __builder2.AddAttribute(145, "TriggerFragment", new Microsoft.AspNetCore.Components.RenderFragment<System.String>(
                (context) => (__builder3) =>
                {
                    __builder3.OpenElement(146, "div");
                    __builder3.AddAttribute(147, "class", "select-trigger");
                    __builder3.AddAttribute(148, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(
        () =>
        {
            this.OnFilterClick?.Invoke(filter.FilterType);
        }

        )));
                    __builder3.AddContent(149, context);
                    if (!filter.IsRequired)
                    {
                        __builder3.OpenElement(150, "img");
                        __builder3.AddAttribute(151, "class", "delete-icon");
                        __builder3.AddAttribute(152, "src", "images/filter-delete.png");
                        __builder3.AddAttribute(153, "width", "20");
                        __builder3.AddAttribute(154, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(
        () =>
        {
            selectedPreset.SetEdited();
            selectedPreset.SetHiden(filter);
            PresetChange();
        }

        )));
                        __builder3.CloseElement();
                    }

                    __builder3.CloseElement();
                }

                ));
                            __builder2.CloseComponent();
                        }
                    }

                    // Filters hidden in the preset are offered under a "+" select; picking one
                    // shows it again through AddFilter.
                    presetFilters = selectedPreset.GetHidden();
                    if (presetFilters.Count() > 0)
                    {
                        __builder2.OpenElement(155, "div");
                        __builder2.AddAttribute(156, "class", "d-flex align-items-end");
                        __builder2.OpenComponent<CustomInputSelect<TaskManager.API.Shared.Filters.PresetFilter>>(157);
                        __builder2.AddAttribute(158, "Options", presetFilters.ToList());
                        __builder2.AddAttribute(159, "class", "mr-2");
                        __builder2.AddAttribute(160, "InputDisplayTextSelector", new System.Func<TaskManager.API.Shared.Filters.PresetFilter, string>(v => v.Name));
                        __builder2.AddAttribute(161, "OnChange", new System.Action<TaskManager.API.Shared.Filters.PresetFilter>(
            (e) =>
            {
                AddFilter(e);
            }));
                        __builder2.AddAttribute(162, "DisableAdditionalOptions", true);
                        __builder2.AddAttribute(163, "TriggerFragment", new Microsoft.AspNetCore.Components.RenderFragment<System.String>(
                (context) => (__builder3) =>
                {
                    __builder3.AddMarkupContent(164, "<button style=\"height:30px;border-radius:0.4rem;\" class=\"btn btn-d btn-d-blue\">+</button>");
                }

                ));
                        __builder2.CloseComponent();
                        __builder2.CloseElement();
                    }

                    // Save appears only after the preset has been marked edited by a filter
                    // change, removal or addition.
                    if (selectedPreset.IsEdited)
                    {
                        __builder2.OpenElement(165, "div");
                        __builder2.AddAttribute(166, "class", "d-flex align-items-end ");
                        __builder2.OpenElement(167, "button");
                        __builder2.AddAttribute(168, "style", "height:30px;border-radius:0.4rem");
                        __builder2.AddAttribute(169, "class", "btn btn-d btn-d-blue");
                        __builder2.AddAttribute(170, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnSave));
                        __builder2.AddContent(171, "Save");
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }

                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(172, "\r\n        ");
                __builder.OpenElement(173, "div");
                __builder.AddAttribute(174, "class", "d-flex align-items-end");
                // Slot for content the parent places before the search box.
                __builder.AddContent(175, RenderBeforeSearch);
                __builder.AddMarkupContent(176, "\r\n            ");
                __builder.OpenElement(177, "div");
                __builder.AddAttribute(178, "class", "d-flex align-items-end");
                if (ShowSearchInput)
                {
                    __builder.OpenComponent<TaskManager.API.Client.Components.Inputs.CustomInput>(179);
                    // The search box starts from the selected preset's stored search text, so
                    // switching presets shows each preset's own search.
                    __builder.AddAttribute(180, "Value", ((string)(selectedPreset.SearchValue)));
                    __builder.AddAttribute(181, "OnChange", (Action<string>)((e) => { SearchChanged(e); }));
                    __builder.AddAttribute(182, "Placeholder", "Search");
                    __builder.CloseComponent();
                }

                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Open states reported by the filter dropdowns since the first shown filter last reported;
        /// read only through IsAnyFilterWasOpened.
        /// </summary>
        private List<bool> FiltersStates { get; set; } = new List<bool>();

        /// <summary>
        /// Evaluated on each access: the first preset with IsSelected set, or null when none is
        /// selected. OnSelect keeps at most one selected.
        /// </summary>
        private Preset selectedPreset => Presets.FirstOrDefault(f => f.IsSelected);

        private bool IsAnyFilterWasOpened => FiltersStates.Any(f => f == true);

        /// <summary>
        /// Working copy shown in the popup: a new Preset for create, or a clone of the selected
        /// preset for edit, so typing the name does not change the visible tab before the parent
        /// applies it.
        /// </summary>
        private Preset editPreset { get; set; }

        private bool isEditModalDisplayed { get; set; }

        /// <summary>
        /// Shared with the name input through binding; TriggerValidation returning false stops
        /// create and edit.
        /// </summary>
        private ValidationTrigger validationTrigger = new ValidationTrigger();

        /// <summary>
        /// Whether the overflow menu of hidden presets is open.
        /// </summary>
        bool bookMarkOpened;

        /// <summary>
        /// Presets that fit in the tab row at the last measurement; replaced as a whole by
        /// CalculateVisibleTabs.
        /// </summary>
        List<Preset> visiblePresets = new List<Preset>();

        /// <summary>
        /// Presets that did not fit at the last measurement and are listed in the overflow menu
        /// instead.
        /// </summary>
        List<Preset> hiddenPresets = new List<Preset>();
        /// <summary>
        /// Created on the first render and passed to the resize listener; while it is null,
        /// OnParametersSetAsync skips measuring because nothing has been rendered to measure yet.
        /// </summary>
        DotNetObjectReference<PresetsView> netObjectReference;
        #endregion

        #region public

        /// <summary>
        /// Add filter
        /// </summary>
        /// <param name="presetFilter">The filter</param>
        void AddFilter(PresetFilter presetFilter)
        {
            // Does nothing without a selected preset; otherwise SetEdited returns the preset, so
            // showing the filter and marking the preset edited happen in one chain.
            if (selectedPreset == null) return;
            selectedPreset.SetEdited().SetShowed(presetFilter);
            this.StateHasChanged();
        }

        /// <summary>
        /// Call and parent change
        /// </summary>
        void PresetChange()
        {
            // The parent's reload callback always receives the current selection, never a stale
            // preset.
            if (selectedPreset == null) return;
            OnChangeLoad?.Invoke(selectedPreset);
        }

        /// <summary>
        /// Select preset
        /// </summary>
        /// <param name="preset">The preset</param>
        async void OnSelect(Preset preset)
        {
            // All presets are cleared before one is set, so at most one is selected afterwards.
            Presets.ForEach(p => p.IsSelected = false);
            preset.IsSelected = true;
            OnPresetSelect?.Invoke(selectedPreset);
            this.StateHasChanged();
            // Measured again after selecting because the selected tab is rendered bold, which can
            // change its width and so which tabs fit.
            await CalculateVisibleTabs();
        }

        /// <summary>
        /// Call while text in search change
        /// </summary>
        /// <param name="text">The search text</param>
        void SearchChanged(string text)
        {
            // An empty search box is stored as null, so an empty string and no search mean the
            // same to the parent.
            if (string.IsNullOrEmpty(text)) text = null;
            // Relies on a selected preset; the search input is only rendered while selectedPreset
            // is non-null.
            selectedPreset.SearchValue = text;
            this.StateHasChanged();
            PresetChange();
        }

        /// <summary>
        /// On save configuration
        /// </summary>
        void OnSave()
        {
            // Saving is left to the parent; this only passes the selected preset.
            if (selectedPreset == null) return;
            OnSavePreset?.Invoke(selectedPreset);
        }

        /// <summary>
        /// OpenCreatePreset
        /// </summary>
        void OpenCreatePreset()
        {
            isEditModalDisplayed = true;
            // A fresh preset whose Id has no value, which puts the popup in create mode.
            editPreset = new Preset();
            this.StateHasChanged();
        }

        /// <summary>
        /// Open edit
        /// </summary>
        void OpenEditPreset()
        {
            if (selectedPreset == null) return;
            isEditModalDisplayed = true;
            // Editing works on a clone; the parent receives it through OnPresetEdit when Update is
            // clicked.
            editPreset = selectedPreset.Clone();
            this.StateHasChanged();
        }

        /// <summary>
        /// Create preset
        /// </summary>
        async void CreatePreset()
        {
            // The required name check runs first; a failed check leaves the popup open.
            if (!validationTrigger.TriggerValidation())
            {
                return;
            }

            if (editPreset == null) return;
            // Only the name is sent to the parent, which creates the preset. This is invoked
            // without a null check, so a parent showing the create button must supply
            // OnPresetCreate.
            OnPresetCreate.Invoke(editPreset.Name);
            isEditModalDisplayed = false;
            this.StateHasChanged();
        }

        /// <summary>
        /// Edit preset
        /// </summary>
        async void EditPreset()
        {
            if (!validationTrigger.TriggerValidation())
            {
                return;
            }

            if (editPreset == null) return;
            // Sends the edited clone, not the selected preset; as with create there is no null
            // check, so OnPresetEdit must be supplied.
            OnPresetEdit.Invoke(editPreset);
            isEditModalDisplayed = false;
            this.StateHasChanged();
        }

        /// <summary>
        /// Delete Preset
        /// </summary>
        async void DeletePreset()
        {
            // Deleting skips the name validation and sends the clone, whose Id is the Id of the
            // preset being deleted.
            if (editPreset == null) return;
            OnPresetDelete?.Invoke(editPreset);
            isEditModalDisplayed = false;
            this.StateHasChanged();
        }

        void ClickOutside()
        {
            // Only when a dropdown reported itself open since the first filter last reset
            // FiltersStates is the parent asked to reload, so ordinary clicks outside do not
            // trigger reloads.
            if (IsAnyFilterWasOpened)
            {
                PresetChange();
            }
        }
        /// <summary>
        /// On drop finish
        /// </summary>
        /// <param name="presetJSON">preset</param>
        /// <param name="sort">position</param>
        public async void OnDrop(string presetJSON, int sort)
        {
            // The JSON is the DragData serialized from a Preset during render, so the result is a
            // new object rather than one from Presets; the parent must match it, for example by
            // Id.
            var preset = JsonSerializer.Deserialize<Preset>(presetJSON);
            OnDropPreset?.Invoke((preset, sort));
            StateHasChanged();
        }
        #endregion

        protected override async Task OnParametersSetAsync()
        {
            // Before the first render no elements exist to measure, so measuring waits until
            // OnAfterRenderAsync has created the reference.
            if (netObjectReference != null)
            {
                await CalculateVisibleTabs();
            }
            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The reference lets the JavaScript resize listener call OnBrowserResize on this
                // instance; it is created once and disposed in Dispose.
                netObjectReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("initializeResizeListener", netObjectReference);
                // The first measurement can only happen here, because the tab and measuring
                // elements exist only after a render.
                await CalculateVisibleTabs();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        public void Dispose()
        {
            // Releases the reference held by the resize listener; the null check covers a
            // component disposed before its first render finished.
            netObjectReference?.Dispose();
        }

        /// <summary>
        /// The name must match what the JavaScript listener calls.
        /// </summary>
        [JSInvokable("OnBrowserResize")]
        public async Task OnBrowserResize()
        {
            await CalculateVisibleTabs();
            this.StateHasChanged();
        }

        /// <summary>
        /// Reads the tab row width and each preset's width from the hidden copy, then places
        /// presets in order while 40 stays reserved for the overflow toggle. Example: available
        /// 300, tabs 100, 120, 90: 0+100+40=140 fits, 100+120+40=260 fits, 220+90+40=350 does not.
        /// The loop does not stop at the first miss, so a later narrower tab can still fit: a
        /// fourth tab of 30 gives 220+30+40=290 and is visible.
        /// </summary>
        private async Task CalculateVisibleTabs()
        {
            int availableWidth = await JSRuntime.InvokeAsync<int>("getElementWidth", "tabs-container");
            var visible = new List<Preset>();
            var hidden = new List<Preset>();
            int usedWidth = 0;

            int dropdownWidth = 40;
            foreach (var preset in Presets)
            {
                // Each tab's width is read separately through interop from the hidden copy with id
                // "tab-item-{Id}".
                int tabWidth = await JSRuntime.InvokeAsync<int>("getElementWidth", $"tab-item-{preset.Id}");
                if (usedWidth + tabWidth + dropdownWidth <= availableWidth)
                {
                    visible.Add(preset);
                    usedWidth += tabWidth;
                }
                else
                {
                    hidden.Add(preset);
                }
            }

            // The new lists are swapped in only after the loop, because a render can happen during
            // the awaited interop calls and must not see a half-built list.
            visiblePresets = visible;
            hiddenPresets = hidden;
            this.StateHasChanged();
        }

    }
}
