/*
 * Computes SHA-1 hashes of files as hyphenated hex strings and compares them. GetLocalFileHash
 * first reads the file directly and, if that fails, hashes a temporary copy, returning an empty
 * string when both attempts fail.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ObraRo;

namespace DashBoard
{
    public class LocalFileUtilities
    {
        public static String GetLocalFileHash(String fileName)
        {
            try
            {
                return HashFileContents(fileName);
            }
            catch (Exception) { }
            
            // need to try the back-up method
            String retval = string.Empty;
            try
            {
                // The fallback copies the file to a temporary file, hashes the copy and deletes
                // it.
                String tempFile = IOServices.GetTempFileName();
                File.Copy(fileName, tempFile,true);
                retval = HashFileContents(tempFile);
                File.Delete(tempFile);
            }
            catch (Exception err)
            {
                Logging.Log(err);
            }
            return retval;
        }
        public static bool VerifyHash(String localFileHash, String serverFileHash)
        {
            // An empty or missing hash never verifies; otherwise hex case is ignored.
            if (String.IsNullOrEmpty(localFileHash) || String.IsNullOrEmpty(serverFileHash))
                return false;
            return serverFileHash.Equals(localFileHash, StringComparison.OrdinalIgnoreCase);
        }
        public static string HashFileContents(String fileName)
        {
	        SHA1CryptoServiceProvider sha1Mgr = new SHA1CryptoServiceProvider();
	        byte[] sha1hash;
            // FileShare.Read lets other readers keep the file open while it is being hashed.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 4096))
	        {
                sha1hash = sha1Mgr.ComputeHash(fileStream);
	        }

	        sha1Mgr.Clear();
            // Produces pairs such as "0A-1B-..." separated by hyphens.
            return BitConverter.ToString(sha1hash);
        }

        public static bool HasDataChanged(String filename1, String filename2)
        {
            String hash1= GetLocalFileHash(filename1);
            String hash2 = GetLocalFileHash(filename2);
            // Case-sensitive comparison; if both files fail to hash, both strings are empty and
            // the data counts as unchanged.
            return !hash1.Equals(hash2);
        }
    }
}
