/*
 * Provides shared value, event and validation behaviour for typed input components. Rules arrive
 * through ValidationInfoBuilder or Required and are merged into one builder per instance.
 * Validation runs on every parameter update and on each input event, and the latest results are
 * kept in currentValidationInfo. When a ValidationTrigger is supplied, the input registers a
 * closure under its generated Id so a form can check all inputs at once, and Dispose removes that
 * entry.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using TaskManager.API.Client.Components.Cards;
using TaskManager.API.Client.Models;
using Timer = System.Timers.Timer;

namespace TaskManager.API.Client.Components.Inputs
{
    public class BaseInput<T> : ProjectComponent, IDisposable
    {
        /// <summary>
        /// The input's element id, which is also its key in ValidationTrigger.
        /// </summary>
        protected InputAttributes Attributes { get; } = new InputAttributes();

        private ValidationBuilder<T> validationBuilder = new ValidationBuilder<T>();

        [Parameter]
        public T Value
        {
            get => _value; set
            {
                _value = value;
            }
        }
        T _value;

        [Parameter]        
        public EventCallback<T> ValueChanged { get; set; }

        [Parameter]
        public Action<T> OnInput { get; set; }

        [Parameter]
        public Action<T> OnChange { get; set; }

        [Parameter]
        public ValidationTrigger ValidationTrigger { get; set; }

        [Parameter]
        public EventCallback<ValidationTrigger> ValidationTriggerChanged { get; set; }

        [Parameter]
        public bool ShowValidationDetail { get; set; }

        [Parameter]
        public ValidationBuilder<T> ValidationInfoBuilder
        {
            get => validationBuilder;
            // Incoming rules are merged and never replace existing ones. A rule is skipped when an
            // existing rule's delegate has the same method text and the same target object, so
            // setting the same builder again does not stack duplicates. A null builder is ignored,
            // and no rule is ever removed.
            set
            {
                if (value != null)
                {
                    foreach(var newValidation in value.ValidationInfos)
                    {
                        if(!validationBuilder.ValidationInfos.Any(existingValidation => 
                                existingValidation.ValidationFunc.Method.ToString() == newValidation.ValidationFunc.Method.ToString() &&
                                existingValidation.ValidationFunc.Target == newValidation.ValidationFunc.Target ))
                        {
                            this.validationBuilder.ValidationInfos.Add(newValidation);
                        }
                    }
                } 
            }
        }

        [Parameter]
        public bool InputChanged { get; set; }

        [Parameter]
        public EventCallback<bool> InputChangedChanged { get; set; }





        [Parameter]
        public string LableText { get; set; }


        [Parameter]
        public string Placeholder { get; set; } 

        [Parameter]
        public bool Readonly { get; set; }

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public virtual bool Required
        {
            // Reports true when any rule of the Reguired type exists. Setting true appends a
            // Required rule on each set, and setting false removes nothing.
            get => this.ValidationInfoBuilder.ValidationInfos.Any(v => v.ValidationType == ValidationType.Reguired);
            set
            {
                if (value)
                {
                    this.ValidationInfoBuilder.Required();
                }
            }
        }


        [Parameter]
        public bool SelectAllTextOnFocus { get; set; } = true;

        protected List<ValidationInfo<T>> currentValidationInfo = new List<ValidationInfo<T>>();

        /// <summary>
        /// Stores the value, notifies the two-way binding, runs OnChange, flags the input as
        /// changed and re-renders. No validation runs here; it happens on the next parameter
        /// update.
        /// </summary>
        protected async Task HandleOnChange(T value)
        {
            this.Value = value;
            await ValueChanged.InvokeAsync(this.Value);

            OnChange?.Invoke(this.Value);
            await this.InputChangedChanged.InvokeAsync(true);
            StateHasChanged();
        }

        /// <summary>
        /// Unlike HandleOnChange, this leaves Value untouched and validates the raw typed value
        /// directly. Error state therefore follows each keystroke, while Value changes only when
        /// the parent passes it back.
        /// </summary>
        protected async Task HandlenOnInput(T value)
        {
            OnInput?.Invoke(value);
            await this.ValueChanged.InvokeAsync(value);
            await this.InputChangedChanged.InvokeAsync(true);

            this.Validate(value);
        }

        protected override async Task OnParametersSetAsync()
        {
            if (this.Attributes?.Id != null && this.ValidationTrigger != null)
            {
                // Registering only when the Id is absent keeps Dictionary.Add from throwing on
                // repeated parameter sets. The closure reads Value when it is called, not at
                // registration.
                if(!ValidationTrigger.ValidatesFunctions.Any(f=>f.Key == Attributes.Id))
                {
                    this.ValidationTrigger.ValidatesFunctions.Add(this.Attributes.Id, () => { return this.Validate(this.Value); });
                    await this.ValidationTriggerChanged.InvokeAsync(this.ValidationTrigger);
                }
            }

            
            this.Validate(this.Value);

            await base.OnParametersSetAsync();

            
        }

        /// <summary>
        /// With no rules, the previous results stay as they are (empty at first), so the input
        /// counts as valid. A null result means passed or not reached, so only an explicit false
        /// fails.
        /// </summary>
        private bool Validate(T value)
        {
            if(this.ValidationInfoBuilder.ValidationInfos.Any())
            {
                currentValidationInfo = this.ValidationInfoBuilder.Validate(value);
            }
            
            return !this.currentValidationInfo.Any(v => v.ValidationResult == false);
        }

        /// <summary>
        /// The reference that an input which tracks outside clicks hands to the script; released here.
        /// </summary>
        protected IDisposable ClickTrackingReference { get; set; }

        public void Dispose()
        {
            ClickTrackingReference?.Dispose();
            // Removing the entry stops a later TriggerValidation call from invoking this disposed
            // input's closure.
            if (this.ValidationTrigger != null)
            {
                this.ValidationTrigger.ValidatesFunctions.Remove(this.Attributes.Id);
            }
        }
    }

    public class InputAttributes
    {
        public string Id { get; } = "input-" + Guid.NewGuid().ToString("N");
    }
}
