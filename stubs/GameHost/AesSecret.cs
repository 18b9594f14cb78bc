// Stand-in for the host's AesSecret: the table data is hidden by the real host, and no decryption is written here;
// it gives a non-empty stand-in key and returns the bytes unchanged.
public static class AesSecret
{
    public static string AESKEY()
    {
        return "stand-in-key";
    }

    public static byte[] AesDecrypt(byte[] bytes, string key)
    {
        return bytes;
    }
}
