using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Client.Components.Inputs
{
    public class CustomInputMultiSelect<T> : BaseInput<List<T>>
    {
        [Parameter]
        public List<T> Options { get; set; } = new List<T>();

        [Parameter]
        public SelectColumnBuilder<T> OptionsColumnBuilder { get; set; } = new SelectColumnBuilder<T>();

        [Parameter]
        public Func<T, string> InputDisplayTextSelector { set; get; }

        private string inputValue = string.Empty;

        private bool showSuggestions;

        private string _scrollId;

        [Parameter]
        public RenderFragment<string> TriggerFragment { get; set; }

        [Parameter]
        public RenderFragment EndInput { get; set; }

        [Parameter]
        public Action<bool> DropdownStateChanged { get; set; }

        ElementReference refComponent;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JSRuntime.InvokeVoidAsync("initComponentClickTracking", DotNetObjectReference.Create(this),
                                   refComponent);
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        private async Task SelectAll()
        {
            this.Value = this.Options.ToList();
            await this.SelectedItemChanged();
            this.StateHasChanged();
        }

        private async Task ClearAll()
        {
            this.Value.Clear();

            await this.SelectedItemChanged();
            this.StateHasChanged();
        }

        private async Task OnSelect(T? item)
        {
            if (item == null) return;

            if (this.Value.Contains(item))
            {
                this.Value.Remove(item);

                
            }
            else
            {
                this.Value.Add(item);
            }

            await this.SelectedItemChanged();
            this.StateHasChanged();
        }

        private async Task OpenDropdown()
        {
            showSuggestions = true;
            this.StateHasChanged();
        }

        private string OptionToString(T? option)
        {
            if (option == null) return string.Empty;

            if (InputDisplayTextSelector != null)
            {
                return InputDisplayTextSelector(option);
            }
            return option?.ToString() ?? "No text";
        }

        int FuzzyMatchScore(string suggestion, string userInput)
        {
            int distance = 0;
            int minLength = Math.Min(suggestion.Length, userInput.Length);

            for (int i = 0; i < minLength; i++)
            {
                if (suggestion[i] != userInput[i])
                {
                    distance++;
                }
            }
            return distance;
        }

        [JSInvokable]
        public async Task HandleOutsideClick()
        {
            this.DropdownStateChanged?.Invoke(showSuggestions);
            if (showSuggestions)
            {
                showSuggestions = false;
                this.StateHasChanged();
            }
        }

        private async Task SelectedItemChanged()
        {
            await this.HandlenOnInput(this.Value);
            await this.HandleOnChange(this.Value);
        }

        public CustomInputMultiSelect()
        {
            Readonly = true;
        }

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
