/*
 * Maps task change states, priority names and modal size enums to the CSS class names used in the
 * markup.
 */
using System.Collections.Generic;
using TaskManager.API.Client.Components.Modals;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Client.Features
{
    /// <summary>
    /// CSS classes that the lists and modals share.
    /// </summary>
    public static class ComponentExtensions
    {
        /// <summary>
        /// Returns an empty string when the dictionary is null or has no entry for taskId;
        /// otherwise returns the class for that task's state.
        /// </summary>
        public static string GetTaskChangeStatusClass(int taskId, Dictionary<int, NotificationState> changedTasks)
        {
            return changedTasks != null && changedTasks.TryGetValue(taskId, out var state) ? GetTaskChangeStatusClass(state) : string.Empty;
        }

        /// <summary>
        /// None gives no class and Added and Deleted get their own classes; every other state falls
        /// through to updated-task.
        /// </summary>
        public static string GetTaskChangeStatusClass(NotificationState state)
        {
            if (state == NotificationState.None)
                return string.Empty;
            if (state == NotificationState.Added)
                return "added-task";
            if (state == NotificationState.Deleted)
                return "deleted-task";
            return "updated-task";
        }

        /// <summary>
        /// Builds on GetPriorityClass: "Critical" gives critical-border, and an unknown priority
        /// gives an empty string rather than a bare -border.
        /// </summary>
        public static string GetPriorityBorderColor(string priority)
        {
            var priorityClass = GetPriorityClass(priority);
            return priorityClass == string.Empty ? string.Empty : priorityClass + "-border";
        }

        /// <summary>
        /// "Minor" gives minor-text, and unknown priorities give an empty string.
        /// </summary>
        public static string GetPriorityTextColor(string priority)
        {
            var priorityClass = GetPriorityClass(priority);
            return priorityClass == string.Empty ? string.Empty : priorityClass + "-text";
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "critical" or null gives an empty string.
        /// </summary>
        public static string GetPriorityClass(string priority)
        {
            switch (priority)
            {
                case "Normal": return "normal";
                case "No Fix Planned": return "no-fix-planned";
                case "Show-stopper": return "show-stopper";
                case "Critical": return "critical";
                case "Major": return "major";
                case "Minor": return "minor";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Widths other than Small, Large and XLarge get no class, which leaves Bootstrap's default
        /// modal width.
        /// </summary>
        public static string GetBootstrapSize(this CustomModal.ModalContainerWidth width)
        {
            switch (width)
            {
                case CustomModal.ModalContainerWidth.Small: return "modal-sm";
                case CustomModal.ModalContainerWidth.Large: return "modal-lg";
                case CustomModal.ModalContainerWidth.XLarge: return "modal-xl";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Uses Bootstrap height utilities for 25, 50, 75 and 100 percent; Default maps to h-50.
        /// </summary>
        public static string GetBootstrapSize(this CustomModal.ModalContainerHeight height)
        {
            switch (height)
            {
                case CustomModal.ModalContainerHeight.Small: return "h-25";
                case CustomModal.ModalContainerHeight.Default: return "h-50";
                case CustomModal.ModalContainerHeight.Large: return "h-75";
                case CustomModal.ModalContainerHeight.XLarge: return "h-100";
                default: return string.Empty;
            }
        }
    }
}
