/*
 * Keeps an in-memory list of alerts for display and raises OnAlertsChanged after every add or
 * removal so subscribers can re-render. Show gives each alert a fresh GUID string as ViewId, which
 * RemoveAlert later uses to find it. The typed helpers only fix the AlertType, and auto-closing
 * alerts are removed again after a five-second delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Features;

namespace TaskManager.API.Client.Services
{
    public class AlertService
    {
        List<AlertViewModel> alerts = new List<AlertViewModel>();
        public event Action OnAlertsChanged;
        public void Show(string message, AlertType type = AlertType.Information, bool autoClose = false)
        {
            AlertViewModel alert = new AlertViewModel(message, type, autoClose);
            alert.ViewId = Guid.NewGuid().ToString();
            alerts.Add(alert);
            OnAlertsChanged?.Invoke();
            // The removal runs in a continuation after 5000 ms and removes by reference, so an
            // alert already taken out by RemoveAlert is simply not found, and the event still
            // fires.
            if (autoClose)
            {
                Task.Delay(5000).ContinueWith((t) =>
                {
                    alerts.Remove(alert);
                    OnAlertsChanged?.Invoke();
                });
            }
        }

        public void RemoveAlert(string id)
        {
            var alert = alerts.FirstOrDefault(a => a.ViewId == id);
            // An unknown id leaves the list unchanged and raises no event.
            if(alert != null)
            {
                alerts.Remove(alert);
                OnAlertsChanged?.Invoke();
            }
        }

        public void ShowSuccess(string message, bool autoClose = false)
        {
            Show(message, AlertType.Success, autoClose);
        }
        public void ShowError(string message, bool autoClose = false)
        {
            Show(message, AlertType.Error, autoClose);
        }
        public void ShowError(List<string> messages, bool autoClose = false)
        {
            // Each message becomes its own alert with its own ViewId and change event, and an
            // empty list shows nothing.
            foreach (var message in messages)
            {
                Show(message, AlertType.Error, autoClose);
            }
            
        }
        public void ShowWarning(string message, bool autoClose = false)
        {
            Show(message, AlertType.Warning, autoClose);
        }

        public List<AlertViewModel> GetAlerts()
        {
            // Callers receive this same list rather than a copy, so they see later additions and
            // removals.
            return alerts;
        }
    }
}
