using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaskManager.API.Client.Features
{
    /// <summary>
    /// An image pasted into a description as a data URL: its bytes and MIME type, and the data URL itself as its name.
    /// </summary>
    public class ImageInfo
    {
        public string Filename { get; set; }
        public string FileType { get; set; }
        public byte[] UrlByte { get; set; }
    }

    /// <summary>
    /// Works on a description held as Quill Delta JSON (see Delta.cs): finds pasted images and points them at uploaded files.
    /// </summary>
    public static class DeltaService
    {
        public static List<ImageInfo> ExtractImages(string delta)
        {
            return ImageInserts(delta).Select(image => (string)image["image"])
                .Where(url => url != null && url.StartsWith("data:", StringComparison.Ordinal) && url.Contains(";base64,"))
                .Select(url => new ImageInfo
                {
                    Filename = url,
                    FileType = url.Substring(5, url.IndexOf(';') - 5),
                    UrlByte = Convert.FromBase64String(url.Substring(url.IndexOf(";base64,", StringComparison.Ordinal) + 8))
                }).ToList();
        }

        public static string ReplaceImage(string delta, string filename, string path)
        {
            var document = JObject.Parse(delta);
            foreach (var image in ImageInserts(document).Where(i => (string)i["image"] == filename))
                image["image"] = path;
            return document.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static IEnumerable<JObject> ImageInserts(string delta) =>
            string.IsNullOrWhiteSpace(delta) || !delta.TrimStart().StartsWith("{") ? Enumerable.Empty<JObject>() : ImageInserts(JObject.Parse(delta));

        private static IEnumerable<JObject> ImageInserts(JObject delta) =>
            (delta["ops"] as JArray ?? new JArray()).Select(op => op["insert"] as JObject).Where(insert => insert?["image"] != null).ToList();
    }
}
