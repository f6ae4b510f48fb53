/*
 * Dropdown contracts with a change callback, filter and display text, and an async focus-out
 * handler; the multi-select variant adds a way to raise selection changes.
 */
using System;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public interface IDropdown
    {
        Action OnValueChange { get; set; }
        string FilterName { get; set; }
        string Display {get;set;}
        Task OnFocusOut();
    }
    public interface IMultiSelectDropdown: IDropdown
    {
        void InvokeSelectedChanged();
    }
}
