#pragma warning disable 1591

namespace TaskManager.API.Client.Components.ParticialView
{
    #line hidden
    using Microsoft.AspNetCore.Components;
#nullable restore
#line 1 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using System.Net.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Authorization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Components.Authorization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Components.Forms;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Components.Routing;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Components.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Components.Web.Virtualization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.AspNetCore.Components.WebAssembly.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Microsoft.JSInterop;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using TaskManager.API.Client;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using TaskManager.API.Client.Shared;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using TaskManager.API.Client.Services;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using TaskManager.API.Client.Components;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Tools.Blazor;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using Tools;

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"
using System.Timers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "C:\Task_Management\TaskManager\API\Client\_Imports.razor"

#line default
#line hidden
#nullable disable
    public class ActivityReportingsView : Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.EncryptionService EncryptionService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.VersionReportPDFService VersionReportPDFService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.NavigationService NavigationService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.LoadingService LoadingService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IVersionREST VersionREST { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IGoogleRest GoogleRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IProjectRest ProjectRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.LocalStorageService LocalStorageService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.ITaskRest TaskRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IFilterRest FilterRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IJSInteropService JSInteropService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.AlertService AlertService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private Microsoft.JSInterop.IJSRuntime JSRuntime { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Services.ITaskExcelService TaskExcelService { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IFileRest FileRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IUserRest UserRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private TaskManager.API.Client.Interfaces.IModuleDocumentRest ModuleDocumentRest { get; set; }
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }
    }
}
#pragma warning restore 1591
