/*
 * Validation attribute for a property that becomes required only when two other properties of the
 * same object hold given values. IsValid reads both properties by name through reflection and
 * compares them with the expected values. Only if both match does it check the annotated value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace TaskManager.API.Shared.Infrastructure
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
#pragma warning disable S4040 // Strings should be normalized to uppercase
    public sealed class RequiredIfBothValuesMatchAttribute : ValidationAttribute
    {
        private string FirstPropertyName { get; }
        private object FirstExpectedValue { get; }

        private string SecondPropertyName { get; }
        private object SecondExpectedValue { get; }


        public RequiredIfBothValuesMatchAttribute(string firstPropertyName, object firstExpectedValue, string secondPropertyName, object secondExpectedValue)
        {
            FirstPropertyName = firstPropertyName;
            FirstExpectedValue = firstExpectedValue;

            SecondPropertyName = secondPropertyName;
            SecondExpectedValue = secondExpectedValue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Properties are looked up on the runtime type being validated, by the names given to
            // the constructor.
            var firstPropertyInfo = validationContext.ObjectType.GetProperty(FirstPropertyName);
            var secondPropertyInfo = validationContext.ObjectType.GetProperty(SecondPropertyName);

#pragma warning disable S112 // General exceptions should never be thrown
            // A misspelled property name throws instead of producing a validation error.
            if (firstPropertyInfo == null || secondPropertyInfo == null)
            {
                throw new ArgumentException("Property not found");
            }
#pragma warning restore S112 // General exceptions should never be thrown

            var firstPropertyValue = firstPropertyInfo.GetValue(validationContext.ObjectInstance, null);
            var secondPropertyValue = secondPropertyInfo.GetValue(validationContext.ObjectInstance, null);

            // object.Equals needs matching types, so an expected int 1 does not match a long
            // property holding 1; a null expected value matches a null property.
            if (Equals(firstPropertyValue, FirstExpectedValue) && Equals(secondPropertyValue, SecondExpectedValue))
            {
                // Only null and empty or whitespace strings fail; any other non-null value, such
                // as int 0, passes.
                if (value == null || value is string stringValue && string.IsNullOrWhiteSpace(stringValue))
                {
                    return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
                }
            }

            return ValidationResult.Success;
        }

        public override string FormatErrorMessage(string name)
        {
            // The display name fills {0} in ErrorMessageString, formatted with the current
            // culture.
            return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name);
        }
#pragma warning restore S4040 // Strings should be normalized to uppercase
    }
}
