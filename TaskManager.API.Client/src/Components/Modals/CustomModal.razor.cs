/*
 * Hosts modal content whose visibility follows the IsModalVisible parameter, re-rendering after
 * each change. CloseModal does not hide the modal itself; it invokes the caller-supplied
 * ClickOutsideAction and leaves the owner to set visibility to false.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;
using TaskManager.API.Client.Features;

namespace TaskManager.API.Client.Components.Modals
{
    public partial class CustomModal : ProjectComponent
    {
        /// <summary>
        /// Unique per instance, built in OnInitialized as "id-" followed by the GUID's 32 hex
        /// digits.
        /// </summary>
        private string Id;
        [Parameter]
        public ModalContainerWidth Width { get; set; } = ModalContainerWidth.Large;
        [Parameter]
        public ModalContainerHeight Height { get; set; } = ModalContainerHeight.Adaptive;

        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Parameter]
        public bool IsTransparent { get; set; } = false;
        private bool isModalVisible;
        [Parameter]
        public bool IsModalVisible
        {
            get => isModalVisible;
            set
            {
                // Only a real change triggers UpdateModalState, so assigning the same value again
                // causes no extra render.
                if (isModalVisible != value)
                {
                    isModalVisible = value;
                    UpdateModalState();
                }
            }
        }

        [Parameter]
        public Action ClickOutsideAction { get; set; }

        protected override void OnInitialized()
        {
            var _uuid = Guid.NewGuid();
            Id = "id-" + _uuid.ToString("N");
        }

        private async void UpdateModalState()
        {
            if (IsModalVisible)
            {
                // Opening re-renders after a 100 ms delay, while closing re-renders at once.
                await Task.Delay(100);
                StateHasChanged();
            }
            else
            {
                StateHasChanged();
            }
        }

        public void OpenModal()
        {
            IsModalVisible = true;
        }


        public void CloseModal()
        {
            if (!IsModalVisible)
            {
                return;
            }

            // Does nothing when the modal is hidden or when ClickOutsideAction is null.
            ClickOutsideAction?.Invoke();
        }

        /// <summary>
        /// Numeric values run from 0 to 4, and Adaptive is the default for Height.
        /// </summary>
        public enum ModalContainerHeight
        {
            Small = 0,
            Default = 1,
            Large = 2,
            XLarge = 3,
            Adaptive = 4,
        }

        public enum ModalContainerWidth
        {
            Small = 0,
            Medium = 1,
            Default = 2,
            Large = 3,
            XLarge = 4,
        }
    }
}
