/*
 * Carries HTML content with a file name, style text and a data-table string.
 */
namespace TaskManager.API.Shared.Entities
{
    public class HTMLDocument
    {
        public string Content { get; set; }
        public string FileName { get; set; }
        public string Styles { get; set; }
        public string DataTableJson { get; set; }
    }
}
