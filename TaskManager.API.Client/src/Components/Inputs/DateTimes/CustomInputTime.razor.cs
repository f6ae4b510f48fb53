/*
 * Renders a time input bound to a TimeSpan Value inside a column div, with an optional label and a
 * tooltip for the first failing validation entry. Typing fires the input event, which parses the
 * browser's text into Value and passes it to HandlenOnInput. The later change event passes that
 * already updated Value to HandleOnChange. Validation state is read from the base class's
 * currentValidationInfo, and assigning true to Required adds a rule through ValidationInfoBuilder.
 * DateRangePicker, in the same namespace, emits no markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs.DateTimes
{
	public class CustomInputTime : BaseInput<System.TimeSpan>
	{
		/// <summary>
		/// Read from Attributes on every access, so each render writes the caller's current Id onto
		/// the input.
		/// </summary>
		private string uid => Attributes.Id;

		/// <summary>
		/// Sequence numbers 0 to 22 are fixed per source position so Blazor's diff can match frames
		/// between renders; keep them unique and stable when editing, or the diff can mismatch or
		/// rebuild elements.
		/// </summary>
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Any entry with ValidationResult false adds the invalid class to the input; an empty
			// list leaves it unstyled.
			string cssClassOpt = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false) != null ? "invalid" : "";

			// hh is the hours component only, so days are dropped: 1 day 2 hours 5 minutes renders
			// as 02:05:00, and the default zero Value as 00:00:00.
			string time = this.Value.ToString(@"hh\:mm\:ss");

			__builder.OpenElement(0, "div");
			// position-relative gives the absolutely placed invalid-tooltip below its anchor; the
			// caller's class is appended after the fixed layout classes.
			__builder.AddAttribute(1, "class", "d-flex flex-column position-relative " + GetAttribute(AttributeType.Class));
			__builder.AddAttribute(2, "style", GetAttribute(AttributeType.Style));
			// The label is skipped for null or empty text; Required is forwarded so the label
			// reflects the same flag the input carries.
			if (!string.IsNullOrEmpty(LableText))
			{
				__builder.OpenComponent<TaskManager.API.Client.Components.Inputs.InputLabel>(3);
				__builder.AddAttribute(4, "Required", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Required));
				__builder.AddAttribute(5, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
					__builder2.AddContent(6, LableText);
				}
				));
				__builder.CloseComponent();
			}
			__builder.OpenElement(7, "input");
			__builder.AddAttribute(8, "autocomplete", "off");
			__builder.AddAttribute(9, "id", uid);
			__builder.AddAttribute(10, "class", "form-control custom-input  " + cssClassOpt + " h-100 ");
			__builder.AddAttribute(11, "type", "time");
			__builder.AddAttribute(12, "value", time);
			// Fires on each keystroke or picker step, before the change event, and is what keeps
			// Value in sync with the field.
			__builder.AddAttribute(13, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnInput));
			__builder.AddAttribute(14, "required", Required);
			__builder.AddAttribute(15, "placeholder", Placeholder);
			// Fires when the browser commits the edit; InputChange ignores the event args and
			// reports Value as OnInput left it.
			__builder.AddAttribute(16, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, InputChange));
			__builder.AddAttribute(17, "readonly", Readonly);
			__builder.AddAttribute(18, "disabled", Disabled);
			__builder.CloseElement();

			// Uses the same predicate as the class check above, so the invalid style and the
			// tooltip always appear together; only the first failing entry's ErrorText is shown.
			var validationError = base.currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);
			if (validationError != null)
			{
				__builder.OpenElement(19, "div");
				__builder.AddAttribute(20, "class", "invalid-tooltip d-block");
				__builder.AddAttribute(21, "style", "z-index:500");
				__builder.AddContent(22, validationError.ErrorText);
				__builder.CloseElement();
			}
			__builder.CloseElement();
		}

		public override bool Required
		{
			get { return base.Required; }
			set
			{
				// Only a true assignment acts: it registers a Required check that fails for the
				// default TimeSpan, so 00:00:00 counts as no value. A false assignment leaves the
				// builder untouched.
				if (value)
					ValidationInfoBuilder = ValidationInfoBuilder.Required(f => f != default);
			}
		}

		private async Task InputChange()
		{
			// No parsing happens here, because the input event has already written the parsed time
			// to Value.
			await HandleOnChange(Value);
		}

		private async Task OnInput(Microsoft.AspNetCore.Components.ChangeEventArgs e)
		{
			// The TryParse result is ignored; on failure, including null or empty text when the
			// field is cleared, parsed is TimeSpan.Zero. For example, "14:30" becomes 14 hours 30
			// minutes, while clearing the field sets Value to 00:00:00, which the Required check
			// treats as empty.
			System.TimeSpan.TryParse(e.Value?.ToString(), out var parsed);
			this.Value = parsed;

			await HandlenOnInput(this.Value);
		}

		/// <summary>
		/// Blazor fills these Inject properties when it creates the component, so each type must be
		/// registered in the service container or creation fails.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private EncryptionService EncryptionService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private VersionReportPDFService VersionReportPDFService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationService NavigationService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private LoadingService LoadingService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IVersionREST VersionREST { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IGoogleRest GoogleRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IProjectRest ProjectRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationManager Navigation { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private LocalStorageService LocalStorageService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private ITaskRest TaskRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IFilterRest FilterRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSInteropService JSInteropService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private AlertService AlertService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JSRuntime { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private ITaskExcelService TaskExcelService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IFileRest FileRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IUserRest UserRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IModuleDocumentRest ModuleDocumentRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JSRunTime { get; set; }
	}
}
namespace TaskManager.API.Client.Components.Inputs.DateTimes
{
	/// <summary>
	/// Its render tree is empty, so placing it on a page outputs nothing, yet its injected services
	/// must still resolve when it is created.
	/// </summary>
	public class DateRangePicker : ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
		}
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private EncryptionService EncryptionService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private VersionReportPDFService VersionReportPDFService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationService NavigationService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private LoadingService LoadingService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IVersionREST VersionREST { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IGoogleRest GoogleRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IProjectRest ProjectRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationManager Navigation { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private LocalStorageService LocalStorageService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private ITaskRest TaskRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IFilterRest FilterRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSInteropService JSInteropService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private AlertService AlertService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JSRuntime { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private ITaskExcelService TaskExcelService { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IFileRest FileRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IUserRest UserRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IModuleDocumentRest ModuleDocumentRest { get; set; }
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JSRunTime { get; set; }
	}
}
