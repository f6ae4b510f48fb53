/*
 * Renders the /Settings administration page directly with RenderTreeBuilder calls instead of
 * markup. BuildRenderTree always draws the header, stops early while access is denied or data is
 * loading, and otherwise adds the module documents popup, two message popups, a sidebar of
 * projects, users and organizations, and one main panel chosen by category. The project panel then
 * switches on ToolbarNumber between nine tabs. Handlers only change page fields or call page
 * methods such as SelectProject, AddModule or RemoveSite. Each later render reads those fields
 * again, so what appears always follows their current values.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.PopUPs;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Pages.Tasks
{
    [Layout(typeof(TaskManager.API.Client.Shared.EmptyLayout))]
    [Route("/Settings")]

    public partial class Settings : SettingsBase
    {
        /// <summary>
        /// A valueless attribute added to every element built in code. The literal markup strings
        /// below carry the same attribute name inline. Blazor's scoped CSS matches elements by this
        /// attribute, so the constant and every literal must stay identical. Otherwise elements
        /// built through AddAttribute and elements built from markup strings would be styled
        /// differently.
        /// </summary>
        private const string ScopeId = "b-kctdre7faq";

        /// <summary>
        /// Returns true when any entry in CurrentUserProjectRoles has a Name equal to one of the
        /// given names. Strings are compared exactly and case-sensitively. Example: roles {"Billing
        /// Manager"} with HasProjectRole("Project Manager", "Billing Manager") gives true; the same
        /// roles with HasProjectRole("Project Admin") gives false, and an empty argument list
        /// always gives false. CurrentUserProjectRoles must not be null, because Any throws on a
        /// null source.
        /// </summary>
        private bool HasProjectRole(params string[] roleNames)
        {
            return CurrentUserProjectRoles.Any(p => roleNames.Contains(p.Name));
        }

        /// <summary>
        /// Each sequence number is a literal fixed to its call site. The renderer compares these
        /// numbers between renders to match old frames with new ones, so they must never be
        /// computed or shared by two call sites. Each helper keeps its own range: popups 10–53,
        /// layout 54–59 and 125–128, sidebar 60–124, user panel 129–311, project panel 312–355 plus
        /// 1250–1275, toolbar 356–403, tabs 404–1249, and organizations 1276–1349. New elements
        /// need unused numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The header lives in its own div, which is closed before any state check. It
            // therefore shows in every state, including access denied and loading.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container pr-5");
            builder.AddAttribute(2, ScopeId);
            builder.OpenComponent<TaskManager.API.Client.Components.Headers.DefaultHeader>(3);
            builder.CloseComponent();
            builder.CloseElement();
            // The gradient separator acts as the loading indicator. It is skipped when access is
            // denied, because the denial message replaces the page.
            if (IsLoading && !AccessDenied)
            {
                builder.AddMarkupContent(4, "<section class=\"seperator-wrapper\" b-kctdre7faq><div class=\"seperator gradient\" b-kctdre7faq></div></section>");
            }
            if (AccessDenied)
            {
                // Returning here means a denied user gets only the header and this message: no
                // popups, no sidebar and no panels.
                builder.AddMarkupContent(5, "<div class=\"alert alert-info\" b-kctdre7faq>\r\n        Page not found\r\n    </div>");
                return;
            }

            // The documents popup sits above the Projects and IsLoading check, so it stays in the
            // render tree while data reloads. The Documents link in the Modules tab opens it by
            // setting PopUpModule and ModuleDocumnetsIsOpened.
            builder.OpenComponent<ModuleDocumentsPopUp>(6);
            builder.AddAttribute(7, "Module", (object)PopUpModule);
            builder.AddAttribute(8, "IsOpened", ModuleDocumnetsIsOpened);
            // IsOpened and IsOpenedChanged form a two-way binding pair: when the popup closes
            // itself, it reports false and the lambda stores it. Because the callback is created
            // with this as receiver, the page re-renders after the flag changes.
            builder.AddAttribute(9, "IsOpenedChanged", EventCallback.Factory.Create<bool>(this, (bool value) => ModuleDocumnetsIsOpened = value));
            builder.CloseComponent();

            // Both checks are needed. The sidebar iterates Projects and would throw on null, and
            // IsLoading keeps the popups, sidebar and panels hidden while it is set.
            if (Projects == null || IsLoading)
            {
                return;
            }

            // The popups are added before the main layout so they share its lifetime. They are
            // present whenever the sidebar and panels are, and absent during loading.
            RenderPopups(builder);

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "container");
            builder.AddAttribute(56, ScopeId);
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "d-flex");
            builder.AddAttribute(59, ScopeId);
            RenderSidebar(builder);
            builder.AddMarkupContent(125, "\r\n                ");
            builder.OpenElement(126, "div");
            builder.AddAttribute(127, "class", "flex-grow-1");
            builder.AddAttribute(128, ScopeId);
            // category picks the main panel. A value of 1 shows the user panel, 0 shows the
            // project panel, and any other value shows the organization panel. Only the Users '+'
            // in the sidebar sets category directly, to 1; the other sidebar actions go through
            // SelectProject, SelectUser and SelectOrganization.
            if (category == 1)
            {
                RenderUserPanel(builder);
            }
            else if (category == 0)
            {
                RenderProjectPanel(builder);
            }
            else
            {
                RenderOrganizationPanel(builder);
            }
            // The three closes match, in order, the flex-grow-1 div, the d-flex row and the outer
            // container opened above. Adding an element in between requires a matching close here.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Adds two Popup components whose visibility is two-way bound to LinkedTasksDisplay and
        /// ExceptionPopupDisplay. The buttons inside only clear those flags. To show a popup, other
        /// page code sets its flag to true, after filling linkedTasks or ExceptionText with what it
        /// should display.
        /// </summary>
        private void RenderPopups(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Popup>(10);
            builder.AddAttribute(11, "Title", "You can't do that. One or more tasks use this module");
            builder.AddAttribute(12, "Display", LinkedTasksDisplay);
            builder.AddAttribute(13, "DisplayChanged", EventCallback.Factory.Create<bool>(this, (bool value) => LinkedTasksDisplay = value));
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(builder2 =>
            {
                builder2.OpenElement(15, "div");
                builder2.AddAttribute(16, "class", "addMembers_popup");
                builder2.AddAttribute(17, ScopeId);
                // Count() walks the whole sequence. When linkedTasks is null or empty, the popup
                // body is an empty div, and only the title and Cancel button show.
                if (linkedTasks != null && linkedTasks.Count() != 0)
                {
                    builder2.OpenElement(18, "table");
                    builder2.AddAttribute(19, "class", "table table-striped table-tasks");
                    builder2.AddAttribute(20, ScopeId);
                    builder2.OpenElement(21, "tbody");
                    builder2.AddAttribute(22, ScopeId);
                    // Each linked task becomes a row whose name text sits directly inside the tr,
                    // with no td. The name is read from the IdNameDTO at render time.
                    foreach (IdNameDTO task in linkedTasks)
                    {
                        builder2.OpenElement(23, "tr");
                        builder2.AddAttribute(24, ScopeId);
                        builder2.AddContent(25, task.Name);
                        builder2.CloseElement();
                    }
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                builder2.CloseElement();
                builder2.AddMarkupContent(26, "\r\n            ");
                builder2.OpenElement(27, "div");
                builder2.AddAttribute(28, "class", "popup_buttonsToolbar");
                builder2.AddAttribute(29, ScopeId);
                builder2.OpenElement(30, "button");
                // Cancel only hides the popup. linkedTasks is left as it is, so the same list
                // appears again if the flag is set without refilling it.
                builder2.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { LinkedTasksDisplay = false; }));
                builder2.AddAttribute(32, "class", "btn btn-d btn-d-blue");
                builder2.AddAttribute(33, ScopeId);
                builder2.AddMarkupContent(34, "\r\n                    Cancel\r\n                ");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(35, "\r\n        ");
            builder.OpenComponent<Popup>(36);
            builder.AddAttribute(37, "Title", "Error");
            builder.AddAttribute(38, "Display", ExceptionPopupDisplay);
            builder.AddAttribute(39, "DisplayChanged", EventCallback.Factory.Create<bool>(this, (bool value) => ExceptionPopupDisplay = value));
            builder.AddAttribute(40, "ChildContent", (RenderFragment)(builder2 =>
            {
                builder2.OpenElement(41, "div");
                builder2.AddAttribute(42, "class", "addMembers_popup");
                builder2.AddAttribute(43, ScopeId);
                // ExceptionText is added as text content, not markup, so any angle brackets in an
                // exception message are escaped and shown literally.
                builder2.AddContent(44, ExceptionText);
                builder2.CloseElement();
                builder2.AddMarkupContent(45, "\r\n            ");
                builder2.OpenElement(46, "div");
                builder2.AddAttribute(47, "class", "popup_buttonsToolbar d-flex justify-content-center");
                builder2.AddAttribute(48, ScopeId);
                builder2.OpenElement(49, "button");
                // Ok clears only the display flag. ExceptionText keeps its old value until
                // something assigns a new one.
                builder2.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ExceptionPopupDisplay = false; }));
                builder2.AddAttribute(51, "class", "btn btn-d btn-d-blue");
                builder2.AddAttribute(52, ScopeId);
                builder2.AddMarkupContent(53, "\r\n                    Ok\r\n                ");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds three collapsible groups with the same layout. Each has a header with an arrow
        /// toggle, an optional '+' action and, when expanded, a list whose items call a select
        /// method with the item's Id. The flags ProjectsExpanded, UsersExpanded and
        /// OrganizationsExpanded are independent, so any combination of groups can be open.
        /// </summary>
        private void RenderSidebar(RenderTreeBuilder builder)
        {
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, ScopeId);
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "category-wrap");
            builder.AddAttribute(64, ScopeId);

            builder.OpenElement(65, "h3");
            // For Projects, the whole h3 header toggles the list, while for Users and
            // Organizations only the arrow anchor does. The Projects '+' span sits inside this h3
            // without stopping propagation, so a click on it also reaches this handler.
            builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                ProjectsExpanded = !ProjectsExpanded;
                StateHasChanged();
            }));
            builder.AddAttribute(67, ScopeId);
            builder.OpenElement(68, "a");
            // 'active' is appended to the arrow's class while the group is open. In the closed
            // state the class string ends in a space, which the browser ignores.
            builder.AddAttribute(69, "class", "arrow_settings " + (ProjectsExpanded ? "active" : ""));
            builder.AddAttribute(70, ScopeId);
            builder.CloseElement();
            builder.AddMarkupContent(71, "\r\n                            ");
            builder.AddMarkupContent(72, "<label b-kctdre7faq>Projects</label>");
            // The Projects '+' appears for global admins and for users whose IsAdmin is true. It
            // calls NewProject with no arguments.
            if (CurrentUser.IsGlobalAdmin || IsAdmin)
            {
                builder.OpenElement(73, "span");
                builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NewProject()));
                builder.AddAttribute(75, ScopeId);
                builder.AddMarkupContent(76, "\r\n                                    +\r\n                                ");
                builder.CloseElement();
            }
            builder.CloseElement();
            if (ProjectsExpanded)
            {
                builder.OpenElement(77, "ul");
                builder.AddAttribute(78, ScopeId);
                // C# gives each foreach iteration its own project variable, so every item's lambda
                // keeps the project it was built for. Clicking an item passes that project's Id to
                // SelectProject, not the Id of the last project in the loop.
                foreach (GetProjectsViewModel project in Projects)
                {
                    builder.OpenElement(79, "li");
                    builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectProject(project.Id)));
                    builder.AddAttribute(81, ScopeId);
                    builder.OpenElement(82, "p");
                    builder.AddAttribute(83, ScopeId);
                    builder.AddContent(84, project.ProjectName);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.OpenElement(85, "h3");
            builder.AddAttribute(86, ScopeId);
            builder.OpenElement(87, "a");
            builder.AddAttribute(88, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                UsersExpanded = !UsersExpanded;
                StateHasChanged();
            }));
            builder.AddAttribute(89, "class", "arrow_settings " + (UsersExpanded ? "active" : ""));
            builder.AddAttribute(90, ScopeId);
            builder.CloseElement();
            builder.AddMarkupContent(91, "\r\n                            ");
            builder.AddMarkupContent(92, "<label b-kctdre7faq>Users</label>");
            // Only global admins get the Users '+'. It sets category to 1 and clears SelectedUser.
            // RenderUserPanel then shows the add-user form instead of an edit form, provided
            // sendInviteDTO is not null.
            if (CurrentUser.IsGlobalAdmin)
            {
                builder.OpenElement(93, "span");
                builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    category = 1;
                    SelectedUser = null;
                    StateHasChanged();
                }));
                builder.AddAttribute(95, ScopeId);
                builder.AddMarkupContent(96, "\r\n                                    +\r\n                                ");
                builder.CloseElement();
            }
            builder.CloseElement();
            if (UsersExpanded)
            {
                builder.OpenElement(97, "ul");
                builder.AddAttribute(98, ScopeId);
                // users feeds this list. The SelectUser called here takes one Id; it is a
                // different overload from the two-argument SelectUser that the team checkboxes
                // call.
                foreach (IdNameDTO user in users)
                {
                    builder.OpenElement(99, "li");
                    builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectUser(user.Id)));
                    builder.AddAttribute(101, ScopeId);
                    builder.OpenElement(102, "p");
                    builder.AddAttribute(103, ScopeId);
                    builder.AddContent(104, user.Name);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.OpenElement(105, "h3");
            builder.AddAttribute(106, ScopeId);
            builder.OpenElement(107, "a");
            builder.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                OrganizationsExpanded = !OrganizationsExpanded;
                StateHasChanged();
            }));
            builder.AddAttribute(109, "class", "arrow_settings " + (OrganizationsExpanded ? "active" : ""));
            builder.AddAttribute(110, ScopeId);
            builder.CloseElement();
            builder.AddMarkupContent(111, "\r\n                            ");
            builder.AddMarkupContent(112, "<label b-kctdre7faq>Organizations</label>\r\n                            ");
            // The Organizations '+' has no role check. It calls SelectOrganization with 0, the
            // same method the list items call with a real organization Id.
            builder.OpenElement(113, "span");
            builder.AddAttribute(114, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectOrganization(0)));
            builder.AddAttribute(115, ScopeId);
            builder.AddMarkupContent(116, "\r\n                                +\r\n                            ");
            builder.CloseElement();
            builder.CloseElement();
            if (OrganizationsExpanded)
            {
                builder.OpenElement(117, "ul");
                builder.AddAttribute(118, ScopeId);
                // Items are built from Organizations, the same list the user panel and invite tab
                // read for their organization dropdowns. A change to that list shows in all three
                // places on the next render.
                foreach (IdNameDTO org in Organizations)
                {
                    builder.OpenElement(119, "li");
                    builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectOrganization(org.Id)));
                    builder.AddAttribute(121, ScopeId);
                    builder.OpenElement(122, "p");
                    builder.AddAttribute(123, ScopeId);
                    builder.AddContent(124, org.Name);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            // These closes end category-wrap and the outer sidebar div, in that order.
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders one of two forms, or nothing. The add-user form needs sendInviteDTO not null, a
        /// global admin and no selected user. The edit form needs SelectedUser set. Because both
        /// conditions test SelectedUser in opposite ways, the two forms never show together. A
        /// non-admin with no selected user sees an empty panel.
        /// </summary>
        private void RenderUserPanel(RenderTreeBuilder builder)
        {
            if (sendInviteDTO != null && CurrentUser.IsGlobalAdmin && SelectedUser == null)
            {
                builder.OpenElement(129, "div");
                builder.AddAttribute(130, "class", "container");
                builder.AddAttribute(131, ScopeId);
                builder.OpenElement(132, "div");
                builder.AddAttribute(133, "class", "projects_container");
                builder.AddAttribute(134, ScopeId);
                builder.OpenElement(135, "div");
                builder.AddAttribute(136, "class", "projects_projectRow");
                builder.AddAttribute(137, ScopeId);
                builder.AddMarkupContent(138, "<div class=\"projectRow_title\" b-kctdre7faq>\r\n                                            Add new user\r\n                                        </div>\r\n                                        ");
                // EditForm builds its EditContext from sendInviteDTO and calls SendInvite only
                // after validation passes. DataAnnotationsValidator checks the attributes on
                // sendInviteDTO's type, and ValidationSummary lists any failures above the fields.
                builder.OpenComponent<EditForm>(139);
                builder.AddAttribute(140, "Model", (object)sendInviteDTO);
                builder.AddAttribute(141, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => SendInvite()));
                builder.AddAttribute(142, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
                {
                    builder2.OpenComponent<DataAnnotationsValidator>(143);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(144, "\r\n                                            ");
                    builder2.OpenComponent<ValidationSummary>(145);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(146, "\r\n                                            ");
                    builder2.OpenComponent<Validator>(147);
                    // Every form on the page captures its Validator into the single
                    // serverSideValidator field. Only one panel renders, and each panel or tab
                    // renders at most one form, so after a render the field refers to the
                    // validator of the form on screen.
                    builder2.AddComponentReferenceCapture(148, value => serverSideValidator = (Validator)value);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(149, "\r\n                                            ");
                    builder2.OpenElement(150, "table");
                    builder2.AddAttribute(151, "class", "table");
                    builder2.AddAttribute(152, ScopeId);
                    builder2.OpenElement(153, "tr");
                    builder2.AddAttribute(154, ScopeId);
                    builder2.AddMarkupContent(155, "<td b-kctdre7faq>\r\n                                                        Email\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(156, "td");
                    builder2.AddAttribute(157, ScopeId);
                    builder2.OpenComponent<InputText>(158);
                    builder2.AddAttribute(159, "class", "form-control");
                    builder2.AddAttribute(160, "id", "Email");
                    builder2.AddAttribute(161, "Value", sendInviteDTO.Email);
                    builder2.AddAttribute(162, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => sendInviteDTO.Email = value));
                    // Value, ValueChanged and ValueExpression form the binding trio InputText
                    // needs. ValueExpression tells the EditContext which model property this input
                    // edits, so validation messages and field state attach to sendInviteDTO.Email.
                    builder2.AddAttribute(163, "ValueExpression", (Expression<Func<string>>)(() => sendInviteDTO.Email));
                    builder2.CloseComponent();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(164, "\r\n                                                ");
                    builder2.OpenElement(165, "tr");
                    builder2.AddAttribute(166, ScopeId);
                    builder2.AddMarkupContent(167, "<td b-kctdre7faq>\r\n                                                        Name\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(168, "td");
                    builder2.AddAttribute(169, ScopeId);
                    builder2.OpenComponent<InputText>(170);
                    builder2.AddAttribute(171, "class", "form-control");
                    builder2.AddAttribute(172, "id", "Name");
                    builder2.AddAttribute(173, "Value", sendInviteDTO.Name);
                    builder2.AddAttribute(174, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => sendInviteDTO.Name = value));
                    builder2.AddAttribute(175, "ValueExpression", (Expression<Func<string>>)(() => sendInviteDTO.Name));
                    builder2.CloseComponent();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(176, "\r\n                                                ");
                    builder2.OpenElement(177, "tr");
                    builder2.AddAttribute(178, ScopeId);
                    builder2.AddMarkupContent(179, "<td b-kctdre7faq>\r\n                                                        Surname\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(180, "td");
                    builder2.AddAttribute(181, ScopeId);
                    builder2.OpenComponent<InputText>(182);
                    builder2.AddAttribute(183, "class", "form-control");
                    builder2.AddAttribute(184, "id", "Surname");
                    builder2.AddAttribute(185, "Value", sendInviteDTO.Surname);
                    builder2.AddAttribute(186, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => sendInviteDTO.Surname = value));
                    builder2.AddAttribute(187, "ValueExpression", (Expression<Func<string>>)(() => sendInviteDTO.Surname));
                    builder2.CloseComponent();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(188, "\r\n                                                ");
                    // The submit button is plain markup inside the EditForm's form element.
                    // Clicking it submits the form and, when valid, runs SendInvite.
                    builder2.AddMarkupContent(189, "<tr b-kctdre7faq><td b-kctdre7faq><button type=\"submit\" b-kctdre7faq>Submit</button></td>\r\n                                                    <td b-kctdre7faq></td></tr>");
                    builder2.CloseElement();
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // The edit form binds directly to the SelectedUser object. Each field change is
            // written into that object immediately, before the Update button runs UpdateUser.
            if (SelectedUser != null)
            {
                builder.OpenElement(190, "div");
                builder.AddAttribute(191, "class", "container");
                builder.AddAttribute(192, ScopeId);
                builder.OpenElement(193, "div");
                builder.AddAttribute(194, "class", "users_container");
                builder.AddAttribute(195, ScopeId);
                builder.OpenElement(196, "div");
                builder.AddAttribute(197, "class", "projects_projectRow");
                builder.AddAttribute(198, ScopeId);
                builder.OpenElement(199, "div");
                builder.AddAttribute(200, "class", "projectRow_title");
                builder.AddAttribute(201, ScopeId);
                builder.OpenElement(202, "span");
                builder.AddAttribute(203, ScopeId);
                // The title shows Surname, one space, then Name. A null part renders as nothing,
                // leaving just the space.
                builder.AddContent(204, SelectedUser.Surname);
                builder.AddContent(205, " ");
                builder.AddContent(206, SelectedUser.Name);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(207, "\r\n                                        ");
                builder.AddMarkupContent(208, "<div class=\"projects_toolbar\" b-kctdre7faq><div class=\"tool active\" b-kctdre7faq>\r\n                                                Generals\r\n                                            </div></div>");
                builder.CloseElement();
                builder.AddMarkupContent(209, "\r\n                                    ");
                builder.OpenComponent<EditForm>(210);
                // The model is SelectedUser itself rather than a copy. Edits made here stay in
                // that object even if UpdateUser is never called.
                builder.AddAttribute(211, "Model", (object)SelectedUser);
                builder.AddAttribute(212, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => UpdateUser()));
                builder.AddAttribute(213, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
                {
                    builder2.OpenComponent<DataAnnotationsValidator>(214);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(215, "\r\n                                        ");
                    builder2.OpenComponent<ValidationSummary>(216);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(217, "\r\n                                        ");
                    builder2.OpenComponent<Validator>(218);
                    builder2.AddComponentReferenceCapture(219, value => serverSideValidator = (Validator)value);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(220, "\r\n                                        ");
                    builder2.OpenElement(221, "div");
                    builder2.AddAttribute(222, "class", "d-flex");
                    builder2.AddAttribute(223, ScopeId);
                    builder2.OpenElement(224, "table");
                    builder2.AddAttribute(225, "class", "table table-borderless");
                    builder2.AddAttribute(226, ScopeId);

                    builder2.OpenElement(227, "tr");
                    builder2.AddAttribute(228, ScopeId);
                    builder2.AddMarkupContent(229, "<td width=\"180\" b-kctdre7faq>\r\n                                                        Name\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(230, "td");
                    builder2.AddAttribute(231, ScopeId);
                    builder2.OpenElement(232, "input");
                    builder2.AddAttribute(233, "class", "form-control");
                    builder2.AddAttribute(234, "placeholder", "Name");
                    // Plain inputs use the onchange binder, so the model is updated when the field
                    // loses focus or the change is committed, not on every keystroke.
                    // SetUpdatesAttributeName tells the renderer that the browser itself changes
                    // 'value', so the diff does not overwrite what the user typed.
                    builder2.AddAttribute(235, "value", BindConverter.FormatValue(SelectedUser.Name));
                    builder2.AddAttribute(236, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => SelectedUser.Name = value, SelectedUser.Name));
                    builder2.SetUpdatesAttributeName("value");
                    builder2.AddAttribute(237, ScopeId);
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(238, "\r\n                                                ");

                    builder2.OpenElement(239, "tr");
                    builder2.AddAttribute(240, ScopeId);
                    builder2.AddMarkupContent(241, "<td width=\"180\" b-kctdre7faq>\r\n                                                        Surname\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(242, "td");
                    builder2.AddAttribute(243, ScopeId);
                    builder2.OpenElement(244, "input");
                    builder2.AddAttribute(245, "class", "form-control");
                    builder2.AddAttribute(246, "placeholder", "Surname");
                    builder2.AddAttribute(247, "value", BindConverter.FormatValue(SelectedUser.Surname));
                    builder2.AddAttribute(248, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => SelectedUser.Surname = value, SelectedUser.Surname));
                    builder2.SetUpdatesAttributeName("value");
                    builder2.AddAttribute(249, ScopeId);
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(250, "\r\n                                                ");

                    builder2.OpenElement(251, "tr");
                    builder2.AddAttribute(252, ScopeId);
                    builder2.AddMarkupContent(253, "<td width=\"180\" b-kctdre7faq>\r\n                                                        Username\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(254, "td");
                    builder2.AddAttribute(255, ScopeId);
                    builder2.OpenElement(256, "input");
                    builder2.AddAttribute(257, "class", "form-control");
                    // The Username input is disabled. The browser never fires change events for
                    // it, and its binder only exists so the input can be written the same way as
                    // the others.
                    builder2.AddAttribute(258, "disabled");
                    builder2.AddAttribute(259, "placeholder", "Username");
                    builder2.AddAttribute(260, "value", BindConverter.FormatValue(SelectedUser.UserName));
                    builder2.AddAttribute(261, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => SelectedUser.UserName = value, SelectedUser.UserName));
                    builder2.SetUpdatesAttributeName("value");
                    builder2.AddAttribute(262, ScopeId);
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(263, "\r\n                                                ");

                    builder2.OpenElement(264, "tr");
                    builder2.AddAttribute(265, ScopeId);
                    builder2.AddMarkupContent(266, "<td width=\"180\" b-kctdre7faq>\r\n                                                        Email\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(267, "td");
                    builder2.AddAttribute(268, ScopeId);
                    builder2.OpenElement(269, "input");
                    builder2.AddAttribute(270, "class", "form-control");
                    builder2.AddAttribute(271, "placeholder", "Email");
                    builder2.AddAttribute(272, "value", BindConverter.FormatValue(SelectedUser.Email));
                    builder2.AddAttribute(273, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => SelectedUser.Email = value, SelectedUser.Email));
                    builder2.SetUpdatesAttributeName("value");
                    builder2.AddAttribute(274, ScopeId);
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(275, "\r\n                                                ");

                    builder2.OpenElement(276, "tr");
                    builder2.AddAttribute(277, ScopeId);
                    builder2.AddMarkupContent(278, "<td width=\"180\" b-kctdre7faq>\r\n                                                        Customer\r\n                                                    </td>\r\n                                                    ");
                    builder2.OpenElement(279, "td");
                    builder2.AddAttribute(280, ScopeId);
                    // InviteUserOrganizationsExpanded also controls the pricing method dropdown in
                    // the Modules add form and the organization dropdown in the invite tab.
                    // Opening one of them changes the flag all three read.
                    if (!InviteUserOrganizationsExpanded)
                    {
                        builder2.OpenElement(281, "div");
                        builder2.AddAttribute(282, "class", "drop_btn_wrp");
                        builder2.AddAttribute(283, ScopeId);
                        builder2.OpenElement(284, "button");
                        builder2.AddAttribute(285, "type", "button");
                        // Because the collapsed button only shows when the flag is false, this
                        // toggle always sets it to true. The awaited InvokeAsync re-renders with
                        // the open dropdown.
                        builder2.AddAttribute(286, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                        {
                            InviteUserOrganizationsExpanded = !InviteUserOrganizationsExpanded;
                            await InvokeAsync(StateHasChanged);
                        }));
                        builder2.AddAttribute(287, ScopeId);
                        // Shows the name of the organization whose Id equals
                        // SelectedUser.CustomerId. Example: CustomerId 4 with Organizations {3:
                        // "A", 4: "B"} shows "B". A null CustomerId, or an Id with no match, shows
                        // an empty button.
                        builder2.AddContent(288, Organizations.FirstOrDefault(p => p.Id == SelectedUser.CustomerId)?.Name);
                        builder2.CloseElement();
                        builder2.CloseElement();
                    }
                    else
                    {
                        // The int? value type lets the dropdown work with SelectedUser.CustomerId,
                        // which is nullable.
                        builder2.OpenComponent<ButtonDropdown<IdNameDTO, int?>>(289);
                        builder2.AddAttribute(290, "Elements", Organizations);
                        builder2.AddAttribute(291, "ValueFunc", new Func<IdNameDTO, int?>(p => p.Id));
                        builder2.AddAttribute(292, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                        // ButtonDropdown takes these callbacks as plain Actions, not
                        // EventCallbacks, so the page is not re-rendered for them automatically.
                        // Each one closes the dropdown and asks for a re-render itself. The async
                        // lambdas return to the caller at their first await.
                        builder2.AddAttribute(293, "OnValueChange", new Action(async () =>
                        {
                            InviteUserOrganizationsExpanded = false;
                            await InvokeAsync(StateHasChanged);
                        }));
                        builder2.AddAttribute(294, "OnOutsideClick", new Action(async () =>
                        {
                            InviteUserOrganizationsExpanded = false;
                            await InvokeAsync(StateHasChanged);
                        }));
                        // The chosen value goes back through SelectedValueChanged into
                        // SelectedUser.CustomerId. That callback is an EventCallback with this as
                        // receiver, so it re-renders the page after storing the value.
                        builder2.AddAttribute(295, "SelectedValue", SelectedUser.CustomerId);
                        builder2.AddAttribute(296, "SelectedValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => SelectedUser.CustomerId = value));
                        builder2.CloseComponent();
                    }
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(297, "\r\n                                                ");

                    builder2.OpenElement(298, "tr");
                    builder2.AddAttribute(299, ScopeId);
                    builder2.OpenElement(300, "td");
                    builder2.AddAttribute(301, "width", "180");
                    builder2.AddAttribute(302, "colspan", "2");
                    builder2.AddAttribute(303, ScopeId);
                    // This Update button has no type attribute. Inside a form, an HTML button
                    // defaults to submit, so it submits the EditForm and runs UpdateUser when
                    // valid.
                    builder2.AddMarkupContent(304, "<button class=\"btn btn-d btn-d-blue mr-2\" b-kctdre7faq>\r\n                                                            Update\r\n                                                        </button>\r\n                                                        ");
                    builder2.OpenElement(305, "div");
                    builder2.AddAttribute(306, "class", "btn btn-d btn-d-blue");
                    // Resend invite is a div, not a button, so clicking it never submits the form
                    // or runs validation. It calls ResendInvite directly with the selected user's
                    // Id.
                    builder2.AddAttribute(307, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ResendInvite(SelectedUser.Id)));
                    builder2.AddAttribute(308, ScopeId);
                    builder2.AddMarkupContent(309, "\r\n                                                            Resend invite\r\n                                                        ");
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    // UpdateSuccess and ResendSuccess are independent, so both confirmations can
                    // show at once. They are only read here; other page code sets and clears them.
                    if (UpdateSuccess)
                    {
                        builder2.AddMarkupContent(310, "<div class=\"alert alert-info\" b-kctdre7faq>\r\n                                                Successfully updated\r\n                                            </div>");
                    }
                    if (ResendSuccess)
                    {
                        builder2.AddMarkupContent(311, "<div class=\"alert alert-info\" b-kctdre7faq>\r\n                                                Mail has been sended\r\n                                            </div>");
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Shows the selected project when ProjectDTO is set: a title row with rename and remove
        /// controls, the tab toolbar, and the active tab. With no ProjectDTO it shows the
        /// add-project form instead. Every tab reads ProjectDTO and its collections directly, so
        /// they must be non-null whenever ProjectDTO is.
        /// </summary>
        private void RenderProjectPanel(RenderTreeBuilder builder)
        {
            builder.OpenElement(312, "div");
            builder.AddAttribute(313, "class", "container");
            builder.AddAttribute(314, ScopeId);
            if (ProjectDTO != null)
            {
                builder.OpenElement(315, "div");
                builder.AddAttribute(316, "class", "projects_container");
                builder.AddAttribute(317, ScopeId);
                builder.OpenElement(318, "div");
                builder.AddAttribute(319, "class", "projects_projectRow");
                builder.AddAttribute(320, ScopeId);
                builder.OpenElement(321, "div");
                builder.AddAttribute(322, "class", "projectRow_title");
                builder.AddAttribute(323, ScopeId);
                // The title switches to an editable input while renameProjectDTO.Id equals
                // ProjectDTO.Id. Edit passes the project's Id to EditProjectClick, and Cancel
                // passes 0.
                if (renameProjectDTO.Id == ProjectDTO.Id)
                {
                    builder.OpenElement(324, "input");
                    builder.AddAttribute(325, "class", "form-control");
                    builder.AddAttribute(326, "value", BindConverter.FormatValue(renameProjectDTO.Name));
                    builder.AddAttribute(327, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => renameProjectDTO.Name = value, renameProjectDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(328, ScopeId);
                    builder.CloseElement();
                    builder.AddMarkupContent(329, "\r\n                                                ");
                    builder.OpenElement(330, "button");
                    builder.AddAttribute(331, "class", "btn btn-d btn-d-blue ml-2 ml-2");
                    // Accept only sends the project's Id. The new name is already in
                    // renameProjectDTO.Name, put there by the input's binder when its change event
                    // fired.
                    builder.AddAttribute(332, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameProject(ProjectDTO.Id)));
                    builder.AddAttribute(333, ScopeId);
                    builder.AddMarkupContent(334, "\r\n                                                    Accept\r\n                                                ");
                    builder.CloseElement();
                    builder.AddMarkupContent(335, "\r\n                                                ");
                    builder.OpenElement(336, "button");
                    builder.AddAttribute(337, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(338, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditProjectClick(0)));
                    builder.AddAttribute(339, ScopeId);
                    builder.AddMarkupContent(340, "\r\n                                                    Cancel\r\n                                                ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(341, "span");
                    builder.AddAttribute(342, ScopeId);
                    builder.AddContent(343, ProjectDTO.ProjectName);
                    builder.CloseElement();
                    // Edit and Remove appear only for global admins or users whose project roles
                    // include "Project Admin". Remove passes the whole ProjectDTO, not just its
                    // Id.
                    if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Admin"))
                    {
                        builder.OpenElement(344, "button");
                        builder.AddAttribute(345, "class", "btn btn-d btn-d-blue ml-2");
                        builder.AddAttribute(346, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditProjectClick(ProjectDTO.Id)));
                        builder.AddAttribute(347, ScopeId);
                        builder.AddMarkupContent(348, "\r\n                                                        Edit\r\n                                                    ");
                        builder.CloseElement();
                        builder.AddMarkupContent(349, "\r\n                                                    ");
                        builder.OpenElement(350, "button");
                        builder.AddAttribute(351, "class", "btn btn-d btn-d-blue ml-2");
                        builder.AddAttribute(352, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveProject(ProjectDTO)));
                        builder.AddAttribute(353, ScopeId);
                        builder.AddMarkupContent(354, "\r\n                                                        Remove\r\n                                                    ");
                        builder.CloseElement();
                    }
                }
                builder.CloseElement();
                builder.AddMarkupContent(355, "\r\n                                        ");
                // The toolbar is drawn inside projects_projectRow, directly under the title, and
                // the active tab follows it in the same row.
                RenderProjectToolbar(builder);

                // ToolbarNumber maps to tabs as follows: 0 Teams, 1 Modules, 2 Subsystems, 3
                // Departments, 8 Customer departments, 4 Versions, 5 Sites, 6 Invite, 7 Rates. Any
                // other value leaves the tab area empty, as does 6 when its own condition fails.
                if (ToolbarNumber == 0)
                {
                    RenderTeamsTab(builder);
                }
                else if (ToolbarNumber == 1)
                {
                    RenderModulesTab(builder);
                }
                else if (ToolbarNumber == 2)
                {
                    RenderSubsystemsTab(builder);
                }
                else if (ToolbarNumber == 3)
                {
                    RenderDepartmentsTab(builder);
                }
                else if (ToolbarNumber == 8)
                {
                    RenderCustomerDepartmentsTab(builder);
                }
                else if (ToolbarNumber == 4)
                {
                    RenderVersionsTab(builder);
                }
                else if (ToolbarNumber == 5)
                {
                    RenderSitesTab(builder);
                }
                else if (ToolbarNumber == 6 && (!CurrentUser.IsGlobalAdmin || HasProjectRole("Project Admin")))
                {
                    RenderInviteTab(builder);
                }
                else if (ToolbarNumber == 7)
                {
                    RenderRatesTab(builder);
                }
                // These closes end projects_projectRow and projects_container. The outer container
                // is closed after the else branch, so both branches share it.
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                // With no ProjectDTO, the add-project heading is static markup, and the form
                // follows it outside projects_container.
                builder.AddMarkupContent(1250, "<div class=\"projects_container\" b-kctdre7faq><div class=\"projects_projectRow\" b-kctdre7faq><div class=\"projectRow_title\" b-kctdre7faq>\r\n                                            Add new Project\r\n                                        </div></div></div>\r\n                                ");
                builder.OpenComponent<EditForm>(1251);
                // addProjectDTO is the form model. AddProject runs only when it passes the
                // data-annotation checks.
                builder.AddAttribute(1252, "Model", (object)addProjectDTO);
                builder.AddAttribute(1253, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddProject()));
                builder.AddAttribute(1254, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
                {
                    builder2.OpenComponent<DataAnnotationsValidator>(1255);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(1256, "\r\n                                    ");
                    builder2.OpenComponent<ValidationSummary>(1257);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(1258, "\r\n                                    ");
                    builder2.OpenComponent<Validator>(1259);
                    builder2.AddComponentReferenceCapture(1260, value => serverSideValidator = (Validator)value);
                    builder2.CloseComponent();
                    builder2.AddMarkupContent(1261, "\r\n                                    ");
                    builder2.OpenElement(1262, "div");
                    builder2.AddAttribute(1263, "class", "d-flex");
                    builder2.AddAttribute(1264, ScopeId);
                    builder2.OpenElement(1265, "div");
                    builder2.AddAttribute(1266, "class", "flex-grow-1 pr-2");
                    builder2.AddAttribute(1267, ScopeId);
                    builder2.OpenElement(1268, "input");
                    builder2.AddAttribute(1269, "class", "form-control");
                    builder2.AddAttribute(1270, "placeholder", "Project name");
                    builder2.AddAttribute(1271, "value", BindConverter.FormatValue(addProjectDTO.Title));
                    builder2.AddAttribute(1272, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addProjectDTO.Title = value, addProjectDTO.Title));
                    builder2.SetUpdatesAttributeName("value");
                    builder2.AddAttribute(1273, ScopeId);
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.AddMarkupContent(1274, "\r\n                                        ");
                    // This submit button is the only way to add a project from the form. It
                    // submits the EditForm, which validates addProjectDTO.Title before calling
                    // AddProject.
                    builder2.AddMarkupContent(1275, "<div b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>\r\n                                                Add project\r\n                                            </button></div>");
                    builder2.CloseElement();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Each tab button appears only for the roles allowed to use it. Modules requires a global
        /// admin or the Project Manager, Billing Manager or Project Admin role. Teams through Sites
        /// require a global admin or Project Manager or Project Admin. InviteUser requires a
        /// non-admin, or Project Manager or Project Admin. Rates requires a global admin or Billing
        /// Manager or Project Admin. Example: a non-admin holding only "Billing Manager" sees
        /// Modules, InviteUser and Rates.
        /// </summary>
        private void RenderProjectToolbar(RenderTreeBuilder builder)
        {
            builder.OpenElement(356, "div");
            builder.AddAttribute(357, "class", "projects_toolbar");
            builder.AddAttribute(358, ScopeId);
            // Modules is drawn first even though its ToolbarNumber is 1. The order of the buttons
            // does not depend on the numbers they set.
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Billing Manager", "Project Admin"))
            {
                builder.OpenElement(359, "div");
                // Setting ToolbarNumber before awaiting SelectProject matters. The page re-renders
                // once when the handler first yields, showing the new tab with the current
                // ProjectDTO, and again after SelectProject finishes.
                builder.AddAttribute(360, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 1;
                    await SelectProject(ProjectDTO.Id);
                }));
                // The concatenation yields "tool  active" with two spaces for the current tab and
                // "tool " otherwise. Both are valid class lists.
                builder.AddAttribute(361, "class", "tool " + (ToolbarNumber == 1 ? " active" : ""));
                builder.AddAttribute(362, ScopeId);
                builder.AddMarkupContent(363, "\r\n                                                    Modules\r\n                                                ");
                builder.CloseElement();
            }
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(364, "div");
                builder.AddAttribute(365, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 0;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(366, "class", "tool " + (ToolbarNumber == 0 ? " active" : ""));
                builder.AddAttribute(367, ScopeId);
                builder.AddMarkupContent(368, "\r\n                                                    Teams\r\n                                                ");
                builder.CloseElement();
            }
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(369, "div");
                builder.AddAttribute(370, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 2;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(371, "class", "tool " + (ToolbarNumber == 2 ? " active" : ""));
                builder.AddAttribute(372, ScopeId);
                builder.AddMarkupContent(373, "\r\n                                                    Subsystems\r\n                                                ");
                builder.CloseElement();
            }
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(374, "div");
                builder.AddAttribute(375, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 3;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(376, "class", "tool " + (ToolbarNumber == 3 ? " active" : ""));
                builder.AddAttribute(377, ScopeId);
                builder.AddMarkupContent(378, "\r\n                                                    Department\r\n                                                ");
                builder.CloseElement();
            }
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(379, "div");
                builder.AddAttribute(380, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 8;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(381, "class", "tool " + (ToolbarNumber == 8 ? " active" : ""));
                builder.AddAttribute(382, ScopeId);
                builder.AddMarkupContent(383, "\r\n                                                    Customer Department\r\n                                                ");
                builder.CloseElement();
            }
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(384, "div");
                builder.AddAttribute(385, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 4;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(386, "class", "tool " + (ToolbarNumber == 4 ? " active" : ""));
                builder.AddAttribute(387, ScopeId);
                builder.AddMarkupContent(388, "\r\n                                                    Versions\r\n                                                ");
                builder.CloseElement();
            }
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(389, "div");
                builder.AddAttribute(390, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 5;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(391, "class", "tool " + (ToolbarNumber == 5 ? " active" : ""));
                builder.AddAttribute(392, ScopeId);
                builder.AddMarkupContent(393, "\r\n                                                    Sites\r\n                                                ");
                builder.CloseElement();
            }
            // Unlike the other buttons, this one tests that the user is not a global admin. Every
            // non-admin sees InviteUser, whatever project roles they hold.
            if (!CurrentUser.IsGlobalAdmin || HasProjectRole("Project Manager", "Project Admin"))
            {
                builder.OpenElement(394, "div");
                builder.AddAttribute(395, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 6;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(396, "class", "tool " + (ToolbarNumber == 6 ? " active" : ""));
                builder.AddAttribute(397, ScopeId);
                builder.AddMarkupContent(398, "\r\n                                                    InviteUser\r\n                                                ");
                builder.CloseElement();
            }
            // Rates leaves out Project Manager but includes Billing Manager. It is the only button
            // besides Modules that a Billing Manager can see.
            if (CurrentUser.IsGlobalAdmin || HasProjectRole("Billing Manager", "Project Admin"))
            {
                builder.OpenElement(399, "div");
                builder.AddAttribute(400, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    ToolbarNumber = 7;
                    await SelectProject(ProjectDTO.Id);
                }));
                builder.AddAttribute(401, "class", "tool " + (ToolbarNumber == 7 ? " active" : ""));
                builder.AddAttribute(402, ScopeId);
                builder.AddMarkupContent(403, "\r\n                                                    Rates\r\n                                                ");
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Lists the project's team members with a selection checkbox, their name and username, and
        /// one badge per role. It also draws controls to add members, remove the selected ones, and
        /// add a role to one member. The page state addTeamMember, selectedUsers and addRolePopup
        /// decides which controls appear.
        /// </summary>
        private void RenderTeamsTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(404, "div");
            builder.AddAttribute(405, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(406, ScopeId);
            // The member dropdown is open only for the project whose Id equals addTeamMember. "Add
            // Members" calls AddTeamDisplay with this project's Id, and an outside click resets
            // addTeamMember to 0.
            if (addTeamMember == ProjectDTO.Id)
            {
                builder.OpenComponent<ButtonDropdown<IdNameDTO, int>>(407);
                // Picking a member calls AddRemoveTeamMember for this project. The chosen user's
                // Id has already been stored in selectedUser through SelectedValueChanged. This
                // Action does not ask for a re-render itself.
                builder.AddAttribute(408, "OnValueChange", new Action(async () => await AddRemoveTeamMember(ProjectDTO.Id)));
                // An outside click closes the dropdown by resetting addTeamMember. A plain Action
                // does not trigger a re-render, so the handler calls StateHasChanged through
                // InvokeAsync.
                builder.AddAttribute(409, "OnOutsideClick", new Action(async () =>
                {
                    addTeamMember = 0;
                    await InvokeAsync(StateHasChanged);
                }));
                // Only project users who are not already on the team are offered, matched by Id.
                // Example: ProjectUsers Ids {1, 2, 3} and team UserIds {2} offer users 1 and 3.
                // The list is rebuilt on every render.
                builder.AddAttribute(410, "Elements", ProjectUsers.Where(p => ProjectDTO.Teams.Count(c => c.UserId == p.Id) == 0).ToList());
                builder.AddAttribute(411, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                builder.AddAttribute(412, "ValueFunc", new Func<IdNameDTO, int>(p => p.Id));
                builder.AddAttribute(413, "SelectedValue", selectedUser);
                // selectedUser is a plain int. With nothing picked it keeps its previous value.
                builder.AddAttribute(414, "SelectedValueChanged", EventCallback.Factory.Create<int>(this, (int value) => selectedUser = value));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(415, "button");
                builder.AddAttribute(416, "class", "btn btn-d btn-d-blue");
                builder.AddAttribute(417, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddTeamDisplay(ProjectDTO.Id)));
                builder.AddAttribute(418, ScopeId);
                builder.AddMarkupContent(419, "\r\n                                                        Add Members\r\n                                                    ");
                builder.CloseElement();
            }
            // selectedUsers holds (project Id, user Id) pairs. The Remove button appears only when
            // at least one pair belongs to this project, so selections made under another project
            // do not show it.
            if (selectedUsers.Count(p => p.Item1 == ProjectDTO.Id) > 0)
            {
                builder.OpenElement(420, "button");
                builder.AddAttribute(421, "class", "btn btn-d btn-d-blue");
                builder.AddAttribute(422, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveTeams()));
                builder.AddAttribute(423, ScopeId);
                builder.AddMarkupContent(424, "\r\n                                                        Remove from Team\r\n                                                    ");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(425, "\r\n                                            ");
            builder.OpenElement(426, "ul");
            builder.AddAttribute(427, "class", "data_list teams");
            builder.AddAttribute(428, ScopeId);
            // Each row's lambdas capture their own user variable from this foreach. The checkbox,
            // role badges and Add role button therefore all act on that row's member.
            foreach (TeamViewModel user in ProjectDTO.Teams)
            {
                // The tuple comparison matches both parts. Example: if selectedUsers holds (5,
                // 12), user 12 is marked only while project 5 is shown.
                bool isSelected = selectedUsers.Contains((ProjectDTO.Id, user.UserId));
                builder.OpenElement(429, "li");
                builder.AddAttribute(430, "class", isSelected ? " active" : "");
                builder.AddAttribute(431, ScopeId);
                builder.OpenElement(432, "div");
                // These wrappers stop click events from bubbling past the card. Clicks on the
                // checkbox or badges do not reach the enclosing list item.
                builder.AddEventStopPropagationAttribute(433, "onclick", true);
                builder.AddAttribute(434, "class", "data_list_card");
                builder.AddAttribute(435, ScopeId);
                builder.OpenElement(436, "div");
                builder.AddEventStopPropagationAttribute(437, "onclick", true);
                builder.AddAttribute(438, "class", "boxes");
                builder.AddAttribute(439, ScopeId);
                // The two branches differ only in the 'checked' attribute. The checkbox shows
                // whatever selectedUsers holds at render time, not the browser's own toggled
                // state.
                if (isSelected)
                {
                    builder.OpenElement(440, "input");
                    builder.AddAttribute(441, "type", "checkbox");
                    builder.AddAttribute(442, "style", "display: block;");
                    builder.AddAttribute(443, "checked");
                    builder.AddEventStopPropagationAttribute(444, "onclick", true);
                    // The two-argument SelectUser receives the project and member Ids. It is a
                    // different overload from the sidebar's single-Id SelectUser.
                    builder.AddAttribute(445, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectUser(ProjectDTO.Id, user.UserId)));
                    builder.AddAttribute(446, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(447, "input");
                    builder.AddAttribute(448, "type", "checkbox");
                    builder.AddAttribute(449, "style", "display: block;");
                    builder.AddEventStopPropagationAttribute(450, "onclick", true);
                    builder.AddAttribute(451, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectUser(ProjectDTO.Id, user.UserId)));
                    builder.AddAttribute(452, ScopeId);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(453, "\r\n                                                            ");
                builder.OpenElement(454, "span");
                builder.AddAttribute(455, "class", "group");
                builder.AddAttribute(456, ScopeId);
                builder.OpenElement(457, "div");
                builder.AddAttribute(458, ScopeId);
                builder.OpenElement(459, "div");
                builder.AddAttribute(460, "class", "ring-dropdown");
                builder.AddAttribute(461, "style", "font-weight: bold");
                builder.AddAttribute(462, ScopeId);
                builder.AddContent(463, user.Name);
                builder.AddContent(464, " ");
                builder.AddContent(465, user.Surname);
                builder.CloseElement();
                builder.AddMarkupContent(466, "\r\n                                                                    ");
                builder.OpenElement(467, "div");
                builder.AddAttribute(468, "class", "ring-dropdown");
                builder.AddAttribute(469, ScopeId);
                builder.AddContent(470, user.UserName);
                builder.CloseElement();
                builder.CloseElement();
                // Each role badge is itself clickable. Clicking anywhere on it, not only the red X
                // image, calls AddRemoveRole with the real role Id.
                foreach (IdNameDTO role in user.Roles)
                {
                    builder.OpenElement(471, "div");
                    builder.AddAttribute(472, "class", "badge1");
                    builder.AddAttribute(473, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddRemoveRole(ProjectDTO.Id, user.UserId, role.Id)));
                    builder.AddAttribute(474, ScopeId);
                    builder.OpenElement(475, "p");
                    builder.AddAttribute(476, ScopeId);
                    builder.AddContent(477, role.Name);
                    builder.CloseElement();
                    builder.AddMarkupContent(478, "\r\n                                                                        ");
                    // The X is static markup with no handler of its own. Clicks on it reach the
                    // badge's onclick.
                    builder.AddMarkupContent(479, "<div class=\"xbtn\" b-kctdre7faq><img src=\"/Red_X.png\" b-kctdre7faq></div>");
                    builder.CloseElement();
                }
                // The role dropdown shows under the single member whose project and user Ids both
                // match addRolePopup. Other members show the Add role button.
                if (addRolePopup.ProjectId == ProjectDTO.Id && addRolePopup.UserId == user.UserId)
                {
                    builder.OpenComponent<ButtonDropdown<IdNameDTO, int>>(480);
                    // Picking a role calls AddRemoveRole with role Id 0. The chosen role is passed
                    // through selectedRole, which SelectedValueChanged sets, not through this
                    // argument.
                    builder.AddAttribute(481, "OnValueChange", new Action(async () => await AddRemoveRole(ProjectDTO.Id, user.UserId, 0)));
                    // A role is hidden only when user.Roles contains an object equal to it under
                    // IdNameDTO's Equals. Whether that compares Ids or references depends on
                    // IdNameDTO.
                    builder.AddAttribute(482, "Elements", roles.Where(p => !user.Roles.Contains(p)).ToList());
                    builder.AddAttribute(483, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                    builder.AddAttribute(484, "ValueFunc", new Func<IdNameDTO, int>(p => p.Id));
                    // Clearing both parts of addRolePopup closes the dropdown. A plain Action does
                    // not trigger a re-render, so it requests one.
                    builder.AddAttribute(485, "OnOutsideClick", new Action(async () =>
                    {
                        addRolePopup.ProjectId = 0;
                        addRolePopup.UserId = 0;
                        await InvokeAsync(StateHasChanged);
                    }));
                    // selectedRole keeps its last value between openings of the dropdown, the same
                    // as selectedUser.
                    builder.AddAttribute(486, "SelectedValue", selectedRole);
                    builder.AddAttribute(487, "SelectedValueChanged", EventCallback.Factory.Create<int>(this, (int value) => selectedRole = value));
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenElement(488, "button");
                    builder.AddAttribute(489, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(490, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddRoleDropdownDisplay(ProjectDTO.Id, user.UserId)));
                    builder.AddAttribute(491, ScopeId);
                    builder.AddMarkupContent(492, "\r\n                                                                        Add role\r\n                                                                    ");
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Draws the add-module form and a table of the project's modules. Each row has an active
        /// switch, a name that becomes an input in edit mode, a pricing method, and Edit or
        /// Accept/Cancel, Remove and Documents links. Edit mode for a row depends only on
        /// moduleDTO.Id.
        /// </summary>
        private void RenderModulesTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(493, "div");
            builder.AddAttribute(494, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(495, ScopeId);
            builder.OpenComponent<EditForm>(496);
            // addModuleDTO is the model of the add forms in the Modules, Subsystems, Departments,
            // Customer departments, Versions and Sites tabs. All of them bind NewModuleName, so
            // unsent text typed in one tab still appears in the next until other code clears it.
            builder.AddAttribute(497, "Model", (object)addModuleDTO);
            // AddModule receives only the project Id. The name and pricing method are read from
            // addModuleDTO.
            builder.AddAttribute(498, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddModule(ProjectDTO.Id)));
            builder.AddAttribute(499, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(500);
                builder2.CloseComponent();
                builder2.AddMarkupContent(501, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(502);
                builder2.CloseComponent();
                builder2.AddMarkupContent(503, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(504);
                builder2.AddComponentReferenceCapture(505, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(506, "\r\n                                                    ");
                builder2.OpenElement(507, "div");
                builder2.AddAttribute(508, "class", "container p-0");
                builder2.AddAttribute(509, ScopeId);
                builder2.OpenElement(510, "div");
                builder2.AddAttribute(511, "class", "row p-0");
                builder2.AddAttribute(512, ScopeId);
                builder2.OpenElement(513, "div");
                builder2.AddAttribute(514, "class", "newModule_name");
                builder2.AddAttribute(515, "style", "width: 331px; margin-right: 10px;");
                builder2.AddAttribute(516, ScopeId);
                builder2.OpenElement(517, "input");
                builder2.AddAttribute(518, "class", "form-control");
                builder2.AddAttribute(519, "placeholder", "Module name");
                builder2.AddAttribute(520, "value", BindConverter.FormatValue(addModuleDTO.NewModuleName));
                builder2.AddAttribute(521, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addModuleDTO.NewModuleName = value, addModuleDTO.NewModuleName));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(522, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(523, "\r\n                                                            ");
                builder2.OpenElement(524, "div");
                builder2.AddAttribute(525, "class");
                builder2.AddAttribute(526, ScopeId);
                // This pricing method dropdown shares InviteUserOrganizationsExpanded with the
                // organization dropdowns, unlike the row editor below, which has its own
                // UpdateModulePricingMethodExpanded flag.
                if (!InviteUserOrganizationsExpanded)
                {
                    builder2.OpenElement(527, "div");
                    builder2.AddAttribute(528, "class", "drop_btn_wrp");
                    builder2.AddAttribute(529, ScopeId);
                    builder2.OpenElement(530, "button");
                    builder2.AddAttribute(531, "type", "button");
                    builder2.AddAttribute(532, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        InviteUserOrganizationsExpanded = !InviteUserOrganizationsExpanded;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(533, ScopeId);
                    // Shows the name of the pricing method whose Id equals
                    // addModuleDTO.PricingMethodId. If none matches, the button is blank.
                    builder2.AddContent(534, PricingMethods.FirstOrDefault(p => p.Id == addModuleDTO.PricingMethodId)?.Name);
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                else
                {
                    builder2.OpenComponent<ButtonDropdown<IdNameDTO, int>>(535);
                    builder2.AddAttribute(536, "Elements", PricingMethods);
                    // IsOpened is forced true because the dropdown is only rendered after the user
                    // has clicked the collapsed button.
                    builder2.AddAttribute(537, "IsOpened", true);
                    builder2.AddAttribute(538, "ValueFunc", new Func<IdNameDTO, int>(p => p.Id));
                    builder2.AddAttribute(539, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                    builder2.AddAttribute(540, "OnValueChange", new Action(async () =>
                    {
                        InviteUserOrganizationsExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(541, "OnOutsideClick", new Action(async () =>
                    {
                        InviteUserOrganizationsExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(542, "SelectedValue", addModuleDTO.PricingMethodId);
                    builder2.AddAttribute(543, "SelectedValueChanged", EventCallback.Factory.Create<int>(this, (int value) => addModuleDTO.PricingMethodId = value));
                    builder2.CloseComponent();
                }
                builder2.CloseElement();
                builder2.AddMarkupContent(544, "\r\n                                                                ");
                builder2.AddMarkupContent(545, "<button type=\"submit\" class=\"btn btn-d btn-d-blue\" style=\"line-height:14px\" b-kctdre7faq>\r\n                                                                    Add\r\n                                                                </button>");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(546, "\r\n                                            ");
            builder.OpenElement(547, "div");
            builder.AddAttribute(548, "class", "container modules pl-0 pr-0");
            builder.AddAttribute(549, ScopeId);
            builder.OpenElement(550, "table");
            builder.AddAttribute(551, "class", "table table-borderless");
            builder.AddAttribute(552, ScopeId);
            builder.OpenElement(553, "tbody");
            builder.AddAttribute(554, ScopeId);
            // The header row is static markup. Its label widths of 290px and 177px line up with
            // the widths set on the name and pricing cells in each row.
            builder.AddMarkupContent(555, "<tr class=\"data_list_card\" b-kctdre7faq><td b-kctdre7faq><div style=\"display:flex; flex-direction:row; align-items:flex-start;\" b-kctdre7faq><label class b-kctdre7faq>\r\n                                                                        Active\r\n                                                                    </label>\r\n                                                                    <label class style=\"width: 290px;\" b-kctdre7faq></label>\r\n                                                                    <label class style=\"width: 177px;\" b-kctdre7faq>\r\n                                                                        Pricing Method\r\n                                                                    </label></div></td>\r\n                                                            <td b-kctdre7faq></td></tr>");
            // ProjectDTO.Modules holds IdNameExtended items, which add IsActive and
            // PricingMethodId to Id and Name. The Rates tab reads the same list for its Module
            // dropdown.
            foreach (IdNameExtended module in ProjectDTO.Modules)
            {
                builder.OpenElement(556, "tr");
                builder.AddAttribute(557, "class", "data_list_card");
                builder.AddAttribute(558, ScopeId);
                builder.OpenElement(559, "td");
                builder.AddAttribute(560, "class", "pl-0");
                builder.AddAttribute(561, ScopeId);
                builder.OpenElement(562, "div");
                builder.AddAttribute(563, "style", "display:flex; flex-direction:row; align-items:flex-start;");
                builder.AddAttribute(564, ScopeId);
                builder.OpenElement(565, "label");
                builder.AddAttribute(566, "class", "switch ");
                builder.AddAttribute(567, ScopeId);
                builder.OpenElement(568, "input");
                builder.AddAttribute(569, "type", "checkbox");
                // The switch has both onclick and onchange. The browser fires click before change,
                // so UpdateModuleActiveState receives the negation of the state before the toggle.
                // Example: an active module sends false.
                builder.AddAttribute(570, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateModuleActiveState(module.Id, !module.IsActive)));
                builder.AddAttribute(571, "checked", BindConverter.FormatValue(module.IsActive));
                // After the click handler, the onchange binder writes the new state into the
                // module object. The switch then stays as the user left it even before any reload.
                builder.AddAttribute(572, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => module.IsActive = value, module.IsActive));
                builder.SetUpdatesAttributeName("checked");
                builder.AddAttribute(573, ScopeId);
                builder.CloseElement();
                builder.AddMarkupContent(574, "\r\n                                                                            <span class=\"slider round\" b-kctdre7faq></span>");
                builder.CloseElement();
                builder.AddMarkupContent(575, "\r\n                                                                        ");
                builder.OpenElement(576, "div");
                builder.AddAttribute(577, "style", "padding-left:7px; width: 270px; margin-right: 15px;");
                builder.AddAttribute(578, ScopeId);
                // A row is in edit mode while moduleDTO.Id equals its Id. moduleDTO is also the
                // edit state of the Customer departments tab, so an Id set there turns on edit
                // mode for a module with the same Id here.
                if (moduleDTO.Id == module.Id)
                {
                    builder.OpenElement(579, "input");
                    builder.AddAttribute(580, "class", "form-control");
                    builder.AddAttribute(581, "value", BindConverter.FormatValue(moduleDTO.Name));
                    builder.AddAttribute(582, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => moduleDTO.Name = value, moduleDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(583, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(584, module.Name);
                }
                builder.CloseElement();
                // In edit mode, the pricing cell shows a button or an open dropdown, following
                // UpdateModulePricingMethodExpanded. Outside edit mode it shows only the method
                // name.
                if (moduleDTO.Id == module.Id)
                {
                    // The collapsed button always toggles UpdateModulePricingMethodExpanded from
                    // false to true.
                    if (!UpdateModulePricingMethodExpanded)
                    {
                        builder.OpenElement(585, "div");
                        builder.AddAttribute(586, "class", "drop_btn_wrp");
                        builder.AddAttribute(587, ScopeId);
                        builder.OpenElement(588, "button");
                        builder.AddAttribute(589, "type", "button");
                        builder.AddAttribute(590, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                        {
                            UpdateModulePricingMethodExpanded = !UpdateModulePricingMethodExpanded;
                            await InvokeAsync(StateHasChanged);
                        }));
                        builder.AddAttribute(591, ScopeId);
                        builder.AddContent(592, PricingMethods.FirstOrDefault(p => p.Id == moduleDTO.PricingMethodId)?.Name);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else
                    {
                        // The int? value type matches moduleDTO.PricingMethodId. That differs from
                        // the add form, whose PricingMethodId is a plain int.
                        builder.OpenComponent<ButtonDropdown<IdNameDTO, int?>>(593);
                        builder.AddAttribute(594, "Elements", PricingMethods);
                        builder.AddAttribute(595, "ValueFunc", new Func<IdNameDTO, int?>(p => p.Id));
                        builder.AddAttribute(596, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                        builder.AddAttribute(597, "IsOpened", true);
                        builder.AddAttribute(598, "OnValueChange", new Action(async () =>
                        {
                            UpdateModulePricingMethodExpanded = false;
                            await InvokeAsync(StateHasChanged);
                        }));
                        builder.AddAttribute(599, "OnOutsideClick", new Action(async () =>
                        {
                            UpdateModulePricingMethodExpanded = false;
                            await InvokeAsync(StateHasChanged);
                        }));
                        builder.AddAttribute(600, "SelectedValue", moduleDTO.PricingMethodId);
                        builder.AddAttribute(601, "SelectedValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => moduleDTO.PricingMethodId = value));
                        builder.CloseComponent();
                    }
                }
                else
                {
                    // The read-only pricing cell is fixed at 77px wide. The edit controls above
                    // have no fixed width, so the row layout shifts while editing.
                    builder.OpenElement(602, "div");
                    builder.AddAttribute(603, "class", "newModule_name");
                    builder.AddAttribute(604, "style", "width: 77px;");
                    builder.AddAttribute(605, ScopeId);
                    // The lookup is by Id. A PricingMethodId with no entry in PricingMethods shows
                    // an empty cell.
                    builder.AddContent(606, PricingMethods.FirstOrDefault(p => p.Id == module.PricingMethodId)?.Name);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(607, "\r\n                                                                ");
                builder.OpenElement(608, "td");
                builder.AddAttribute(609, "class", " pr-0");
                builder.AddAttribute(610, ScopeId);
                builder.OpenElement(611, "div");
                builder.AddAttribute(612, "class", "d-flex justify-content-end");
                builder.AddAttribute(613, ScopeId);
                if (moduleDTO.Id == module.Id)
                {
                    builder.OpenElement(614, "a");
                    builder.AddAttribute(615, "class", "btn btn-d btn-d-blue ml-2");
                    // Accept passes only the module Id. The edited name and pricing method are
                    // already in moduleDTO.
                    builder.AddAttribute(616, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateModule(module.Id)));
                    builder.AddAttribute(617, ScopeId);
                    builder.AddMarkupContent(618, "\r\n                                                                                Accept\r\n                                                                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(619, "\r\n                                                                            ");
                    builder.OpenElement(620, "a");
                    builder.AddAttribute(621, "class", "btn btn-d btn-d-white ml-2");
                    // Cancel calls EditModuleClick with 0, and Edit calls it with the row's Id.
                    builder.AddAttribute(622, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditModuleClick(0)));
                    builder.AddAttribute(623, ScopeId);
                    builder.AddMarkupContent(624, "\r\n                                                                                Cancel \r\n                                                                            ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(625, "a");
                    builder.AddAttribute(626, "class", "btn btn-d btn-d-white ml-2");
                    builder.AddAttribute(627, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditModuleClick(module.Id)));
                    builder.AddAttribute(628, ScopeId);
                    builder.AddMarkupContent(629, "\r\n                                                                                Edit\r\n                                                                            ");
                    builder.CloseElement();
                }
                builder.OpenElement(630, "a");
                builder.AddAttribute(631, "class", "btn btn-d btn-d-white ml-2");
                // Remove passes both the project and module Ids. The linked-tasks popup in
                // RenderPopups shows when LinkedTasksDisplay is set, with the names from
                // linkedTasks.
                builder.AddAttribute(632, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveModule(ProjectDTO.Id, module.Id)));
                builder.AddAttribute(633, ScopeId);
                builder.AddMarkupContent(634, "\r\n                                                                            Remove\r\n                                                                        ");
                builder.CloseElement();
                builder.AddMarkupContent(635, "\r\n                                                                        ");
                builder.OpenElement(636, "a");
                builder.AddAttribute(637, "class", "btn btn-d btn-d-white ml-2");
                // Documents copies the module's Id and Name into a new IdNameDTO for the popup,
                // then opens it. The popup receives this copy, not the module object in
                // ProjectDTO.Modules.
                builder.AddAttribute(638, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    PopUpModule = new IdNameDTO { Id = module.Id, Name = module.Name };
                    ModuleDocumnetsIsOpened = true;
                    StateHasChanged();
                }));
                builder.AddAttribute(639, ScopeId);
                builder.AddMarkupContent(640, "\r\n                                                                            Documents\r\n                                                                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Same layout as the Versions, Departments, Customer departments and Sites tabs: an add
        /// form bound to addModuleDTO.NewModuleName above a table of rows with a name or rename
        /// input and Edit or Accept/Cancel and Remove links. Here the rows are
        /// ProjectDTO.SubSystems, and renameSubsystemDTO tracks the edited row.
        /// </summary>
        private void RenderSubsystemsTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(641, "div");
            builder.AddAttribute(642, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(643, ScopeId);
            builder.OpenComponent<EditForm>(644);
            // The model is the shared addModuleDTO. Only its NewModuleName is bound here; its
            // PricingMethodId is carried along unchanged.
            builder.AddAttribute(645, "Model", (object)addModuleDTO);
            // AddSybSystem takes the project Id and reads the name from addModuleDTO.
            builder.AddAttribute(646, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddSybSystem(ProjectDTO.Id)));
            builder.AddAttribute(647, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(648);
                builder2.CloseComponent();
                builder2.AddMarkupContent(649, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(650);
                builder2.CloseComponent();
                builder2.AddMarkupContent(651, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(652);
                builder2.AddComponentReferenceCapture(653, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(654, "\r\n                                                    ");
                builder2.OpenElement(655, "div");
                builder2.AddAttribute(656, "class", "container p-0");
                builder2.AddAttribute(657, ScopeId);
                builder2.OpenElement(658, "div");
                builder2.AddAttribute(659, "class", "row p-0");
                builder2.AddAttribute(660, ScopeId);
                builder2.OpenElement(661, "div");
                builder2.AddAttribute(662, "class", "newModule_name");
                builder2.AddAttribute(663, ScopeId);
                builder2.OpenElement(664, "input");
                builder2.AddAttribute(665, "class", "form-control");
                builder2.AddAttribute(666, "placeholder", "Subsystem name");
                builder2.AddAttribute(667, "value", BindConverter.FormatValue(addModuleDTO.NewModuleName));
                builder2.AddAttribute(668, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addModuleDTO.NewModuleName = value, addModuleDTO.NewModuleName));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(669, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(670, "\r\n                                                            ");
                builder2.AddMarkupContent(671, "<div class=\"newProject_button\" b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>\r\n                                                                    Add\r\n                                                                </button></div>");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(672, "\r\n                                            ");
            builder.OpenElement(673, "div");
            builder.AddAttribute(674, "class", "container modules pl-0 pr-0");
            builder.AddAttribute(675, ScopeId);
            builder.OpenElement(676, "table");
            builder.AddAttribute(677, "class", "table table-borderless");
            builder.AddAttribute(678, ScopeId);
            builder.OpenElement(679, "tbody");
            builder.AddAttribute(680, ScopeId);
            // The loop variable is named module but holds a subsystem. Its lambdas capture that
            // row's item.
            foreach (IdNameDTO module in ProjectDTO.SubSystems)
            {
                builder.OpenElement(681, "tr");
                builder.AddAttribute(682, "class", "data_list_card");
                builder.AddAttribute(683, ScopeId);
                builder.OpenElement(684, "td");
                builder.AddAttribute(685, "class", "pl-0");
                builder.AddAttribute(686, ScopeId);
                // Rename mode shows while renameSubsystemDTO.Id equals the row's Id. Edit passes
                // the Id to EditSubsystemClick, and Cancel passes 0.
                if (renameSubsystemDTO.Id == module.Id)
                {
                    builder.OpenElement(687, "input");
                    builder.AddAttribute(688, "class", "form-control");
                    builder.AddAttribute(689, "value", BindConverter.FormatValue(renameSubsystemDTO.Name));
                    builder.AddAttribute(690, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => renameSubsystemDTO.Name = value, renameSubsystemDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(691, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(692, module.Name);
                }
                builder.CloseElement();
                builder.AddMarkupContent(693, "\r\n                                                                ");
                builder.OpenElement(694, "td");
                builder.AddAttribute(695, "class", " pr-0");
                builder.AddAttribute(696, ScopeId);
                builder.OpenElement(697, "div");
                builder.AddAttribute(698, "class", "d-flex justify-content-end");
                builder.AddAttribute(699, ScopeId);
                // The same condition is tested again for the action cell, so the name cell and the
                // buttons always switch together.
                if (renameSubsystemDTO.Id == module.Id)
                {
                    builder.OpenElement(700, "a");
                    builder.AddAttribute(701, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(702, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameSubSystems(module.Id)));
                    builder.AddAttribute(703, ScopeId);
                    builder.AddMarkupContent(704, "\r\n                                                                                Accept\r\n                                                                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(705, "\r\n                                                                            ");
                    builder.OpenElement(706, "a");
                    builder.AddAttribute(707, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(708, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditSubsystemClick(0)));
                    builder.AddAttribute(709, ScopeId);
                    builder.AddMarkupContent(710, "\r\n                                                                                Cancel\r\n                                                                            ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(711, "a");
                    builder.AddAttribute(712, "class", "btn btn-d btn-d-blue  ml-2");
                    builder.AddAttribute(713, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditSubsystemClick(module.Id)));
                    builder.AddAttribute(714, ScopeId);
                    builder.AddMarkupContent(715, "\r\n                                                                                Edit\r\n                                                                            ");
                    builder.CloseElement();
                }
                builder.OpenElement(716, "a");
                builder.AddAttribute(717, "class", "btn btn-d btn-d-blue  ml-2");
                // Remove passes the project Id together with the subsystem Id.
                builder.AddAttribute(718, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveSubSystem(ProjectDTO.Id, module.Id)));
                builder.AddAttribute(719, ScopeId);
                builder.AddMarkupContent(720, "\r\n                                                                            Remove\r\n                                                                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Lists ProjectDTO.TeamsModule with an add form whose placeholder reads "Team name". Rows
        /// are renamed through renameTeamDTO and removed with RemoveDepartment.
        /// </summary>
        private void RenderDepartmentsTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(721, "div");
            builder.AddAttribute(722, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(723, ScopeId);
            builder.OpenComponent<EditForm>(724);
            builder.AddAttribute(725, "Model", (object)addModuleDTO);
            // AddTeam takes the project Id. Like the other add forms here, it reads the name from
            // addModuleDTO.NewModuleName.
            builder.AddAttribute(726, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddTeam(ProjectDTO.Id)));
            builder.AddAttribute(727, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(728);
                builder2.CloseComponent();
                builder2.AddMarkupContent(729, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(730);
                builder2.CloseComponent();
                builder2.AddMarkupContent(731, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(732);
                builder2.AddComponentReferenceCapture(733, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(734, "\r\n                                                    ");
                builder2.OpenElement(735, "div");
                builder2.AddAttribute(736, "class", "container p-0");
                builder2.AddAttribute(737, ScopeId);
                builder2.OpenElement(738, "div");
                builder2.AddAttribute(739, "class", "row p-0");
                builder2.AddAttribute(740, ScopeId);
                builder2.OpenElement(741, "div");
                builder2.AddAttribute(742, "class", "newModule_name");
                builder2.AddAttribute(743, ScopeId);
                builder2.OpenElement(744, "input");
                builder2.AddAttribute(745, "class", "form-control");
                builder2.AddAttribute(746, "placeholder", "Team name");
                builder2.AddAttribute(747, "value", BindConverter.FormatValue(addModuleDTO.NewModuleName));
                builder2.AddAttribute(748, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addModuleDTO.NewModuleName = value, addModuleDTO.NewModuleName));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(749, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(750, "\r\n                                                            ");
                builder2.AddMarkupContent(751, "<div class=\"newProject_button\" b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>\r\n                                                                    Add\r\n                                                                </button></div>");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(752, "\r\n                                            ");
            builder.OpenElement(753, "div");
            builder.AddAttribute(754, "class", "container modules pl-0 pr-0");
            builder.AddAttribute(755, ScopeId);
            builder.OpenElement(756, "table");
            builder.AddAttribute(757, "class", "table table-borderless");
            builder.AddAttribute(758, ScopeId);
            builder.OpenElement(759, "tbody");
            builder.AddAttribute(760, ScopeId);
            // Rows come from TeamsModule, not from Teams. Teams is the member list used by the
            // Teams and Rates tabs.
            foreach (IdNameDTO module in ProjectDTO.TeamsModule)
            {
                builder.OpenElement(761, "tr");
                builder.AddAttribute(762, "class", "data_list_card");
                builder.AddAttribute(763, ScopeId);
                builder.OpenElement(764, "td");
                builder.AddAttribute(765, "class", "pl-0");
                builder.AddAttribute(766, ScopeId);
                // Rename mode shows while renameTeamDTO.Id equals the row's Id. Accept calls
                // RenameTeams with that Id, and Cancel calls EditTeamClick with 0.
                if (renameTeamDTO.Id == module.Id)
                {
                    builder.OpenElement(767, "input");
                    builder.AddAttribute(768, "class", "form-control");
                    builder.AddAttribute(769, "value", BindConverter.FormatValue(renameTeamDTO.Name));
                    builder.AddAttribute(770, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => renameTeamDTO.Name = value, renameTeamDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(771, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(772, module.Name);
                }
                builder.CloseElement();
                builder.AddMarkupContent(773, "\r\n                                                                ");
                builder.OpenElement(774, "td");
                builder.AddAttribute(775, "class", " pr-0");
                builder.AddAttribute(776, ScopeId);
                builder.OpenElement(777, "div");
                builder.AddAttribute(778, "class", "d-flex justify-content-end");
                builder.AddAttribute(779, ScopeId);
                if (renameTeamDTO.Id == module.Id)
                {
                    builder.OpenElement(780, "a");
                    builder.AddAttribute(781, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(782, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameTeams(module.Id)));
                    builder.AddAttribute(783, ScopeId);
                    builder.AddMarkupContent(784, "\r\n                                                                                Accept\r\n                                                                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(785, "\r\n                                                                            ");
                    builder.OpenElement(786, "a");
                    builder.AddAttribute(787, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(788, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditTeamClick(0)));
                    builder.AddAttribute(789, ScopeId);
                    builder.AddMarkupContent(790, "\r\n                                                                                Cancel\r\n                                                                            ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(791, "a");
                    builder.AddAttribute(792, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(793, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditTeamClick(module.Id)));
                    builder.AddAttribute(794, ScopeId);
                    builder.AddMarkupContent(795, "\r\n                                                                                Edit\r\n                                                                            ");
                    builder.CloseElement();
                }
                builder.OpenElement(796, "a");
                builder.AddAttribute(797, "class", "btn btn-d btn-d-blue ml-2");
                // Removal goes through RemoveDepartment with the project and row Ids.
                builder.AddAttribute(798, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveDepartment(ProjectDTO.Id, module.Id)));
                builder.AddAttribute(799, ScopeId);
                builder.AddMarkupContent(800, "\r\n                                                                            Remove\r\n                                                                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Lists ProjectDTO.CustomerDepartments with an add form. Unlike the other list tabs,
        /// rename state lives in moduleDTO, the same object the Modules tab uses for editing
        /// modules.
        /// </summary>
        private void RenderCustomerDepartmentsTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(801, "div");
            builder.AddAttribute(802, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(803, ScopeId);
            builder.OpenComponent<EditForm>(804);
            builder.AddAttribute(805, "Model", (object)addModuleDTO);
            // AddCustomerDepartment takes the project Id and reads the name from
            // addModuleDTO.NewModuleName.
            builder.AddAttribute(806, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddCustomerDepartment(ProjectDTO.Id)));
            builder.AddAttribute(807, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(808);
                builder2.CloseComponent();
                builder2.AddMarkupContent(809, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(810);
                builder2.CloseComponent();
                builder2.AddMarkupContent(811, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(812);
                builder2.AddComponentReferenceCapture(813, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(814, "\r\n                                                    ");
                builder2.OpenElement(815, "div");
                builder2.AddAttribute(816, "class", "container p-0");
                builder2.AddAttribute(817, ScopeId);
                builder2.OpenElement(818, "div");
                builder2.AddAttribute(819, "class", "row p-0");
                builder2.AddAttribute(820, ScopeId);
                builder2.OpenElement(821, "div");
                builder2.AddAttribute(822, "class", "newModule_name");
                builder2.AddAttribute(823, ScopeId);
                builder2.OpenElement(824, "input");
                builder2.AddAttribute(825, "class", "form-control");
                builder2.AddAttribute(826, "placeholder", "Customer department name");
                builder2.AddAttribute(827, "value", BindConverter.FormatValue(addModuleDTO.NewModuleName));
                builder2.AddAttribute(828, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addModuleDTO.NewModuleName = value, addModuleDTO.NewModuleName));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(829, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(830, "\r\n                                                            ");
                builder2.AddMarkupContent(831, "<div class=\"newProject_button\" b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>\r\n                                                                    Add\r\n                                                                </button></div>");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(832, "\r\n                                            ");
            builder.OpenElement(833, "div");
            builder.AddAttribute(834, "class", "container modules pl-0 pr-0");
            builder.AddAttribute(835, ScopeId);
            builder.OpenElement(836, "table");
            builder.AddAttribute(837, "class", "table table-borderless");
            builder.AddAttribute(838, ScopeId);
            builder.OpenElement(839, "tbody");
            builder.AddAttribute(840, ScopeId);
            // Each row's lambdas capture that row's department, so Edit, Accept and Remove act on
            // the right Id.
            foreach (IdNameDTO module in ProjectDTO.CustomerDepartments)
            {
                builder.OpenElement(841, "tr");
                builder.AddAttribute(842, "class", "data_list_card");
                builder.AddAttribute(843, ScopeId);
                builder.OpenElement(844, "td");
                builder.AddAttribute(845, "class", "pl-0");
                builder.AddAttribute(846, ScopeId);
                // Edit mode depends on moduleDTO.Id alone. An Id set from the Modules tab also
                // opens edit mode here for a department with the same Id, with the module's name
                // in the input.
                if (moduleDTO.Id == module.Id)
                {
                    builder.OpenElement(847, "input");
                    builder.AddAttribute(848, "class", "form-control");
                    builder.AddAttribute(849, "value", BindConverter.FormatValue(moduleDTO.Name));
                    builder.AddAttribute(850, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => moduleDTO.Name = value, moduleDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(851, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(852, module.Name);
                }
                builder.CloseElement();
                builder.AddMarkupContent(853, "\r\n                                                                ");
                builder.OpenElement(854, "td");
                builder.AddAttribute(855, "class", " pr-0");
                builder.AddAttribute(856, ScopeId);
                builder.OpenElement(857, "div");
                builder.AddAttribute(858, "class", "d-flex justify-content-end");
                builder.AddAttribute(859, ScopeId);
                if (moduleDTO.Id == module.Id)
                {
                    builder.OpenElement(860, "a");
                    builder.AddAttribute(861, "class", "btn btn-d btn-d-blue");
                    // Accept calls RenameCustomerDepartment with the row Id. The new name is in
                    // moduleDTO.Name, put there by the input's binder.
                    builder.AddAttribute(862, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameCustomerDepartment(module.Id)));
                    builder.AddAttribute(863, ScopeId);
                    builder.AddMarkupContent(864, "\r\n                                                                                Accept\r\n                                                                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(865, "\r\n                                                                            ");
                    builder.OpenElement(866, "a");
                    builder.AddAttribute(867, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(868, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditCustomerDepartmentClick(0)));
                    builder.AddAttribute(869, ScopeId);
                    builder.AddMarkupContent(870, "\r\n                                                                                Cancel\r\n                                                                            ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(871, "a");
                    builder.AddAttribute(872, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(873, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditCustomerDepartmentClick(module.Id)));
                    builder.AddAttribute(874, ScopeId);
                    builder.AddMarkupContent(875, "\r\n                                                                                Edit\r\n                                                                            ");
                    builder.CloseElement();
                }
                builder.OpenElement(876, "a");
                builder.AddAttribute(877, "class", "btn btn-d btn-d-blue ml-2");
                builder.AddAttribute(878, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveCustomerDepartment(ProjectDTO.Id, module.Id)));
                builder.AddAttribute(879, ScopeId);
                builder.AddMarkupContent(880, "\r\n                                                                            Remove\r\n                                                                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Lists ProjectDTO.Versions with an add form whose placeholder is "Version". Rows are
        /// renamed through renameVersionDTO and removed with RemoveVersion.
        /// </summary>
        private void RenderVersionsTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(881, "div");
            builder.AddAttribute(882, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(883, ScopeId);
            builder.OpenComponent<EditForm>(884);
            builder.AddAttribute(885, "Model", (object)addModuleDTO);
            // AddVersion takes the project Id and reads the version text from
            // addModuleDTO.NewModuleName.
            builder.AddAttribute(886, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddVersion(ProjectDTO.Id)));
            builder.AddAttribute(887, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(888);
                builder2.CloseComponent();
                builder2.AddMarkupContent(889, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(890);
                builder2.CloseComponent();
                builder2.AddMarkupContent(891, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(892);
                builder2.AddComponentReferenceCapture(893, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(894, "\r\n                                                    ");
                builder2.OpenElement(895, "div");
                builder2.AddAttribute(896, "class", "container p-0");
                builder2.AddAttribute(897, ScopeId);
                builder2.OpenElement(898, "div");
                builder2.AddAttribute(899, "class", "row p-0");
                builder2.AddAttribute(900, ScopeId);
                builder2.OpenElement(901, "div");
                builder2.AddAttribute(902, "class", "newModule_name");
                builder2.AddAttribute(903, ScopeId);
                builder2.OpenElement(904, "input");
                builder2.AddAttribute(905, "class", "form-control");
                builder2.AddAttribute(906, "placeholder", "Version");
                builder2.AddAttribute(907, "value", BindConverter.FormatValue(addModuleDTO.NewModuleName));
                builder2.AddAttribute(908, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addModuleDTO.NewModuleName = value, addModuleDTO.NewModuleName));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(909, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(910, "\r\n                                                            ");
                builder2.AddMarkupContent(911, "<div class=\"newProject_button\" b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>\r\n                                                                    Add\r\n                                                                </button></div>");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(912, "\r\n                                            ");
            builder.OpenElement(913, "div");
            builder.AddAttribute(914, "class", "container modules pl-0 pr-0");
            builder.AddAttribute(915, ScopeId);
            builder.OpenElement(916, "table");
            builder.AddAttribute(917, "class", "table table-borderless");
            builder.AddAttribute(918, ScopeId);
            builder.OpenElement(919, "tbody");
            builder.AddAttribute(920, ScopeId);
            // Each row's lambdas capture that row's version item.
            foreach (IdNameDTO module in ProjectDTO.Versions)
            {
                builder.OpenElement(921, "tr");
                builder.AddAttribute(922, "class", "data_list_card");
                builder.AddAttribute(923, ScopeId);
                builder.OpenElement(924, "td");
                builder.AddAttribute(925, "class", "pl-0");
                builder.AddAttribute(926, ScopeId);
                // Rename mode shows while renameVersionDTO.Id equals the row's Id. Accept calls
                // RenameVersions, and Cancel calls EditVersionClick with 0.
                if (renameVersionDTO.Id == module.Id)
                {
                    builder.OpenElement(927, "input");
                    builder.AddAttribute(928, "class", "form-control");
                    builder.AddAttribute(929, "value", BindConverter.FormatValue(renameVersionDTO.Name));
                    builder.AddAttribute(930, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => renameVersionDTO.Name = value, renameVersionDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(931, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(932, module.Name);
                }
                builder.CloseElement();
                builder.AddMarkupContent(933, "\r\n                                                                ");
                builder.OpenElement(934, "td");
                builder.AddAttribute(935, "class", " pr-0");
                builder.AddAttribute(936, ScopeId);
                builder.OpenElement(937, "div");
                builder.AddAttribute(938, "class", "d-flex justify-content-end");
                builder.AddAttribute(939, ScopeId);
                if (renameVersionDTO.Id == module.Id)
                {
                    builder.OpenElement(940, "a");
                    builder.AddAttribute(941, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(942, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameVersions(module.Id)));
                    builder.AddAttribute(943, ScopeId);
                    builder.AddMarkupContent(944, "\r\n                                                                                Accept\r\n                                                                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(945, "\r\n                                                                            ");
                    builder.OpenElement(946, "a");
                    builder.AddAttribute(947, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(948, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditVersionClick(0)));
                    builder.AddAttribute(949, ScopeId);
                    builder.AddMarkupContent(950, "\r\n                                                                                Cancel\r\n                                                                            ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(951, "a");
                    builder.AddAttribute(952, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(953, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditVersionClick(module.Id)));
                    builder.AddAttribute(954, ScopeId);
                    builder.AddMarkupContent(955, "\r\n                                                                                Edit\r\n                                                                            ");
                    builder.CloseElement();
                }
                builder.OpenElement(956, "a");
                builder.AddAttribute(957, "class", "btn btn-d btn-d-blue ml-2");
                // Remove passes the project Id and the version Id.
                builder.AddAttribute(958, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveVersion(ProjectDTO.Id, module.Id)));
                builder.AddAttribute(959, ScopeId);
                builder.AddMarkupContent(960, "\r\n                                                                            Remove\r\n                                                                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Lists ProjectDTO.Sites. Each row has a production switch, a name or rename input, and
        /// Edit or Accept/Cancel and Remove links. The add form feeds addModuleDTO.NewModuleName to
        /// AddSite.
        /// </summary>
        private void RenderSitesTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(961, "div");
            builder.AddAttribute(962, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(963, ScopeId);
            builder.OpenComponent<EditForm>(964);
            builder.AddAttribute(965, "Model", (object)addModuleDTO);
            // AddSite takes the project Id. The site name comes from the shared addModuleDTO.
            builder.AddAttribute(966, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddSite(ProjectDTO.Id)));
            builder.AddAttribute(967, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(968);
                builder2.CloseComponent();
                builder2.AddMarkupContent(969, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(970);
                builder2.CloseComponent();
                builder2.AddMarkupContent(971, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(972);
                builder2.AddComponentReferenceCapture(973, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(974, "\r\n                                                    ");
                builder2.OpenElement(975, "div");
                builder2.AddAttribute(976, "class", "container p-0");
                builder2.AddAttribute(977, ScopeId);
                builder2.OpenElement(978, "div");
                builder2.AddAttribute(979, "class", "row p-0");
                builder2.AddAttribute(980, ScopeId);
                builder2.OpenElement(981, "div");
                builder2.AddAttribute(982, "class", "newModule_name");
                builder2.AddAttribute(983, ScopeId);
                builder2.OpenElement(984, "input");
                builder2.AddAttribute(985, "class", "form-control");
                builder2.AddAttribute(986, "placeholder", "Sites");
                builder2.AddAttribute(987, "value", BindConverter.FormatValue(addModuleDTO.NewModuleName));
                builder2.AddAttribute(988, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addModuleDTO.NewModuleName = value, addModuleDTO.NewModuleName));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(989, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(990, "\r\n                                                            ");
                builder2.AddMarkupContent(991, "<div class=\"newProject_button\" b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>\r\n                                                                    Add\r\n                                                                </button></div>");
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(992, "\r\n                                            ");
            builder.OpenElement(993, "div");
            builder.AddAttribute(994, "class", "container modules pl-0 pr-0");
            builder.AddAttribute(995, ScopeId);
            builder.OpenElement(996, "table");
            builder.AddAttribute(997, "class", "table table-borderless");
            builder.AddAttribute(998, ScopeId);
            builder.OpenElement(999, "tbody");
            builder.AddAttribute(1000, ScopeId);
            // Sites are Site entities rather than IdNameDTO items, because the switch needs their
            // IsProduction flag.
            foreach (Site module in ProjectDTO.Sites)
            {
                builder.OpenElement(1001, "tr");
                builder.AddAttribute(1002, "class", "data_list_card");
                builder.AddAttribute(1003, ScopeId);
                builder.OpenElement(1004, "td");
                builder.AddAttribute(1005, "class", "pl-0");
                builder.AddAttribute(1006, ScopeId);
                builder.OpenElement(1007, "div");
                builder.AddAttribute(1008, "style", "display:flex;flex-direction:row;align-items:center;");
                builder.AddAttribute(1009, ScopeId);
                builder.OpenElement(1010, "label");
                builder.AddAttribute(1011, "class", "switch ");
                builder.AddAttribute(1012, ScopeId);
                builder.OpenElement(1013, "input");
                builder.AddAttribute(1014, "type", "checkbox");
                // The same click-then-change pattern as the module switch. Click fires first, so
                // UpdateSiteProductionStatus receives the negated old value; for example, a
                // production site sends false. The onchange binder then stores the new flag on the
                // Site object.
                builder.AddAttribute(1015, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateSiteProductionStatus(module.Id, !module.IsProduction)));
                builder.AddAttribute(1016, "checked", BindConverter.FormatValue(module.IsProduction));
                builder.AddAttribute(1017, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => module.IsProduction = value, module.IsProduction));
                builder.SetUpdatesAttributeName("checked");
                builder.AddAttribute(1018, ScopeId);
                builder.CloseElement();
                builder.AddMarkupContent(1019, "\r\n                                                                            <span class=\"slider round\" b-kctdre7faq></span>");
                builder.CloseElement();
                builder.AddMarkupContent(1020, "\r\n                                                                        ");
                builder.OpenElement(1021, "div");
                builder.AddAttribute(1022, "style", "padding-left:7px");
                builder.AddAttribute(1023, ScopeId);
                // Rename mode shows while renameSiteDTO.Id equals the row's Id. Accept calls
                // RenameSite, and Cancel calls EditSiteClick with 0.
                if (renameSiteDTO.Id == module.Id)
                {
                    builder.OpenElement(1024, "input");
                    builder.AddAttribute(1025, "class", "form-control");
                    builder.AddAttribute(1026, "value", BindConverter.FormatValue(renameSiteDTO.Name));
                    builder.AddAttribute(1027, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => renameSiteDTO.Name = value, renameSiteDTO.Name));
                    builder.SetUpdatesAttributeName("value");
                    builder.AddAttribute(1028, ScopeId);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(1029, module.Name);
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(1030, "\r\n                                                                ");
                builder.OpenElement(1031, "td");
                builder.AddAttribute(1032, "class", "pr-0");
                builder.AddAttribute(1033, ScopeId);
                builder.OpenElement(1034, "div");
                builder.AddAttribute(1035, "class", "d-flex justify-content-end");
                builder.AddAttribute(1036, ScopeId);
                if (renameSiteDTO.Id == module.Id)
                {
                    builder.OpenElement(1037, "a");
                    builder.AddAttribute(1038, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(1039, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameSite(module.Id)));
                    builder.AddAttribute(1040, ScopeId);
                    builder.AddMarkupContent(1041, "\r\n                                                                                Accept\r\n                                                                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(1042, "\r\n                                                                            ");
                    builder.OpenElement(1043, "a");
                    builder.AddAttribute(1044, "class", "btn btn-d btn-d-blue ml-2");
                    builder.AddAttribute(1045, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditSiteClick(0)));
                    builder.AddAttribute(1046, ScopeId);
                    builder.AddMarkupContent(1047, "\r\n                                                                                Cancel\r\n                                                                            ");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(1048, "a");
                    builder.AddAttribute(1049, "class", "btn btn-d btn-d-blue");
                    builder.AddAttribute(1050, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditSiteClick(module.Id)));
                    builder.AddAttribute(1051, ScopeId);
                    builder.AddMarkupContent(1052, "\r\n                                                                                Edit\r\n                                                                            ");
                    builder.CloseElement();
                }
                builder.OpenElement(1053, "a");
                builder.AddAttribute(1054, "class", "btn btn-d btn-d-blue ml-2");
                // Remove passes the project Id and the site Id.
                builder.AddAttribute(1055, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveSite(ProjectDTO.Id, module.Id)));
                builder.AddAttribute(1056, ScopeId);
                builder.AddMarkupContent(1057, "\r\n                                                                            Remove\r\n                                                                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Draws the invite form for a project: email, name and surname inputs, an organization
        /// dropdown and a submit button. Submitting a valid form calls SendInvite, the same method
        /// the add-user form in the user panel calls.
        /// </summary>
        private void RenderInviteTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(1058, "div");
            builder.AddAttribute(1059, "class", "projectRow_buttonToolbar");
            builder.AddAttribute(1060, ScopeId);
            builder.OpenElement(1061, "div");
            builder.AddAttribute(1062, "class", "container");
            builder.AddAttribute(1063, ScopeId);
            builder.OpenComponent<EditForm>(1064);
            // sendInviteDTO is also the model of the add-user form. Values typed in either place
            // appear in the other.
            builder.AddAttribute(1065, "Model", (object)sendInviteDTO);
            // SendInvite receives no project Id here. Anything project-specific must come from
            // page state, not from this call.
            builder.AddAttribute(1066, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => SendInvite()));
            builder.AddAttribute(1067, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(1068);
                builder2.CloseComponent();
                builder2.AddMarkupContent(1069, "\r\n                                                        ");
                builder2.OpenComponent<ValidationSummary>(1070);
                builder2.CloseComponent();
                builder2.AddMarkupContent(1071, "\r\n                                                        ");
                builder2.OpenComponent<Validator>(1072);
                builder2.AddComponentReferenceCapture(1073, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(1074, "\r\n                                                        ");
                builder2.OpenElement(1075, "div");
                builder2.AddAttribute(1076, "class", "form-group");
                builder2.AddAttribute(1077, ScopeId);
                builder2.AddMarkupContent(1078, "<label for=\"Email\" b-kctdre7faq>Email</label>\r\n                                                            ");
                builder2.OpenComponent<InputText>(1079);
                builder2.AddAttribute(1080, "class", "form-control");
                builder2.AddAttribute(1081, "id", "Email");
                builder2.AddAttribute(1082, "Value", sendInviteDTO.Email);
                builder2.AddAttribute(1083, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => sendInviteDTO.Email = value));
                builder2.AddAttribute(1084, "ValueExpression", (Expression<Func<string>>)(() => sendInviteDTO.Email));
                builder2.CloseComponent();
                builder2.CloseElement();
                builder2.AddMarkupContent(1085, "\r\n                                                        ");
                builder2.OpenElement(1086, "div");
                builder2.AddAttribute(1087, "class", "form-group");
                builder2.AddAttribute(1088, ScopeId);
                builder2.AddMarkupContent(1089, "<label for=\"Name\" b-kctdre7faq>Name</label>\r\n                                                            ");
                builder2.OpenComponent<InputText>(1090);
                builder2.AddAttribute(1091, "class", "form-control");
                builder2.AddAttribute(1092, "id", "Name");
                builder2.AddAttribute(1093, "Value", sendInviteDTO.Name);
                builder2.AddAttribute(1094, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => sendInviteDTO.Name = value));
                builder2.AddAttribute(1095, "ValueExpression", (Expression<Func<string>>)(() => sendInviteDTO.Name));
                builder2.CloseComponent();
                builder2.CloseElement();
                builder2.AddMarkupContent(1096, "\r\n                                                        ");
                builder2.OpenElement(1097, "div");
                builder2.AddAttribute(1098, "class", "form-group");
                builder2.AddAttribute(1099, ScopeId);
                builder2.AddMarkupContent(1100, "<label for=\"Surname\" b-kctdre7faq>Surname</label>\r\n                                                            ");
                builder2.OpenComponent<InputText>(1101);
                builder2.AddAttribute(1102, "class", "form-control");
                builder2.AddAttribute(1103, "id", "Surname");
                builder2.AddAttribute(1104, "Value", sendInviteDTO.Surname);
                builder2.AddAttribute(1105, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => sendInviteDTO.Surname = value));
                builder2.AddAttribute(1106, "ValueExpression", (Expression<Func<string>>)(() => sendInviteDTO.Surname));
                builder2.CloseComponent();
                builder2.CloseElement();
                builder2.AddMarkupContent(1107, "\r\n                                                        ");
                builder2.OpenElement(1108, "div");
                builder2.AddAttribute(1109, "class", "form-group d-flex");
                builder2.AddAttribute(1110, ScopeId);
                builder2.AddMarkupContent(1111, "<label style=\"margin-right: 8px;\" for=\"Surname\" b-kctdre7faq>Organization</label>");
                // This organization dropdown shares InviteUserOrganizationsExpanded with the
                // customer dropdown in the user panel and the pricing method dropdown in the
                // Modules tab.
                if (!InviteUserOrganizationsExpanded)
                {
                    builder2.OpenElement(1112, "div");
                    builder2.AddAttribute(1113, "class", "drop_btn_wrp");
                    builder2.AddAttribute(1114, ScopeId);
                    builder2.OpenElement(1115, "button");
                    builder2.AddAttribute(1116, "type", "button");
                    builder2.AddAttribute(1117, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        InviteUserOrganizationsExpanded = !InviteUserOrganizationsExpanded;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1118, ScopeId);
                    // Shows the name of the organization whose Id equals
                    // sendInviteDTO.OrganizationId. A null value or an unknown Id shows a blank
                    // button.
                    builder2.AddContent(1119, Organizations.FirstOrDefault(p => p.Id == sendInviteDTO.OrganizationId)?.Name);
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                else
                {
                    // The int? value type lets OrganizationId stay null until the user picks an
                    // organization.
                    builder2.OpenComponent<ButtonDropdown<IdNameDTO, int?>>(1120);
                    builder2.AddAttribute(1121, "Elements", Organizations);
                    builder2.AddAttribute(1122, "ValueFunc", new Func<IdNameDTO, int?>(p => p.Id));
                    builder2.AddAttribute(1123, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                    builder2.AddAttribute(1124, "OnValueChange", new Action(async () =>
                    {
                        InviteUserOrganizationsExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1125, "OnOutsideClick", new Action(async () =>
                    {
                        InviteUserOrganizationsExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1126, "SelectedValue", sendInviteDTO.OrganizationId);
                    builder2.AddAttribute(1127, "SelectedValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => sendInviteDTO.OrganizationId = value));
                    builder2.CloseComponent();
                }
                builder2.CloseElement();
                builder2.AddMarkupContent(1128, "\r\n\r\n                                                        ");
                // The submit button sits inside the EditForm, so it triggers validation of
                // sendInviteDTO before SendInvite runs.
                builder2.AddMarkupContent(1129, "<div class=\"content\" b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue\" b-kctdre7faq>Submit</button></div>");
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Draws a one-row add form with Customer, Module, User and Value, then the existing
        /// ProjectDTO.Rates, all in the same table inside the EditForm. Each dropdown has its own
        /// expanded flag (CustomersExpanded, ModulesExpanded, TeamsExpanded).
        /// </summary>
        private void RenderRatesTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(1130, "div");
            builder.AddAttribute(1131, "class", "d-flex");
            builder.AddAttribute(1132, ScopeId);
            builder.OpenComponent<EditForm>(1133);
            // addRateDTO holds CustomerId as int, ModuleId and UserId as int?, and Value as
            // decimal. The form validates it before AddRate runs.
            builder.AddAttribute(1134, "Model", (object)addRateDTO);
            // AddRate receives the project Id. The customer, module, user and value come from
            // addRateDTO.
            builder.AddAttribute(1135, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => AddRate(ProjectDTO.Id)));
            builder.AddAttribute(1136, "ChildContent", (RenderFragment<EditContext>)(context => builder2 =>
            {
                builder2.OpenComponent<DataAnnotationsValidator>(1137);
                builder2.CloseComponent();
                builder2.AddMarkupContent(1138, "\r\n                                                    ");
                builder2.OpenComponent<ValidationSummary>(1139);
                builder2.CloseComponent();
                builder2.AddMarkupContent(1140, "\r\n                                                    ");
                builder2.OpenComponent<Validator>(1141);
                builder2.AddComponentReferenceCapture(1142, value => serverSideValidator = (Validator)value);
                builder2.CloseComponent();
                builder2.AddMarkupContent(1143, "\r\n                                                    ");
                builder2.OpenElement(1144, "div");
                builder2.AddAttribute(1145, "class", "row p-0");
                builder2.AddAttribute(1146, ScopeId);
                builder2.OpenElement(1147, "div");
                builder2.AddAttribute(1148, "class", "col-12");
                builder2.AddAttribute(1149, ScopeId);
                builder2.OpenElement(1150, "table");
                builder2.AddAttribute(1151, "class", "table table-borderless");
                builder2.AddAttribute(1152, ScopeId);
                builder2.AddMarkupContent(1153, "<tr b-kctdre7faq><th b-kctdre7faq>\r\n                                                                        Customer\r\n                                                                    </th>\r\n                                                                    <th b-kctdre7faq>\r\n                                                                        Module\r\n                                                                    </th>\r\n                                                                    <th b-kctdre7faq>\r\n                                                                        User\r\n                                                                    </th>\r\n                                                                    <th b-kctdre7faq>\r\n                                                                        Value\r\n                                                                    </th>\r\n                                                                    <th b-kctdre7faq></th></tr>\r\n                                                                ");
                builder2.OpenElement(1154, "tr");
                builder2.AddAttribute(1155, ScopeId);

                builder2.OpenElement(1156, "td");
                builder2.AddAttribute(1157, ScopeId);
                // None of the three rate dropdowns passes OnOutsideClick. Once open, each one
                // closes only when a value is picked.
                if (!CustomersExpanded)
                {
                    builder2.OpenElement(1158, "div");
                    builder2.AddAttribute(1159, "class", "drop_btn_wrp");
                    builder2.AddAttribute(1160, ScopeId);
                    builder2.OpenElement(1161, "button");
                    builder2.AddAttribute(1162, "type", "button");
                    builder2.AddAttribute(1163, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        CustomersExpanded = !CustomersExpanded;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1164, ScopeId);
                    // Shows the customer whose Id equals addRateDTO.CustomerId. CustomerId is a
                    // plain int, so before a pick it holds 0, and the button is blank unless a
                    // customer has Id 0.
                    builder2.AddContent(1165, Customers.FirstOrDefault(p => p.Id == addRateDTO.CustomerId)?.Name);
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                else
                {
                    // Classes "rate_dd" lets the rate dropdowns be styled apart from the other
                    // ButtonDropdown uses on the page.
                    builder2.OpenComponent<ButtonDropdown<IdNameDTO, int>>(1166);
                    builder2.AddAttribute(1167, "Classes", "rate_dd");
                    builder2.AddAttribute(1168, "Elements", Customers);
                    builder2.AddAttribute(1169, "ValueFunc", new Func<IdNameDTO, int>(p => p.Id));
                    builder2.AddAttribute(1170, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                    builder2.AddAttribute(1171, "OnValueChange", new Action(async () =>
                    {
                        CustomersExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1172, "SelectedValue", addRateDTO.CustomerId);
                    builder2.AddAttribute(1173, "SelectedValueChanged", EventCallback.Factory.Create<int>(this, (int value) => addRateDTO.CustomerId = value));
                    builder2.CloseComponent();
                }
                builder2.CloseElement();
                builder2.AddMarkupContent(1174, "\r\n                                                                    ");

                builder2.OpenElement(1175, "td");
                builder2.AddAttribute(1176, ScopeId);
                // The module options are the project's own modules. The Rates tab only offers
                // modules already in ProjectDTO.Modules.
                if (!ModulesExpanded)
                {
                    builder2.OpenElement(1177, "div");
                    builder2.AddAttribute(1178, "class", "drop_btn_wrp");
                    builder2.AddAttribute(1179, ScopeId);
                    builder2.OpenElement(1180, "button");
                    builder2.AddAttribute(1181, "type", "button");
                    builder2.AddAttribute(1182, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        ModulesExpanded = !ModulesExpanded;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1183, ScopeId);
                    // Matches IdNameExtended.Id against the nullable ModuleId. While ModuleId is
                    // null nothing matches, and the button is blank.
                    builder2.AddContent(1184, ProjectDTO.Modules.FirstOrDefault(p => p.Id == addRateDTO.ModuleId)?.Name);
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                else
                {
                    // The element type is IdNameExtended here, unlike the IdNameDTO dropdowns,
                    // because the list is ProjectDTO.Modules.
                    builder2.OpenComponent<ButtonDropdown<IdNameExtended, int?>>(1185);
                    builder2.AddAttribute(1186, "Classes", "rate_dd");
                    builder2.AddAttribute(1187, "Elements", ProjectDTO.Modules);
                    builder2.AddAttribute(1188, "ValueFunc", new Func<IdNameExtended, int?>(p => p.Id));
                    builder2.AddAttribute(1189, "CaptionFunc", new Func<IdNameExtended, string>(p => p?.Name));
                    builder2.AddAttribute(1190, "OnValueChange", new Action(async () =>
                    {
                        ModulesExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1191, "SelectedValue", addRateDTO.ModuleId);
                    builder2.AddAttribute(1192, "SelectedValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => addRateDTO.ModuleId = value));
                    builder2.CloseComponent();
                }
                builder2.CloseElement();
                builder2.AddMarkupContent(1193, "\r\n                                                                    ");

                builder2.OpenElement(1194, "td");
                builder2.AddAttribute(1195, ScopeId);
                // The user options are the project's team members. A user must be on the team to
                // receive a rate here.
                if (!TeamsExpanded)
                {
                    builder2.OpenElement(1196, "div");
                    builder2.AddAttribute(1197, "class", "drop_btn_wrp");
                    builder2.AddAttribute(1198, ScopeId);
                    builder2.OpenElement(1199, "button");
                    builder2.AddAttribute(1200, "type", "button");
                    builder2.AddAttribute(1201, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        TeamsExpanded = !TeamsExpanded;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1202, ScopeId);
                    // The button text joins Name and Surname with a space. With no team member
                    // matching addRateDTO.UserId, both parts are null and the button shows a
                    // single space.
                    TeamViewModel member = ProjectDTO.Teams.FirstOrDefault(p => p.UserId == addRateDTO.UserId);
                    builder2.AddContent(1203, member?.Name + " " + member?.Surname);
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                else
                {
                    builder2.OpenComponent<ButtonDropdown<TeamViewModel, int?>>(1204);
                    builder2.AddAttribute(1205, "Classes", "rate_dd");
                    builder2.AddAttribute(1206, "Elements", ProjectDTO.Teams);
                    // The value of each option is the member's UserId, not a team record Id. That
                    // UserId is what ends up in addRateDTO.UserId.
                    builder2.AddAttribute(1207, "ValueFunc", new Func<TeamViewModel, int?>(p => p.UserId));
                    builder2.AddAttribute(1208, "CaptionFunc", new Func<TeamViewModel, string>(p => p?.Name + " " + p?.Surname));
                    builder2.AddAttribute(1209, "OnValueChange", new Action(async () =>
                    {
                        TeamsExpanded = false;
                        await InvokeAsync(StateHasChanged);
                    }));
                    builder2.AddAttribute(1210, "SelectedValue", addRateDTO.UserId);
                    builder2.AddAttribute(1211, "SelectedValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => addRateDTO.UserId = value));
                    builder2.CloseComponent();
                }
                builder2.CloseElement();
                builder2.AddMarkupContent(1212, "\r\n                                                                    ");

                builder2.OpenElement(1213, "td");
                builder2.AddAttribute(1214, ScopeId);
                builder2.OpenElement(1215, "input");
                builder2.AddAttribute(1216, "class", "form-control ri");
                builder2.AddAttribute(1217, "value", BindConverter.FormatValue(addRateDTO.Value));
                // The binder converts the input text to decimal before assigning it. Text that
                // does not convert is not assigned, so addRateDTO.Value keeps its previous amount.
                builder2.AddAttribute(1218, "onchange", EventCallback.Factory.CreateBinder(this, (decimal value) => addRateDTO.Value = value, addRateDTO.Value));
                builder2.SetUpdatesAttributeName("value");
                builder2.AddAttribute(1219, ScopeId);
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.AddMarkupContent(1220, "\r\n                                                                    ");
                // The Add button is a submit inside the same EditForm, so it validates addRateDTO
                // and then calls AddRate.
                builder2.AddMarkupContent(1221, "<td b-kctdre7faq><button type=\"submit\" class=\"btn btn-d btn-d-blue rb\" style=\"width:75px;\" b-kctdre7faq>\r\n                                                                            Add\r\n                                                                        </button></td>");
                builder2.CloseElement();

                // Existing rates are rendered inside the form's table, after the input row. Each
                // row's Remove link captures its own rate and calls RemoveRate with the project Id
                // and that rate's Id.
                foreach (Rate rate in ProjectDTO.Rates)
                {
                    builder2.OpenElement(1222, "tr");
                    builder2.AddAttribute(1223, ScopeId);
                    builder2.OpenElement(1224, "td");
                    builder2.AddAttribute(1225, ScopeId);
                    builder2.AddContent(1226, rate.Customer);
                    builder2.CloseElement();
                    builder2.AddMarkupContent(1227, "\r\n                                                                        ");
                    builder2.OpenElement(1228, "td");
                    builder2.AddAttribute(1229, ScopeId);
                    builder2.AddContent(1230, rate.Module);
                    builder2.CloseElement();
                    builder2.AddMarkupContent(1231, "\r\n                                                                        ");
                    builder2.OpenElement(1232, "td");
                    builder2.AddAttribute(1233, ScopeId);
                    builder2.AddContent(1234, rate.User);
                    builder2.CloseElement();
                    builder2.AddMarkupContent(1235, "\r\n                                                                        ");
                    builder2.OpenElement(1236, "td");
                    builder2.AddAttribute(1237, ScopeId);
                    // Value is added as an object. The renderer converts it to text for display
                    // without any number formatting.
                    builder2.AddContent(1238, (object)rate.Value);
                    builder2.CloseElement();
                    builder2.AddMarkupContent(1239, "\r\n                                                                        ");
                    builder2.OpenElement(1240, "td");
                    builder2.AddAttribute(1241, ScopeId);
                    builder2.OpenElement(1242, "div");
                    builder2.AddAttribute(1243, "class", "d-flex justify-content-end");
                    builder2.AddAttribute(1244, ScopeId);
                    builder2.OpenElement(1245, "a");
                    builder2.AddAttribute(1246, "class", "btn btn-d btn-d-blue");
                    // Remove is an anchor, not a submit button, so it does not trigger the form's
                    // validation or AddRate.
                    builder2.AddAttribute(1247, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveRate(ProjectDTO.Id, rate.Id)));
                    builder2.AddAttribute(1248, ScopeId);
                    builder2.AddMarkupContent(1249, "\r\n                                                                                    Remove\r\n                                                                                ");
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                    builder2.CloseElement();
                }
                builder2.CloseElement();
                builder2.CloseElement();
                builder2.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Shows the add-organization form while organization is null. Otherwise it shows the
        /// selected organization's name with Edit and Remove, or a rename input with Accept and
        /// Cancel. It has no tabs and no EditForm.
        /// </summary>
        private void RenderOrganizationPanel(RenderTreeBuilder builder)
        {
            // The add branch builds its own full container, then returns, so the
            // selected-organization markup below never renders alongside it.
            if (organization == null)
            {
                builder.OpenElement(1276, "div");
                builder.AddAttribute(1277, "class", "container");
                builder.AddAttribute(1278, ScopeId);
                builder.OpenElement(1279, "div");
                builder.AddAttribute(1280, "class", "projects_container");
                builder.AddAttribute(1281, ScopeId);
                builder.OpenElement(1282, "div");
                builder.AddAttribute(1283, "class", "projects_projectRow");
                builder.AddAttribute(1284, ScopeId);
                builder.AddMarkupContent(1285, "<div class=\"projectRow_title\" b-kctdre7faq>\r\n                                            Add new organization\r\n                                        </div>\r\n                                        ");
                builder.OpenElement(1286, "div");
                builder.AddAttribute(1287, "class", "d-flex");
                builder.AddAttribute(1288, ScopeId);
                builder.OpenElement(1289, "div");
                builder.AddAttribute(1290, "class", "flex-grow-1 pr-2");
                builder.AddAttribute(1291, ScopeId);
                builder.OpenElement(1292, "input");
                builder.AddAttribute(1293, "class", "form-control");
                builder.AddAttribute(1294, "placeholder", "Org name");
                builder.AddAttribute(1295, "value", BindConverter.FormatValue(NewOrganizationName));
                builder.AddAttribute(1296, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => NewOrganizationName = value, NewOrganizationName));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(1297, ScopeId);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(1298, "\r\n                                            ");
                builder.OpenElement(1299, "div");
                builder.AddAttribute(1300, ScopeId);
                builder.OpenElement(1301, "div");
                // Add Organization is a div with an onclick, not a submit button. No validation
                // runs, and AddOrganization reads NewOrganizationName as it stands, even when
                // empty.
                builder.AddAttribute(1302, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddOrganization()));
                builder.AddAttribute(1303, "class", "btn btn-d btn-d-blue");
                builder.AddAttribute(1304, ScopeId);
                builder.AddMarkupContent(1305, "\r\n                                                    Add Organization\r\n                                                ");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                // The six closes above match container, projects_container, projects_projectRow,
                // the d-flex row and the two nested button divs. Returning early keeps the other
                // branch's container from being opened.
                return;
            }

            builder.OpenElement(1306, "div");
            builder.AddAttribute(1307, "class", "container");
            builder.AddAttribute(1308, ScopeId);
            builder.OpenElement(1309, "div");
            builder.AddAttribute(1310, "class", "projects_container");
            builder.AddAttribute(1311, ScopeId);
            builder.OpenElement(1312, "div");
            builder.AddAttribute(1313, "class", "projects_projectRow");
            builder.AddAttribute(1314, ScopeId);
            builder.OpenElement(1315, "div");
            builder.AddAttribute(1316, "class", "projectRow_title");
            builder.AddAttribute(1317, ScopeId);
            // Rename mode shows while renameOrganizationDTO.Id equals the shown organization's Id.
            // Edit passes that Id to EditOrganizationClick, and Cancel passes 0.
            if (renameOrganizationDTO.Id == organization.Id)
            {
                builder.OpenElement(1318, "input");
                builder.AddAttribute(1319, "class", "form-control");
                builder.AddAttribute(1320, "value", BindConverter.FormatValue(renameOrganizationDTO.Name));
                builder.AddAttribute(1321, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => renameOrganizationDTO.Name = value, renameOrganizationDTO.Name));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(1322, ScopeId);
                builder.CloseElement();
                builder.AddMarkupContent(1323, "\r\n                                                ");
                builder.OpenElement(1324, "button");
                builder.AddAttribute(1325, "class", "btn btn-d btn-d-blue ml-2");
                // Accept passes only the Id. The new name is already in renameOrganizationDTO.Name
                // from the input's binder.
                builder.AddAttribute(1326, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RenameOrganization(organization.Id)));
                builder.AddAttribute(1327, ScopeId);
                builder.AddMarkupContent(1328, "\r\n                                                    Accept\r\n                                                ");
                builder.CloseElement();
                builder.AddMarkupContent(1329, "\r\n                                                ");
                builder.OpenElement(1330, "button");
                builder.AddAttribute(1331, "class", "btn btn-d btn-d-white ml-2");
                builder.AddAttribute(1332, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditOrganizationClick(0)));
                builder.AddAttribute(1333, ScopeId);
                builder.AddMarkupContent(1334, "\r\n                                                    Cancel\r\n                                                ");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(1335, "span");
                builder.AddAttribute(1336, ScopeId);
                builder.AddContent(1337, organization.Name);
                builder.CloseElement();
                builder.AddMarkupContent(1338, "\r\n                                                ");
                builder.OpenElement(1339, "button");
                builder.AddAttribute(1340, "class", "btn btn-d btn-d-blue ml-2");
                builder.AddAttribute(1341, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditOrganizationClick(organization.Id)));
                builder.AddAttribute(1342, ScopeId);
                builder.AddMarkupContent(1343, "\r\n                                                    Edit\r\n                                                ");
                builder.CloseElement();
                builder.AddMarkupContent(1344, "\r\n                                                ");
                builder.OpenElement(1345, "button");
                builder.AddAttribute(1346, "class", "btn btn-d btn-d-white ml-2");
                // Remove passes the organization Id straight to RemoveOrganization, with no
                // confirmation step on this page.
                builder.AddAttribute(1347, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveOrganization(organization.Id)));
                builder.AddAttribute(1348, ScopeId);
                builder.AddMarkupContent(1349, "\r\n                                                    Remove\r\n                                                ");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
