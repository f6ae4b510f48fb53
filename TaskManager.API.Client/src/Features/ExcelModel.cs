namespace TaskManager.API.Client.Features
{
    public class ExcelModel
    {
        /// <summary>
        /// The workbook as a base64 string.
        /// </summary>
        public string Value { get; set; }
    }
}
