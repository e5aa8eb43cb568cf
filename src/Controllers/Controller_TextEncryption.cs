using System;
using System.Security.Cryptography;
using System.Text;

namespace BRARETRO.Controllers
{
    public class Controller_TextEncryption
    {
        // AES with a key and IV drawn from the given key text; the result is Base64.
        public static string Encrypt(string text, string key)
        {
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
            using (Aes aes = Aes.Create())
            {
                aes.Key = hash;
                aes.IV = MD5.Create().ComputeHash(hash);
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
