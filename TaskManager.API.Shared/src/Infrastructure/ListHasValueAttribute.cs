/*
 * Validation attribute that passes only when the value implements IList with at least one element.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Infrastructure
{
    public class ListHasValueAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            // Null values, empty lists and non-IList collections such as HashSet all fail.
            return value is IList list && list.Count > 0;
        }
    }
}
