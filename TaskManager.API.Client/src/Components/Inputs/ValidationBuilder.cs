/*
 * Holds an ordered list of validation rules for one value type and evaluates them in order,
 * marking at most one failure per run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaskManager.API.Client.Components.Inputs
{
    public class ValidationBuilder<T>
    {

        /// <summary>
        /// The copy gets a new list holding the same ValidationInfo objects, so results written by
        /// either builder's Validate show through both.
        /// </summary>
        public ValidationBuilder<T> Clone()
        {
            return new ValidationBuilder<T>() { ValidationInfos = this.ValidationInfos.ToList() };
        }

        private bool IsDefault<T>(T value)
        {
            return EqualityComparer<T>.Default.Equals(value, default(T));
        }

        public ValidationBuilder<T> Required()
        {
            // Passes only for non-null, non-default values. For an int, 0 fails; for a string,
            // null fails but an empty string passes.
            ValidationInfos.Add(new ValidationInfo<T>(ValidationType.Reguired, "This field required", (T v) => {
                return v != null && !IsDefault(v);
            }));

            return this;
        }

        public ValidationBuilder<T> Required(Func<T, bool> validationFunc)
        {
            ValidationInfos.Add(new ValidationInfo<T>(ValidationType.Reguired, "This field required", validationFunc));

            return this;
        }


        public ValidationBuilder<T> Other(Func<T, bool> validationFunc, string errorText)
        {
            ValidationInfos.Add(new ValidationInfo<T>(ValidationType.Other, errorText, validationFunc));

            return this;
        }



        public List<ValidationInfo<T>> ValidationInfos { get; set; } = new List<ValidationInfo<T>>();

        public List<ValidationInfo<T>> Validate(T entity)
        {
            foreach (var info in this.ValidationInfos)
            {
                info.ValidationResult = default;
            }

            // Evaluation stops at the first failing rule, which gets false, and later rules stay
            // null. Example: with Required then Other on an int value of 0, Required ends false
            // and Other stays null.
            foreach (var validatoinInfo in this.ValidationInfos)
            {
                if (validatoinInfo.ValidationFunc.Invoke(entity))
                {
                    validatoinInfo.ValidationResult = default;
                }
                else
                {
                    validatoinInfo.ValidationResult = false;
                    break;
                }
            }

            return this.ValidationInfos.ToList();
        }
    }
}
