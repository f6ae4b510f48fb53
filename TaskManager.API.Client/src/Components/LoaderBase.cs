/*
 * Blazor component base whose after-render hook is empty, adding no behaviour.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public class LoaderBase: ComponentBase
    {
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
        }
    }
}
