/*
 * Shows errors from outside EditContext's own validation, such as a server response, as field
 * validation messages inside an EditForm. Stored messages are cleared as a whole when validation
 * is requested and for one field when that field changes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Collections.Generic;

namespace TaskManager.API.Client.Components
{
    public class Validator : ComponentBase
    {
        [CascadingParameter]
        private EditContext CurrentEditContext { get; set; }

        public List<string> Errors { get; set; } = new List<string>();

        private ValidationMessageStore _messageStore;

        protected override void OnInitialized()
        {
            // Without a cascading EditContext there is nothing to attach the message store to.
            if (CurrentEditContext == null)
            {
                throw new InvalidOperationException(
                    $"{nameof(Validator)} requires a cascading " +
                    $"parameter of type {nameof(EditContext)}. " +
                    $"For example, you can use {nameof(Validator)} " +
                    $"inside an {nameof(EditForm)}.");
            }

            _messageStore = new(CurrentEditContext);

            CurrentEditContext.OnValidationRequested += (s, e) =>
                _messageStore.Clear();
            CurrentEditContext.OnFieldChanged += (s, e) =>
                _messageStore.Clear(e.FieldIdentifier);
        }

        /// <summary>
        /// Each key is a field name on the EditContext model, with its list of messages. For
        /// example, {"Title": ["Required"]} attaches "Required" to Title. The key is also added to
        /// Errors.
        /// </summary>
        public void DisplayErrors(Dictionary<string, List<string>> errors)
        {
            foreach (var err in errors)
            {
                _messageStore.Add(CurrentEditContext.Field(err.Key), err.Value);
                Errors.Add(err.Key);
            }

            // Notifying the context makes ValidationMessage and ValidationSummary components
            // re-read the store.
            CurrentEditContext.NotifyValidationStateChanged();

            StateHasChanged();
        }
    }
}
