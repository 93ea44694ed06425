/*
 * Encrypts text to Base64 and decrypts it back using the framework's DES in CBC mode with PKCS7
 * padding. Both directions derive the key and IV the same way through CreateDes, from the MD5 hash
 * of the UTF-8 key text. A given key text therefore always yields the same key and IV. Transform
 * runs either an encryptor or a decryptor through a CryptoStream into memory and returns the
 * bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelvaZa.Utils.Helpers
{
    /// <summary>
    /// DES 加密解密（框架自带的 DES，CBC 模式，PKCS7 填充，密文为 Base64 文本）
    /// 密钥文本按 UTF-8 取 MD5，前 8 字节作 DES 的密钥，后 8 字节作初始向量
    /// </summary>
    public static class DEncryptByDes
    {
        #region 加密解密

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="text">明文</param>
        /// <param name="key">密钥文本</param>
        /// <returns>Base64 密文</returns>
        public static string Encrypt(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (DES des = CreateDes(key))
            {
                return Convert.ToBase64String(Transform(des.CreateEncryptor(), data));
            }
        }

        /// <summary>
        /// 解密（密钥不对时一般抛出 CryptographicException）
        /// </summary>
        /// <param name="text">Base64 密文</param>
        /// <param name="key">密钥文本</param>
        /// <returns>明文</returns>
        public static string Decrypt(string text, string key)
        {
            // Text that is not valid Base64 makes FromBase64String throw before any decryption.
            byte[] data = Convert.FromBase64String(text);
            using (DES des = CreateDes(key))
            {
                return Encoding.UTF8.GetString(Transform(des.CreateDecryptor(), data));
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 由密钥文本得到 DES 的 8 字节密钥与初始向量
        /// </summary>
        private static DES CreateDes(string key)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                // A null key is hashed like an empty string, so the two give the same DES key.
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            DES des = DES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            // The 16-byte MD5 hash is split: bytes 0–7 become the key and bytes 8–15 the IV.
            des.Key = SubBytes(hash, 0);
            des.IV = SubBytes(hash, 8);
            return des;
        }

        private static byte[] SubBytes(byte[] src, int start)
        {
            byte[] r = new byte[8];
            Array.Copy(src, start, r, 0, 8);
            return r;
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            // The transform passed in is disposed here, so each call needs a fresh encryptor or
            // decryptor.
            using (transform)
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                    // FlushFinalBlock adds padding when encrypting and checks and strips it when
                    // decrypting, where a wrong key usually throws.
                    cs.FlushFinalBlock();
                }
                // Disposing the CryptoStream also closes ms, but MemoryStream.ToArray still
                // returns the contents of a closed stream.
                return ms.ToArray();
            }
        }

        #endregion
    }
}
