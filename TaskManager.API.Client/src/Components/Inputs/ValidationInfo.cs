/*
 * Pairs a rule check with its type and error text, and stores the outcome of the last run.
 */
using System;

namespace TaskManager.API.Client.Components.Inputs
{
    public class ValidationInfo<T>
    {
        public ValidationInfo(ValidationType validationType, string errorText, Func<T, bool> validationFunc)
        {
            ValidationType = validationType;
            ErrorText = errorText;
            ValidationFunc = validationFunc;
        }

        public ValidationType ValidationType { get; set; }
        public string ErrorText { get; set; }
        public Func<T, bool> ValidationFunc { get; set; }
        /// <summary>
        /// Null means the rule passed or was not reached; false means it failed.
        /// </summary>
        public bool? ValidationResult { get; set; } 
    }
}
