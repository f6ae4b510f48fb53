/*
 * A validation attribute that makes a property required only while another property of the same
 * object holds a given value. The other property is looked up by name through reflection each time
 * validation runs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace TaskManager.API.Shared.Infrastructure
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class RequiredIfAttribute : ValidationAttribute
    {
        private string PropertyName { get; }
        private object ExpectedValue { get; }

        public RequiredIfAttribute(string propertyName, object expectedValue)
        {
            PropertyName = propertyName;
            ExpectedValue = expectedValue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var propertyInfo = validationContext.ObjectType.GetProperty(PropertyName);

            // A misspelled or nonpublic property name throws here, because GetProperty with a bare
            // name searches only public properties, rather than failing validation.
            if (propertyInfo == null)
            {
                throw new ArgumentException("Property not found");
            }

            var propertyValue = propertyInfo.GetValue(validationContext.ObjectInstance, null);

            // The static object.Equals also compares boxed types, so an expected int 1 never
            // matches a long 1.
            if (Equals(propertyValue, ExpectedValue))
            {
                // A string counts as missing when it is empty or whitespace, and any other type
                // only when it is null.
                if (value == null || value is string stringValue && string.IsNullOrWhiteSpace(stringValue))
                {
                    return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
                }
            }

            return ValidationResult.Success;
        }

        public override string FormatErrorMessage(string name)
        {
            return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name);
        }
    }
}
