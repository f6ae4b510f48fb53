/*
 * Relays show and hide requests to subscribed handlers; with no subscriber, Show and Hide do
 * nothing.
 */
using System;

namespace TaskManager.API.Client.Services
{
    public class LoadingService
    {
        public event Action OnShow;
        public event Action OnHide;

        public void Show() => OnShow?.Invoke();
        public void Hide() => OnHide?.Invoke();
    }
}
