/*
 * Encrypts and decrypts strings with DES, prefixing each caller key with a disk serial number read
 * once at type load, so decryption must see the same serial.
 */
using SelvaZa.Utils;
using SelvaZa.Utils.Helpers;

namespace SelvaZa.DynamicPassword
{
    public class StringEncrypty : IStringDynamicEncrypty
    {
        static readonly string DiskSerialNumber;

        static StringEncrypty()
        {
            DiskSerialNumber = AtapiDevice.GetHddInfo(1).SerialNumber;
        }


        public string GetCiphertext(string key, string plaintext)
        {
            // This prefixing must stay identical in GetPlaintext, or decryption uses a different
            // key.
            key = DiskSerialNumber + "@" + key;
            return DEncryptByDes.Encrypt(plaintext, key);
        }

        public string GetPlaintext(string key, string ciphertext)
        {
            key = DiskSerialNumber + "@" + key;
            return DEncryptByDes.Decrypt(ciphertext, key);
        }
    }
}
