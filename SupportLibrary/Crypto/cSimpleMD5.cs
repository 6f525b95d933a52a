using System;
using System.Security.Cryptography;

namespace SupportLibrary.Crypto
{
    public static class cSimpleMD5
    {
        /// <summary>The MD5 digest of data; with reverse least significant byte first.</summary>
        public static byte[] GetMD5(byte[] data, bool reverse)
        {
            byte[] digest = MD5.Create().ComputeHash(data);
            if (reverse)
                Array.Reverse(digest);
            return digest;
        }
    }
}
