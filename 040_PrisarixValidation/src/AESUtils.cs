/*
 * Decrypts a blob laid out as a 16-byte salt, then a 16-byte IV, then AES-128-CBC ciphertext. The
 * key comes from the password and salt through PBKDF2. The decrypted Deflate data is inflated and
 * returned as UTF-8 text with its first character dropped.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Prisarix.Validation
{
    public static class AESUtils
    {
        public static string FileDecrypt(byte[] keyBytes, string Password)
        {
            int cryptByte;

            // Chunk buffer of 4096 bytes; each pass of the loop writes out only the count that
            // Read returned.
            byte[] decData = new byte[4096];

            using (MemoryStream outFs = new MemoryStream())
            using (MemoryStream inFs = new MemoryStream(keyBytes))
            using (AesManaged aes = new AesManaged())
            {
                aes.BlockSize = 128;
                aes.KeySize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                // Salt and IV are read in this order from the front, so the CryptoStream below
                // starts at byte 32, where the ciphertext begins.
                byte[] salt = new byte[16];
                inFs.Read(salt, 0, 16);

                byte[] iv = new byte[16];
                inFs.Read(iv, 0, 16);
                aes.IV = iv;

                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(Password, salt);
                // These 16 derived bytes form the 128-bit key size set above.
                byte[] key = pdb.GetBytes(16);
                aes.Key = key;

                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (CryptoStream cs = new CryptoStream(inFs, decryptor, CryptoStreamMode.Read))
                {
                    using (DeflateStream decStrm = new DeflateStream(cs, CompressionMode.Decompress))
                    {
                        while ((cryptByte = decStrm.Read(decData, 0, 4096)) > 0)
                        {
                            outFs.Write(decData, 0, cryptByte);
                        }
                    }
                }

                // 先頭に冗長文字が入ってしまうため
                return Encoding.UTF8.GetString(outFs.ToArray()).Substring(1);
            }
        }
    }
}
