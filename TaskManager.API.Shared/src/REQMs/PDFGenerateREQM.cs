/*
 * Request body carrying a single HtmlContent string as its whole payload.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class PDFGenerateREQM
    {
        public string HtmlContent { get; set; }
    }
}
