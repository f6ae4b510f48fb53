/*
 * Shows a loading overlay around its child content, driven by the show and hide events of the
 * component's LoadingService. A show cancels any pending hide and sets IsLoading at once. A hide
 * waits 500 ms before clearing it, so a show arriving inside that window keeps the overlay up.
 * Both handlers and Dispose share one lock-guarded cancellation source, and Dispose detaches the
 * handlers.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskManager.API.Client.Features;

namespace TaskManager.API.Client.Components.Loaders
{
    public partial class GlobalLoader : ProjectComponent, IDisposable
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public bool IsLoading { get; set; }

        [Parameter]
        public EventCallback<bool> IsLoadingChanged { get; set; }

        [Parameter]
        public string BackgroundColor { get; set; }
        /// <summary>
        /// Replaced on every show, and cancelling it aborts any hide still waiting out its delay.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private bool _disposed = false;
        private readonly object _lock = new object();

        protected override void OnInitialized()
        {
            LoadingService.OnShow += ShowLoadingScreen;
            LoadingService.OnHide += HideLoadingScreenAsync;
        }

        private void ShowLoadingScreen()
        {
            lock (_lock)
            {
                if (_disposed) return;
                // Example: a hide at 0 ms starts a 500 ms wait, and a show at 200 ms cancels it
                // here, so the wait throws and the overlay stays visible.
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = new CancellationTokenSource();
            }
            IsLoading = true;
            StateHasChanged();
        }

        private async void HideLoadingScreenAsync()
        {
            if (_disposed) return;

            try
            {
                lock (_lock)
                {
                    if (_cancellationTokenSource.IsCancellationRequested) return;
                }
                await Task.Delay(500, _cancellationTokenSource.Token);

                if (!_cancellationTokenSource.Token.IsCancellationRequested)
                {
                    IsLoading = false;
                    StateHasChanged();
                }
            }
            catch (TaskCanceledException)
            {
                // Handle cancellation gracefully
            }
            catch (ObjectDisposedException)
            {
                // Handle disposal gracefully
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                // Repeated calls return here, so the handlers are detached and the source disposed
                // only once.
                if (_disposed) return;
                LoadingService.OnShow -= ShowLoadingScreen;
                LoadingService.OnHide -= HideLoadingScreenAsync;
                _cancellationTokenSource.Dispose();
                _disposed = true;
            }
        }
    }
}
