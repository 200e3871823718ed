/*
 * Recovers a string by XORing each data byte with the repeating key, then decoding UTF-8.
 */
using System.Text;

internal static class StringDecoder
{
    internal static string Decode(byte[] data, byte[] key)
    {
        byte[] array = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
            array[i] = (byte)(data[i] ^ key[i % key.Length]);
        return Encoding.UTF8.GetString(array);
    }
}
