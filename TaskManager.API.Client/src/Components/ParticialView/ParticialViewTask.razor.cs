/*
 * Adds private state to the partial ParticialViewTask class: an SDInputEditor field, the selected
 * file and a flag for the spent-time picker, with no logic of its own.
 */
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.REQMs.Task;
using System.Net.Http;
using Tools.Blazor.Models.Shared;
using Tools.Blazor.Components.Inputs.Editor;
using Refit;
using Tools.Models;
using DateTime = System.DateTime;

namespace TaskManager.API.Client.Components.ParticialView
{
    public partial class ParticialViewTask
    {

        SDInputEditor _sdInputEditor;

        /// <summary>
        /// Starts as null, so code reading it must handle the case where no file has been selected.
        /// </summary>
        FileModel _selectedFile = null;

        /// <summary>
        /// Defaults to false until something sets it.
        /// </summary>
        private bool _spentTimePickerDisplayed;
    }
}
