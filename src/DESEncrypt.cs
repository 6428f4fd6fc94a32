/*
 * Encrypts and decrypts strings with DES using the class's static key and IV, turning UTF-8 text
 * into Base64 and back; Decrypt reverses Encrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RF
{
    /// <summary>
    /// DES加密（User.xml 中的管理员信息）：固定的密钥，结果为Base64，同一明文总得到同一密文
    /// </summary>
    class DESEncrypt
    {
        private static readonly byte[] key = Encoding.ASCII.GetBytes("RFTmpMon");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("Sensor48");

        public static string Encrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                // The CryptoStream must be disposed before ms.ToArray, because disposing it writes
                // the final padded block; reading the buffer earlier would lose that block.
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string Decrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                {
                    // Text that is not valid Base64 throws FormatException here, and data that
                    // Encrypt did not produce can fail padding with a CryptographicException when
                    // the stream closes.
                    byte[] data = Convert.FromBase64String(text);
                    cs.Write(data, 0, data.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
