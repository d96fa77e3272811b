/*
 * Decrypts an AES-encrypted file into a byte array, using a key and IV held as Base64 text.
 * DecryptFile sizes a buffer from the file length, checks that both values are present, and passes
 * the decoded key and IV to DecryptIntoBuffer. DecryptIntoBuffer streams the file through the
 * decryptor and returns how many plaintext bytes it wrote.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace App
{
    public static class AesFileDecryptor
    {
        /// <summary>
        /// Base64 text, decoded on every DecryptFile call; if it or the IV is null or empty,
        /// DecryptFile throws instead of decrypting.
        /// </summary>
        private static string encodedKey = Assets.ResourceKeys.hv();

        private static string encodedIv = Assets.ResourceKeys.hW();

        public static string DefaultLabel = Assets.ResourceKeys.hw();

        public static byte[] DecryptFile(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            // Padding only adds bytes, so the ciphertext length bounds the plaintext. For example,
            // a 48-byte file that holds 40 plaintext bytes gets a 48-byte buffer, which the Resize
            // below trims to 40.
            byte[] array = new byte[fileInfo.Length];
            if (!string.IsNullOrEmpty(encodedKey) && !string.IsNullOrEmpty(encodedIv))
            {
                Array.Resize(ref array, DecryptIntoBuffer(path, array, Convert.FromBase64String(encodedKey), Convert.FromBase64String(encodedIv)));
                return array;
            }
            throw new ArgumentException(Assets.ResourceKeys.hV());
        }

        public static int DecryptIntoBuffer(string path, byte[] buffer, byte[] key, byte[] iv)
        {
            using (FileStream fileStream = File.OpenRead(path))
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read))
                        {
                            int total = 0;
                            int read;
                            // Read may return fewer bytes than asked, so the loop keeps reading
                            // until the buffer is full or the stream returns 0 at its end.
                            while (total < buffer.Length && (read = cryptoStream.Read(buffer, total, buffer.Length - total)) > 0)
                            {
                                total += read;
                            }
                            return total;
                        }
                    }
                }
            }
        }
    }
}
