/*
 * Page at /Account/Register/{token}, built by hand as a render tree over state from RegisterBase.
 * With an empty Email it shows only a message that the invitation is invalid or already used.
 * Otherwise it shows either the password rules or, after an error, the Errors text, followed by an
 * EditForm on Input whose valid submit runs OnPostAsync. The form body comes from
 * BuildFormContent, which uses AddBoundInput for two-way bound inputs and AddValidationMessage for
 * per-field messages.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;
using TaskManager.API.Client.Interfaces;
using Microsoft.JSInterop;
using TaskManager.API.Client.Services;
using Microsoft.AspNetCore.Identity;
using System.Security.Claims;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Client.Models;

namespace TaskManager.API.Client.Pages.Account
{
    /// <summary>
    /// The token segment of the invitation link is part of the route.
    /// </summary>
    [Route("/Account/Register/{token}")]
    public class Register : RegisterBase
    {
        /// <summary>
        /// Shown above the form until an error occurs.
        /// </summary>
        private const string PasswordRulesMarkup =
            "<ul><li>Passwords must have at least one non alphanumeric character.</li>" +
            "<li>Passwords must have at least one lowercase ('a'-'z'). Passwords must have at least one uppercase ('A'-'Z').</li>" +
            "<li>Passwords must have at least one digit ('0'-'9').</li></ul>";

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

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row justify-content-center");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-4");

            // An empty or whitespace Email stops here, before any form is built.
            if (string.IsNullOrWhiteSpace(Email))
            {
                builder.AddMarkupContent(4, "<h1>The invitation is invalid or you have already registered</h1>");
            }
            else
            {
                // Email is already non-empty in this branch, so ErrorOccurred alone chooses
                // between the rules and the error list.
                if (!ErrorOccurred && !string.IsNullOrWhiteSpace(Email))
                {
                    builder.AddMarkupContent(5, PasswordRulesMarkup);
                }
                else
                {
                    builder.OpenElement(6, "ul");
                    builder.AddAttribute(7, "class", "danger");
                    builder.OpenElement(8, "li");
                    builder.AddContent(9, Errors);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenComponent<EditForm>(10);
                builder.AddAttribute(11, "Model", (object)Input);
                // EditForm calls this only after DataAnnotations validation passes.
                builder.AddAttribute(12, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => OnPostAsync()));
                builder.AddAttribute(13, "class", "card card-body bg-light");
                // The EditContext is not used; the method group becomes the form's RenderFragment.
                builder.AddAttribute(14, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Sequence numbers go up in steps of ten because each AddBoundInput uses sequence through
        /// sequence+4 and each AddValidationMessage uses sequence and sequence+1. The password
        /// input at sequence 40 takes 40 through 44, which leaves 50 free for its message.
        /// </summary>
        private void BuildFormContent(RenderTreeBuilder form)
        {
            // Must sit inside the EditForm so the Required and Compare attributes on InputModel
            // are checked and ValidationMessage has messages to show.
            form.OpenComponent<DataAnnotationsValidator>(0);
            form.CloseComponent();

            form.OpenElement(1, "h4");
            form.AddContent(2, "Create new password for ");
            form.AddContent(3, Email);
            form.CloseElement();

            form.AddMarkupContent(4, "<hr>\r\n<div asp-validation-summary=\"All\" class=\"text-danger\"></div>");

            // Token and TempPass travel as hidden inputs so their bound values stay in Input
            // through the submit.
            AddBoundInput(form, 10, "hidden", null, Input.Token, value => Input.Token = value);
            AddBoundInput(form, 20, "hidden", null, Input.TempPass, value => Input.TempPass = value);

            form.OpenElement(30, "div");
            form.AddAttribute(31, "class", "form-group");
            AddBoundInput(form, 40, "password", "form-control", Input.Password, value => Input.Password = value);
            AddValidationMessage(form, 50, () => Input.Password);
            form.CloseElement();

            form.OpenElement(60, "div");
            form.AddAttribute(61, "class", "form-group");
            AddBoundInput(form, 70, "password", "form-control", Input.ConfirmPassword, value => Input.ConfirmPassword = value);
            AddValidationMessage(form, 80, () => Input.ConfirmPassword);
            form.CloseElement();

            form.AddMarkupContent(90, "<button type=\"submit\" class=\"btn btn-d btn-d-blue\">Register</button>");
        }

        /// <summary>
        /// Writes the value formatted by BindConverter and adds an onchange binder that calls
        /// setter with the new text; SetUpdatesAttributeName lets the renderer keep the DOM value
        /// matched. When cssClass is null the class attribute is omitted and sequence+2 goes
        /// unused.
        /// </summary>
        private void AddBoundInput(RenderTreeBuilder builder, int sequence, string type, string cssClass, string value, Action<string> setter)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "type", type);
            if (cssClass != null)
            {
                builder.AddAttribute(sequence + 2, "class", cssClass);
            }
            builder.AddAttribute(sequence + 3, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(sequence + 4, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// The For expression names the Input property whose messages are shown.
        /// </summary>
        private static void AddValidationMessage(RenderTreeBuilder builder, int sequence, Expression<Func<string>> field)
        {
            builder.OpenComponent<ValidationMessage<string>>(sequence);
            builder.AddAttribute(sequence + 1, "For", field);
            builder.CloseComponent();
        }
    }
}
