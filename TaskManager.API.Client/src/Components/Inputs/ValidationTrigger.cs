/*
 * Runs every registered input check together, keyed by input Id, and reports whether the whole set
 * passed.
 */
using System;
using System.Collections.Generic;

namespace TaskManager.API.Client.Components.Inputs
{
    public class ValidationTrigger
    {
        public bool TriggerValidation()
        {
            try
            {
                var result = true;
                
                // Every check runs even after a failure, so each input refreshes its own results.
                // Having no checks, or any check throwing, yields false.
                foreach (var val in ValidatesFunctions)
                {
                    if (!val.Value())
                    {
                        result = false;
                    }
                }

                if (ValidatesFunctions.Count == 0)
                {
                    return false;
                }

                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Dictionary<string, Func<bool>> ValidatesFunctions = new Dictionary<string, Func<bool>>();
    }
}
