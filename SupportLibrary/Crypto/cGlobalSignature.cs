using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SupportLibrary.Crypto
{
    public static class cGlobalSignature
    {
        /// <summary>
        /// Writes the signature of a finished file beside it, as filename + ".signature", so the
        /// file itself (and a signature comment at its end) stays unchanged. The signature is the
        /// MD5 of the file's SHA-256 (uppercase hex), the salt and the type. Errors are ignored.
        /// The name is taken as the callers hand it, with the time stream's trailing NUL.
        /// </summary>
        public static void AddSignature(string filename, int type = 0)
        {
            try
            {
                filename = filename.TrimEnd('\0');
                string hash;
                using (FileStream stream = System.IO.File.OpenRead(filename))
                    hash = BitConverter.ToString(SHA256.Create().ComputeHash(stream)).Replace("-", "");
                byte[] signature = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(hash + "<GLOBAL_SIGNATURE_SALT>" + type.ToString()));
                System.IO.File.WriteAllText(filename + ".signature", BitConverter.ToString(signature).Replace("-", "").ToLowerInvariant() + ";" + type.ToString());
            }
            catch
            {
            }
        }
    }
}
