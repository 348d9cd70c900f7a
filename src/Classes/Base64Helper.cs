/*
 * Converts strings to and from Base64 over their UTF-8 bytes. The extension methods do the
 * conversion, and Base64Helper holds one input property for each direction and passes it to them.
 */
using System;
using System.Text;

namespace Helper
{
    public class Base64Helper
    {
        /// <summary>
        /// Read or write utf8 string
        /// </summary>
        public string Base64 { get; set; } = string.Empty;

        public string Base64Encoded { get; set; } = string.Empty;
        /// <summary>
        /// Encodes the plain text held in Base64. Base64Encoded is not read here.
        /// </summary>
        public string GetBase64() => Base64.EncodeBase64();
        public string DecodeBase64() => Base64Encoded.DecodeBase64();
    }

    public static class EncodeExtensions
    {
        public static string EncodeBase64(this string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text.ToString() ?? throw new Exception("T Base64 is null.")));
        /// <summary>
        /// Convert throws FormatException when the input is not valid Base64.
        /// </summary>
        public static string DecodeBase64(this string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? throw new Exception("String Base64 is null.")));
        /// <summary>
        /// Not an extension method, so it is called as EncodeExtensions.DecodeBase642ByteArray.
        /// </summary>
        public static byte[] DecodeBase642ByteArray(string base64) => Convert.FromBase64String(base64 ?? throw new Exception("String Base64 is null."));
    }
}

public class MyStringBase64
{
}
