namespace SelvaZa.Utils
{
    /// <summary>
    /// 字符串动态加密接口
    /// </summary>
    public interface IStringDynamicEncrypty
    {
        /// <summary>
        /// 用密钥把明文加密成密文
        /// </summary>
        string GetCiphertext(string key, string plaintext);

        /// <summary>
        /// 用密钥把密文还原成明文
        /// </summary>
        string GetPlaintext(string key, string ciphertext);
    }
}
