using System;
using System.Numerics;
using System.Security.Cryptography;

namespace SupportLibrary.Crypto
{
    /// <summary>
    /// RSA on plain numbers. Keys, signatures and digests are byte arrays least significant byte
    /// first, or most significant byte first if big_endian.
    /// </summary>
    public class cSimpleRSA
    {
        private BigInteger m_e;
        private BigInteger m_n;
        private bool m_big_endian;
        private int m_key_size;

        /// <summary>private_exponent is not used for verifying; key_size 0 accepts any signature length.</summary>
        public cSimpleRSA(byte[] public_exponent, byte[] private_exponent, byte[] modulus, bool big_endian = false, int key_size = 0)
        {
            m_big_endian = big_endian;
            m_e = ToNumber(public_exponent);
            m_n = ToNumber(modulus);
            m_key_size = key_size;
        }

        /// <summary>
        /// True only when signature^e mod n equals the digest of data (its SHA-256 if hash,
        /// otherwise data itself). Any error gives false.
        /// </summary>
        public bool Verify(byte[] data, byte[] signature, bool hash = true)
        {
            try
            {
                if (data == null || signature == null || m_n <= 1)
                    return false;
                if (m_key_size > 0 && signature.Length != m_key_size)
                    return false;
                BigInteger s = ToNumber(signature);
                if (s >= m_n)
                    return false;
                byte[] digest = hash ? SHA256.Create().ComputeHash(data) : data;
                return BigInteger.ModPow(s, m_e, m_n) == ToNumber(digest);
            }
            catch
            {
            }
            return false;
        }

        private BigInteger ToNumber(byte[] data)
        {
            byte[] little_endian = new byte[data.Length + 1];
            Array.Copy(data, little_endian, data.Length);
            if (m_big_endian)
                Array.Reverse(little_endian, 0, data.Length);
            return new BigInteger(little_endian);
        }
    }
}
