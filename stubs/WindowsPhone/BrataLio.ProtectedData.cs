// Stands in for the Windows Phone platform's System.Security.Cryptography.ProtectedData (the
// phone's per-user data protection): data is encrypted with AES under a key made on first use and
// kept in the stand-in's data folder, so only this machine's data folder can read it back.
namespace System.Security.Cryptography
{
    using System;
    using System.IO;

    /// <summary>
    /// Protect encrypts with AES-CBC under a fresh random IV and returns the IV followed by the
    /// ciphertext, not the platform's DPAPI blob. Unprotect reads the first 16 bytes back as the
    /// IV. Both get their key from Key, which HMACs the entropy (empty when null) with a stored
    /// 32-byte secret.
    /// </summary>
    public static class ProtectedData
    {
        private static readonly object Gate = new object();

        public static byte[] Protect(byte[] userData, byte[] optionalEntropy)
        {
            if (userData == null)
            {
                throw new ArgumentNullException("userData");
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = Key(optionalEntropy);
                aes.GenerateIV();
                byte[] cipher = aes.EncryptCbc(userData, aes.IV);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                return result;
            }
        }

        public static byte[] Unprotect(byte[] encryptedData, byte[] optionalEntropy)
        {
            if (encryptedData == null)
            {
                throw new ArgumentNullException("encryptedData");
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = Key(optionalEntropy);
                byte[] iv = new byte[16];
                if (encryptedData.Length < iv.Length)
                {
                    throw new CryptographicException("The data is not protected data.");
                }

                Buffer.BlockCopy(encryptedData, 0, iv, 0, iv.Length);
                byte[] cipher = new byte[encryptedData.Length - iv.Length];
                Buffer.BlockCopy(encryptedData, iv.Length, cipher, 0, cipher.Length);
                return aes.DecryptCbc(cipher, iv);
            }
        }

        private static byte[] Key(byte[] optionalEntropy)
        {
            byte[] secret;
            lock (Gate)
            {
                string path = Path.Combine(WindowsPhone.DataFolder.Root, "__ProtectedDataKey");
                if (!File.Exists(path))
                {
                    File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(32));
                }

                secret = File.ReadAllBytes(path);
            }

            using (HMACSHA256 hmac = new HMACSHA256(secret))
            {
                return hmac.ComputeHash(optionalEntropy ?? new byte[0]);
            }
        }
    }
}
