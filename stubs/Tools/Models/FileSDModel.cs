// Stand-in of the Tools UI library: a file picked by the user.
namespace Tools.Models
{
    public class FileSDModel
    {
        public string Name { get; set; }

        public byte[] Data { get; set; }
    }
}
