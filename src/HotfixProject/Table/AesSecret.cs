namespace HotfixProject.Table
{
    /// <summary>
    /// The table managers' key and decryption, handed on to the host's AesSecret.
    /// </summary>
    public static class AesSecret
    {
        public static string AESKEY()
        {
            return global::AesSecret.AESKEY();
        }

        public static byte[] AesDecrypt(byte[] bytes, string key)
        {
            return global::AesSecret.AesDecrypt(bytes, key);
        }
    }
}
