/*
 * Checks that a StringEncrypty ciphertext differs from its text and between keys, decrypts with
 * the key it was made with, and does not give the text back under another key.
 */
using System.Security.Cryptography;
using SelvaZa.DynamicPassword;
using Xunit;

namespace Tests.DynamicPassword
{
    public class StringEncryptyTests
    {
        [Fact]
        public void EncryptsAndDecryptsOnlyWithTheSameKey()
        {
            var enc = new StringEncrypty();
            const string text = "口令 Secret-123";
            string c1 = enc.GetCiphertext("key-1", text);
            string c2 = enc.GetCiphertext("key-2", text);

            Assert.Equal(text, enc.GetPlaintext("key-1", c1));
            Assert.NotEqual(text, c1);
            Assert.NotEqual(c1, c2);

            string wrong;
            // Decrypting with the wrong key may throw instead; that counts as not recovering the
            // text.
            try { wrong = enc.GetPlaintext("key-2", c1); }
            catch (CryptographicException) { wrong = null; }
            Assert.NotEqual(text, wrong);
        }
    }
}
