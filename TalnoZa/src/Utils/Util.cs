/*
 * Converts text to and from Base64 over its UTF-8 bytes; for example "Ab" encodes to "QWI=" and
 * decodes back to "Ab".
 */
using System;
using System.Text;

namespace TalnoZa.Utils
{
    /// <summary>
    /// Utilities
    /// </summary>
    internal static class Util
    {
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        public static string Base64Decode(string base64EncodedData)
        {
            // Input that is not valid Base64 throws FormatException here.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
