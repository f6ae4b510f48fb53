namespace TaskManager.API.Client.Models
{
    /// <summary>
    /// A file dropped on a DropContainerFile, as the drop-zone script hands it over (Content and Data hold the bytes in base64).
    /// </summary>
    public class DropFileVM
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public byte[] Data { get; set; }
    }
}
