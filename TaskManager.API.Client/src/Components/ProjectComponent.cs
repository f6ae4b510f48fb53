using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;

namespace TaskManager.API.Client.Components
{
    /// <summary>
    /// Base component that gives each instance a GUID string and collects any attributes not
    /// matched by a declared parameter.
    /// </summary>
    public class ProjectComponent : ComponentBase
    {
        protected readonly string uniqueId;

        public ProjectComponent()
        {
            uniqueId = Guid.NewGuid().ToString();
        }

        [Parameter(CaptureUnmatchedValues = true)]
        public Dictionary<string, object> AdditionalAttributes { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// Maps Style or Class to its attribute name and returns that captured value as text. For
        /// class="btn" it returns "btn". Any other enum value, a missing attribute or a null value
        /// gives an empty string.
        /// </summary>
        protected string GetAttribute(AttributeType attributeType)
        {

            string attr = null;

            switch(attributeType)
            {
                    case AttributeType.Style: attr = "style"; break;
                    case AttributeType.Class: attr = "class"; break;
            }

            if (attr != null && AdditionalAttributes.TryGetValue(attr, out object className))
            {
                return className?.ToString() ?? string.Empty;
            }
            return string.Empty;
        }
    }
}
