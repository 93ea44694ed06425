/*
 * Encrypts the second argument with the first as key and prints the ciphertext. It then decrypts
 * that ciphertext with the same key and prints the result, so matching text shows that the two
 * calls round-trip.
 */
using System;
using SelvaZa.DynamicPassword;

namespace DynamicPasswordDemo
{
    static class Program
    {
        /// <summary>
        /// 示例程序：显示 StringEncrypty 以密钥（与本机硬盘序列号绑定）加密文本得到的密文，以及由密文解出的明文
        /// </summary>
        /// <param name="args">密钥 文本</param>
        static int Main(string[] args)
        {
            // Arguments after the second are ignored.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("用法: mono DynamicPasswordDemo.exe 密钥 文本");
                return 1;
            }
            StringEncrypty encrypty = new StringEncrypty();
            string ciphertext = encrypty.GetCiphertext(args[0], args[1]);
            Console.WriteLine("密文: " + ciphertext);
            Console.WriteLine("明文: " + encrypty.GetPlaintext(args[0], ciphertext));
            return 0;
        }
    }
}
