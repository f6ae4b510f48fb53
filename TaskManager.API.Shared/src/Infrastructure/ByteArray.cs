/*
 * Holds bytes in a dictionary keyed by int, plus an image type string.
 */
using System.Collections.Generic;

namespace TaskManager.API.Shared.Infrastructure
{
    public class ByteArray
    {
        public Dictionary<int, byte> Bytes { get; set; }
        public string ImageType { get; set; }
    }
}
