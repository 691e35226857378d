/*
 * Turns strings, byte arrays and files into password-based ciphertext and back, and hashes
 * passwords. Every cipher call derives its key and IV from the caller's key string and a fixed
 * per-algorithm salt, so encrypting and decrypting with the same string always rebuild the same
 * key material. The unsuffixed string and byte methods use Rijndael, while the FIPS-suffixed ones
 * and all file methods use DES, so neither kind of output can be read by the other's decryptors.
 * Text travels as UTF-16 bytes, and as Base64 once encrypted; FIPSMode only switches the hash in
 * EncryptPassword.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ObraRo
{
  public class EncryptionServices
  {
    /// <summary>
    /// Read only by EncryptPassword; changing it at run time changes the hash produced for the same
    /// password, so stored hashes match only when compared under the same setting.
    /// </summary>
    public static bool FIPSMode = false;

    /// <summary>
    /// Mixed with the key string on every derivation; any change to either salt makes all data
    /// encrypted earlier undecryptable.
    /// </summary>
    private static readonly byte[] RijndaelSalt = Encoding.ASCII.GetBytes("RIJNDAEL_SALT_PLACEHOLDER");

    private static readonly byte[] DESSalt = Encoding.ASCII.GetBytes("DES_SALT_PLACEHOLDER");

    private static RijndaelManaged CreateRijndael(string key)
    {
      // Successive GetBytes calls continue one byte sequence, so order matters: the first 32 bytes
      // become the key and the next 16 the IV, and reading them differently breaks decryption of
      // existing data.
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(key, RijndaelSalt);
      return new RijndaelManaged { Key = pdb.GetBytes(32), IV = pdb.GetBytes(16) };
    }

    private static DESCryptoServiceProvider CreateDES(string key)
    {
      // Same scheme sized for DES: 8 key bytes, then the following 8 bytes as the IV.
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(key, DESSalt);
      return new DESCryptoServiceProvider { Key = pdb.GetBytes(8), IV = pdb.GetBytes(8) };
    }

    #region Byte Array Cryptography

    public static byte[] Encrypt(string text, string key)
    {
      RijndaelManaged alg = CreateRijndael(key);
      byte[] encrypted = Encrypt(alg, text, key);
      alg.Clear();
      return encrypted;
    }

    public static byte[] EncryptFIPS(string text, string key)
    {
      DESCryptoServiceProvider alg = CreateDES(key);
      byte[] encrypted = Encrypt(alg, text, key);
      alg.Clear();
      return encrypted;
    }

    public static byte[] Encrypt(SymmetricAlgorithm alg, string text, string key)
    {
      byte[] encrypted = null;

      using (MemoryStream ms = new MemoryStream())
      {
        using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
        {
          // Text becomes UTF-16, two bytes per character, so every decryptor here decodes with
          // Encoding.Unicode. With Rijndael's 16-byte blocks and default PKCS7 padding, "ab" gives
          // 4 bytes and then 16 bytes of ciphertext; with DES's 8-byte blocks it gives 8.
          byte[] buffer = Encoding.Unicode.GetBytes(text);
          cs.Write(buffer, 0, buffer.Length);
          // Writes the final padded block; the array must be taken after this call or the last
          // block is missing from the result.
          cs.FlushFinalBlock();
          encrypted = ms.ToArray();
        }
      }

      // Clears the passed algorithm's key material, so an instance given to this overload can't be
      // reused after it returns.
      if (alg != null) alg.Clear();
      return encrypted;
    }

    public static string EncryptToString(string text, string key)
    {
      string encryptedText = null;
      byte[] encrypted = Encrypt(text, key);
      if (encrypted != null)
      {
        encryptedText = Convert.ToBase64String(encrypted);
      }
      return encryptedText;
    }

    public static string EncryptToStringFIPS(string text, string key)
    {
      string encryptedText = null;
      byte[] encrypted = EncryptFIPS(text, key);
      if (encrypted != null)
      {
        encryptedText = Convert.ToBase64String(encrypted);
      }
      return encryptedText;
    }

    public static byte[] Decrypt(byte[] encryptedData, string key)
    {
      RijndaelManaged alg = CreateRijndael(key);
      byte[] data = Decrypt(alg, encryptedData, key);
      alg.Clear();
      return data;
    }

    public static byte[] DecryptFIPS(byte[] encryptedData, string key)
    {
      DESCryptoServiceProvider alg = CreateDES(key);
      byte[] data = Decrypt(alg, encryptedData, key);
      alg.Clear();
      return data;
    }

    public static byte[] Decrypt(SymmetricAlgorithm alg, byte[] encryptedData, string key)
    {
      byte[] data = null;

      using (MemoryStream ms = new MemoryStream())
      {
        using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write))
        {
          cs.Write(encryptedData, 0, encryptedData.Length);
          // A wrong key, the other algorithm or damaged data normally fails the padding check here
          // and throws CryptographicException, which is not caught.
          cs.FlushFinalBlock();
          data = ms.ToArray();
        }
      }

      if (alg != null) alg.Clear();
      return data;
    }

    public static string DecryptToString(string encryptedText, string key)
    {
      // Throws FormatException for text that is not valid Base64, before any decryption is
      // attempted.
      byte[] encryptedData = Convert.FromBase64String(encryptedText);
      string decrypted = null;
      byte[] data = Decrypt(encryptedData, key);
      if (data != null)
      {
        decrypted = Encoding.Unicode.GetString(data);
      }
      return decrypted;
    }

    public static string DecryptToString(byte[] encryptedData, string key)
    {
      string decrypted = null;
      byte[] data = Decrypt(encryptedData, key);
      if (data != null)
      {
        decrypted = Encoding.Unicode.GetString(data);
      }
      return decrypted;
    }

    public static string DecryptToStringFIPS(string encryptedText, string key)
    {
      byte[] encryptedData = Convert.FromBase64String(encryptedText);
      string decrypted = null;
      byte[] data = DecryptFIPS(encryptedData, key);
      if (data != null)
      {
        decrypted = Encoding.Unicode.GetString(data);
      }
      return decrypted;
    }

    public static string DecryptToStringFIPS(byte[] encryptedData, string key)
    {
      string decrypted = null;
      byte[] data = DecryptFIPS(encryptedData, key);
      if (data != null)
      {
        decrypted = Encoding.Unicode.GetString(data);
      }
      return decrypted;
    }

    #endregion

    #region Stream Cryptography

    public static void EncryptFile(string input, string output, string key)
    {
      using (FileStream fsInput = new FileStream(input, FileMode.Open, FileAccess.Read))
      {
        using (FileStream fsOutput = new FileStream(output, FileMode.Create, FileAccess.Write))
        {
          // File methods always use DES whatever FIPSMode holds, so their output must be read back
          // with DecryptFile or DecryptFromFile.
          DESCryptoServiceProvider alg = CreateDES(key);
          using (CryptoStream cs = new CryptoStream(fsOutput, alg.CreateEncryptor(), CryptoStreamMode.Write))
          {
            const int bufferSize = 32768;
            byte[] buffer = new byte[bufferSize];
            int read = 0;

            do
            {
              // Copies 32 KB chunks until Read returns 0; the padding block is written when the
              // CryptoStream is disposed, which is why its using block closes before the output
              // file's.
              read = fsInput.Read(buffer, 0, bufferSize);
              cs.Write(buffer, 0, read);
            } while (read != 0);

          }
          alg.Clear();
        }
      }
    }

    public static void EncryptToFile(Stream input, string output, string key)
    {
      using (FileStream fsOutput = new FileStream(output, FileMode.Create, FileAccess.Write))
      {
        DESCryptoServiceProvider alg = CreateDES(key);
        using (CryptoStream cs = new CryptoStream(fsOutput, alg.CreateEncryptor(), CryptoStreamMode.Write))
        {
          const int bufferSize = 32768;
          byte[] buffer = new byte[bufferSize];
          int read = 0;

          // Rewinds first, so the whole stream is encrypted whatever its position; the stream must
          // therefore support seeking.
          input.Position = 0;
          do
          {
            read = input.Read(buffer, 0, bufferSize);
            cs.Write(buffer, 0, read);
          } while (read != 0);
        }
        alg.Clear();
      }
    }

    public static void DecryptFile(string input, string output, string key)
    {
      using (FileStream fsInput = new FileStream(input, FileMode.Open, FileAccess.Read))
      {
        using (FileStream fsOutput = new FileStream(output, FileMode.Create, FileAccess.Write))
        {
          DESCryptoServiceProvider alg = CreateDES(key);
          // Decrypting while writing means a padding failure only surfaces when the CryptoStream
          // is disposed, after earlier plaintext chunks have already reached the output file.
          using (CryptoStream cs = new CryptoStream(fsOutput, alg.CreateDecryptor(), CryptoStreamMode.Write))
          {
            const int bufferSize = 32768;
            byte[] buffer = new byte[bufferSize];
            int read = 0;

            do
            {
              read = fsInput.Read(buffer, 0, bufferSize);
              cs.Write(buffer, 0, read);
            } while (read != 0);

          }
          alg.Clear();
        }
      }
    }

    public static byte[] DecryptFromFile(string input, string key)
    {
      byte[] encryptedData = null;
      using (FileStream fsInput = new FileStream(input, FileMode.Open, FileAccess.Read))
      {
        encryptedData = new byte[fsInput.Length];
        fsInput.Read(encryptedData, 0, (int)fsInput.Length);
      }

      // Decrypt the data
      DESCryptoServiceProvider alg = CreateDES(key);

      byte[] data = null;
      using (MemoryStream ms = new MemoryStream())
      {
        using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write))
        {
          cs.Write(encryptedData, 0, encryptedData.Length);
          cs.FlushFinalBlock();
          data = ms.ToArray();
        }
      }

      alg.Clear();
      return data;
    }

    #endregion

    /// <summary>
    /// Hashes the given user password.
    /// </summary>
    /// <param name="password">The user-defined password.</param>
    /// <returns>The hyphen-separated hex string of the SHA512 hash (SHA1 in FIPS mode).</returns>
    public static string EncryptPassword(string password)
    {
      try
      {
        // Force an empty password scenario
        if (string.IsNullOrEmpty(password))
        {
          // Null and empty both return an empty string without hashing, the same value returned on
          // failure below, so callers can't tell these cases apart by the result.
          return string.Empty;
        }

        // Convert the password ...
        byte[] passwordBytes = Encoding.UTF8.GetBytes(password);

        // Perform the hash
        byte[] hashBytes = null;
        // Output length depends on the mode: SHA1's 20 bytes print as 59 characters (40 hex digits
        // plus 19 hyphens), SHA512's 64 bytes as 191.
        if (FIPSMode)
        {
          SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
          hashBytes = sha1.ComputeHash(passwordBytes);
          sha1.Clear();
        }
        else
        {
          SHA512Managed sha512 = new SHA512Managed();
          hashBytes = sha512.ComputeHash(passwordBytes);
          sha512.Clear();
        }

        // Return a string with hyphen separators
        return BitConverter.ToString(hashBytes);
      }
      catch (Exception ex)
      {
        // Exceptions go to KSLLogging and then to a modal message box on the calling thread, so
        // this method must run where UI may be shown.
        KSLLogging.Log(ex);
        string message = string.Format("Failed to encrypt password.{0}{0}{1}", Environment.NewLine, ex.Message);
        MessageBox.Show(message, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return string.Empty;
      }
    }
  }
}
