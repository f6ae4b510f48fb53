/*
 * Encodes arbitrary text as a URL-safe token and back, and reads single query parameters from
 * absolute URLs.
 */
using System;
using System.Text;
using System.Web;

namespace TaskManager.API.Shared.Infrastructure
{
    public static class URLFormatter
    {
        public static string FormatToValid(string url)
        {
            // Converts to UTF-8, then Base64, then percent-escapes +, / and =; "a" becomes "YQ=="
            // and then "YQ%3D%3D".
            return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(url)));
        }

        public static string ParseFormattedUrl(string formatted)
        {
            byte[] data = Convert.FromBase64String(Uri.UnescapeDataString(formatted));
            return Encoding.UTF8.GetString(data);
        }

        public static string GetQueryParameterValue(string url, string key)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(key))
            {
                return null;
            }

            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return null;
            }

            var query = uri.Query;
            // Returns null for empty inputs, relative URLs, a missing query or a missing key;
            // values come back URL-decoded.
            return string.IsNullOrEmpty(query) ? null : HttpUtility.ParseQueryString(query)[key];
        }
    }
}
