using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
namespace Handy
{
 public class AESEncrypt
 {
  private readonly byte[] key = Encoding.UTF8.GetBytes("Handy.AESEncrypt.256-bit.key.32B");
  /// <summary>
  /// AES-256 (CBC, PKCS7) with a new IV, returned as Base64 of the IV followed by the cipher text.
  /// </summary>
  public string AESEncrypt256(string input)
  {
   using (Aes aes = Aes.Create())
   {
    aes.Key = this.key;
    byte[] bytes = Encoding.UTF8.GetBytes(input);
    byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
    byte[] output = new byte[aes.IV.Length + cipher.Length];
    aes.IV.CopyTo(output, 0);
    cipher.CopyTo(output, aes.IV.Length);
    return Convert.ToBase64String(output);
   }
  }
  /// <summary>
  /// Gives back the string that AESEncrypt256 was given.
  /// </summary>
  public string AESDecrypt256(string input)
  {
   byte[] bytes = Convert.FromBase64String(input);
   using (Aes aes = Aes.Create())
   {
    aes.Key = this.key;
    aes.IV = bytes.Take(16).ToArray();
    byte[] plain = aes.CreateDecryptor().TransformFinalBlock(bytes, 16, bytes.Length - 16);
    return Encoding.UTF8.GetString(plain);
   }
  }
 }
}
