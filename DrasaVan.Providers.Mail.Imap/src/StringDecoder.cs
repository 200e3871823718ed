/// <summary>
/// Decode XORs each data byte with the key byte at index i modulo key length, then reads the result
/// as UTF-8.
/// </summary>
internal static class StringDecoder
{
    public static string Decode(byte[] data, byte[] key)
    {
        byte[] result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            result[i] = (byte)(data[i] ^ key[i % key.Length]);
        }
        return System.Text.Encoding.UTF8.GetString(result);
    }
}
