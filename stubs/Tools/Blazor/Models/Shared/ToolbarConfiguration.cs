// Stand-in of the Tools UI library: which buttons the editor toolbar shows.
namespace Tools.Blazor.Models.Shared
{
    public class ToolbarConfiguration
    {
        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public bool InsertLink { get; set; }

        public bool InsertImage { get; set; }

        public bool AttachFile { get; set; }
    }
}
