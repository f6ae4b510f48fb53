/*
 * Sets up the app's root render tree. Authentication state cascades down to a router that looks
 * for routable components in the assembly holding Program. A matched route renders through
 * AuthorizeRouteView inside MainLayout, which shows a waiting message while authorization is still
 * pending. An unmatched URL shows plain "Not Found" text inside the same layout. The renderer
 * fills the injected properties from the dependency container when it creates the component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Entities;

#pragma warning disable 1591

namespace TaskManager.API.Client
{
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Each integer passed to an open or attribute call is a sequence number the renderer
            // uses to diff one render against the next, so every position keeps a fixed, rising
            // number; reusing or reordering them makes diffs match the wrong frames.
            __builder.OpenComponent<CascadingAuthenticationState>(0);
            // Everything inside this ChildContent receives the cascading authentication state,
            // which AuthorizeRouteView reads to apply a page's authorization rules.
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<Router>(2);
                __builder2.AddAttribute(3, "AppAssembly", typeof(Program).Assembly);
                __builder2.AddAttribute(4, "PreferExactMatches", true);
                // The router calls this template with the matched page type and route values on
                // each navigation that finds a component.
                __builder2.AddAttribute(5, "Found", (RenderFragment<RouteData>)(routeData => __builder3 =>
                {
                    __builder3.OpenComponent<AuthorizeRouteView>(6);
                    __builder3.AddAttribute(7, "RouteData", routeData);
                    __builder3.AddAttribute(8, "DefaultLayout", typeof(TaskManager.API.Client.Shared.MainLayout));
                    // Shown in place of the page while the cascaded authentication state task has
                    // not yet completed.
                    __builder3.AddAttribute(9, "Authorizing", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(10, "<text>Please wait, we are authorizint the user.</text>");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.AddAttribute(11, "NotFound", (RenderFragment)(__builder3 =>
                {
                    // No page matched, so no page supplies a layout; LayoutView wraps the fallback
                    // text in MainLayout so the message still appears with the usual surroundings.
                    __builder3.OpenComponent<LayoutView>(12);
                    __builder3.AddAttribute(13, "Layout", typeof(TaskManager.API.Client.Shared.MainLayout));
                    __builder3.AddAttribute(14, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(15, "\r\n                Not Found\r\n            ");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Each [Inject] property needs a registered service; if any registration is missing,
        /// creating the component throws.
        /// </summary>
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
    }

}
