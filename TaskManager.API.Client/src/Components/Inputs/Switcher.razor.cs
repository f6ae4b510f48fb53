/*
 * A Blazor on/off switch for a bool, with an optional label. A click flips Value, then notifies
 * the caller in order: the ValueChanged callback, the OnValueChanged action, and finally
 * InputChangedChanged with true. Size selects a CSS class that sets the track and knob dimensions,
 * and the checked class turns the track green and slides the knob. All styling is emitted inline
 * on every render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs
{
    public class Switcher : ComponentBase
    {
        #region Services

        [Inject]
        private EncryptionService EncryptionService { get; set; } = null!;

        [Inject]
        private VersionReportPDFService VersionReportPDFService { get; set; } = null!;

        [Inject]
        private NavigationService NavigationService { get; set; } = null!;

        [Inject]
        private LoadingService LoadingService { get; set; } = null!;



        #endregion Services

        #region Http Services
        [Inject]
        private IVersionREST VersionREST { get; set; } = null!;

        [Inject]
        private IGoogleRest GoogleRest { get; set; } = null!;

        [Inject]
        private IProjectRest ProjectRest { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; } = null!;

        [Inject]
        private LocalStorageService LocalStorageService { get; set; } = null!;

        [Inject]
        private ITaskRest TaskRest { get; set; } = null!;
        [Inject]
        private IFilterRest FilterRest { get; set; } = null!;

        [Inject]
        private IJSInteropService JSInteropService { get; set; } = null!;

        [Inject]
        private AlertService AlertService { get; set; } = null!;



        [Inject]
        private IJSRuntime JSRuntime { get; set; } = null!;
        [Inject]
        private ITaskExcelService TaskExcelService { get; set; } = null!;



        [Inject]
        private IFileRest FileRest { get; set; } = null!;



        [Inject]
        private IUserRest UserRest { get; set; } = null!;


        [Inject]
        private IModuleDocumentRest ModuleDocumentRest { get; set; } = null!;
        [Inject]
        private IJSRuntime JSRunTime { get; set; } = null!;

        #endregion Http Services

        #region Layout

        /// <summary>
        /// The base toggler is 63 by 32 pixels and the size classes override it. The checked knob
        /// moves to left 25px for every size, and only its width and height change.
        /// </summary>
        private const string SwitcherStyle = "<style>\r\n\r\n    .index_toggler {\r\n        position: relative;\r\n        display: block;\r\n        height: 32px;\r\n        width: 63px;\r\n        background-color: #f4f4f4;\r\n        transition: all .3s ease-in-out;\r\n        border: 1px solid rgba(0,0,0,.1);\r\n        border-radius: 16px;\r\n        box-shadow: inset 0 2px 4px 0 hsla(0,0%,49%,.1);\r\n        overflow: hidden;\r\n        cursor: pointer;\r\n    }\r\n\r\n        .index_toggler.checked {\r\n            border-color: rgba(0,0,0,.1);\r\n            background-color: #00be70;\r\n        }\r\n\r\n    .toggler_circle {\r\n        border-radius: 50%;\r\n        position: absolute;\r\n        content: \"\";\r\n        height: 29px;\r\n        width: 29px;\r\n        top: 50%;\r\n        left: 0;\r\n        transform: translateY(-50%);\r\n        background-color: #fff;\r\n        border: 0.5px solid rgba(0,0,0,.1);\r\n        box-shadow: 0 4px 7px 0 rgba(0,0,0,.1);\r\n        transition: all .3s ease-in-out;\r\n    }\r\n\r\n    .checked .toggler_circle {\r\n        left: 25px;\r\n    }\r\n\r\n    .index_toggler.xlarge {\r\n        width: 63px;\r\n        height: 32px;\r\n     \r\n    }\r\n\r\n    .index_toggler.large {\r\n        width: 55px;\r\n        height: 28px;\r\n       \r\n    }\r\n\r\n    .index_toggler.default {\r\n        width: 47px;\r\n         height: 24px;\r\n        \r\n    }\r\n\r\n    .index_toggler.small {\r\n        width: 40px;\r\n        height: 20px;\r\n        \r\n    }\r\n\r\n    .xlarge .toggler_circle {\r\n        width: 29px;\r\n       height: 29px;\r\n        \r\n    }\r\n\r\n    .large .toggler_circle {\r\n        width: 24px;\r\n         height: 24px;\r\n       \r\n    }\r\n\r\n    .default .toggler_circle {\r\n        width: 20px;\r\n         height: 20px;\r\n        \r\n    }\r\n\r\n    .small .toggler_circle {\r\n        width: 16px;\r\n         height: 16px;\r\n        \r\n    }\r\n\r\n\r\n\r\n</style>\r\n";

        /// <summary>
        /// The label is rendered only when LableText is neither null nor empty.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, SwitcherStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "d-flex flex-column");
            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(3);
                builder.AddAttribute(4, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(5, LableText)));
                builder.CloseComponent();
            }
            builder.OpenElement(6, "div");
            // Example: Value true with Size Small gives "index_toggler checked small", and Value
            // false gives "index_toggler  small", where the double space is harmless.
            builder.AddAttribute(7, "class", "index_toggler " + (Value ? "checked" : "") + " " + GetSizeClass());
            // Stops the click from reaching onclick handlers on enclosing elements, so toggling
            // does not also trigger a surrounding row or card.
            builder.AddEventStopPropagationAttribute(8, "onclick", true);
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
            builder.AddMarkupContent(10, "<div class=\"toggler_circle\"></div>");
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion Layout

        #region Inputs

        [Parameter]
        public string? LableText { get; set; }

        /// <summary>
        /// The component flips its own copy of this parameter. A later parent render that passes
        /// Value again overwrites it, so a parent keeps the new state only if it binds
        /// ValueChanged.
        /// </summary>
        [Parameter]
        public bool Value { get; set; } = false;


        [Parameter]
        public EventCallback<bool> ValueChanged { get; set; }

        /// <summary>
        /// A plain Action, so it runs synchronously after ValueChanged completes and does not by
        /// itself cause the receiving component to re-render, unlike an EventCallback.
        /// </summary>
        [Parameter]
        public Action<bool>? OnValueChanged { get; set; }

        /// <summary>
        /// Not read inside this component. It exists so that InputChanged can be two-way bound
        /// through InputChangedChanged.
        /// </summary>
        [Parameter]
        public bool InputChanged { get; set; } = false;


        /// <summary>
        /// Raised with true after every click, including clicks that switch the value back, so a
        /// bound parent flag records that the user touched the switch.
        /// </summary>
        [Parameter]
        public EventCallback<bool> InputChangedChanged { get; set; }
      
        [Parameter]
        public TogglerSize Size { get; set; } = TogglerSize.Default;

        /// <summary>
        /// Value is flipped first, so every notification receives the new state. ValueChanged is
        /// awaited before OnValueChanged runs, and InputChangedChanged fires last.
        /// </summary>
        private async Task Click()
        {
            Value = !Value;

            await ValueChanged.InvokeAsync(Value);


            if (OnValueChanged is not null)
                OnValueChanged.Invoke(Value);
            await InputChangedChanged.InvokeAsync(true);
        }

        /// <summary>
        /// Maps each TogglerSize to its CSS class. Any value outside the four named cases falls
        /// back to "default", so the markup always carries a size class.
        /// </summary>
        private string GetSizeClass()
        {
            var output = Size switch
            {
                TogglerSize.Xlarge => "xlarge",
                TogglerSize.Large => "large",
                TogglerSize.Default => "default",
                TogglerSize.Small => "small",
                _ => "default",
            };
            return output;
        }

        #endregion Inputs
    }
}
