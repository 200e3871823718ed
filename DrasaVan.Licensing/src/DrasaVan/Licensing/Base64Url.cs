/*
 * Converts bytes to and from unpadded URL-safe Base64, mapping '+' and '/' to '-' and '_'.
 */
using System;

namespace DrasaVan.Licensing;

internal static class Base64Url
{
    public static string Encode(byte[] bytes) =>
        Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    public static byte[] Decode(string s)
    {
        var padded = s.Replace('-', '+').Replace('_', '/');
        var mod = padded.Length % 4;
        // A 6-character input gives mod 2, so two '=' are appended.
        if (mod > 0) padded += new string('=', 4 - mod);
        return Convert.FromBase64String(padded);
    }
}
