/*
 * Turns a string into Base64 cipher text with TripleDES and back again, and the two methods mirror
 * each other. Encrypt takes the UTF-8 bytes, encrypts them and returns Base64; Decrypt reverses
 * those steps. Both get a new provider from CreateProvider, which reads the key from configuration
 * on every call. Text encrypted with one useHashing value decrypts only with the same value.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace ValneTec.MVC.DravoZa.Data.Common
{
    /// <summary>
    /// Mã hóa mật khẩu bằng TripleDES (ECB, PKCS7); khóa lấy từ appSettings "SecurityKey",
    /// băm MD5 khi useHashing = true. Cùng đầu vào cho cùng kết quả.
    /// </summary>
    public static class CryptorEngine
    {
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
            using (TripleDESCryptoServiceProvider tdes = CreateProvider(useHashing))
            {
                ICryptoTransform cTransform = tdes.CreateEncryptor();
                // PKCS7 always adds 1 to 8 bytes: a 5-byte input pads to 8 bytes and becomes 12
                // Base64 characters, and an 8-byte input pads to 16.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            // Text that is not Base64 throws FormatException here.
            byte[] toDecryptArray = Convert.FromBase64String(cipherString);
            using (TripleDESCryptoServiceProvider tdes = CreateProvider(useHashing))
            {
                ICryptoTransform cTransform = tdes.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
        }

        private static TripleDESCryptoServiceProvider CreateProvider(bool useHashing)
        {
            string key = ConfigurationManager.AppSettings["SecurityKey"];
            byte[] keyArray;
            if (useHashing)
            {
                // MD5 always gives 16 bytes, a valid TripleDES key length. Without hashing, the
                // setting must encode to 16 or 24 UTF-8 bytes, or the Key setter throws.
                using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
                    keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            else
                keyArray = Encoding.UTF8.GetBytes(key);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            return tdes;
        }
    }
}
