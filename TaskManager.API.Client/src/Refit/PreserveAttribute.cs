/*
 * An empty marker attribute that may be put on any target, several times over.
 */
using System;

namespace TaskManager.API.ClientRefitInternalGenerated
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    sealed class PreserveAttribute : Attribute
    {
    }
}
