namespace Toolkit
{
    using System;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Linq;
    using Toolkit.Common;

    /// <summary>
    /// A static utility to perform cryptography operations.
    /// </summary>
    /// <remarks>
    /// The utility is different from <see cref="Crypto"/> since it uses platform specific extensions which the core cryptography utility 
    /// class cannot use to support multiple platforms.
    /// </remarks>
    public class CryptoUtility : ICryptoUtility
    {
        /// <summary>
        /// Name of this component used in error reporting.
        /// </summary>
        private const string ComponentName = "CryptoUtil";

        /// <summary>
        /// Gets the public key from a certificate
        /// </summary>
        /// <param name="certificateAsBase64EncodedString">
        /// The certificate as base64 string.
        /// </param>
        /// <returns>
        /// The public key form the certificate.
        /// </returns>
        public byte[] GetPublicKeyFromX509Certificate(string certificateAsBase64EncodedString)
        {
            if (certificateAsBase64EncodedString == null)
            {
                throw new ArgumentNullException("certificateAsBase64EncodedString");
            }

            // A malformed string throws FormatException here. Bytes that are not a certificate
            // make the constructor throw.
            byte[] certificate = Convert.FromBase64String(certificateAsBase64EncodedString);
            X509Certificate certificateInfo = new X509Certificate(certificate);
            // Returns the encoded key bytes as one array, not split into the modulus and exponent
            // that VerifyData takes.
            return certificateInfo.GetPublicKey();
        }

        /// <summary>
        /// Verifies that the signature of a stream of data matches the data
        /// </summary>
        /// <remarks>Uses the SHA256 hashing algorithm with the RSA signature.</remarks>
        /// <param name="publicKeyModulus">
        /// Modulus for the public key.
        /// </param>
        /// <param name="publicKeyExponent">
        /// Exponent for the public key.
        /// </param>
        /// <param name="data">
        /// A stream of data whose signature needs to be verified.
        /// </param>
        /// <param name="signature">
        /// A signature to compare against.
        /// </param>
        /// <returns>
        /// Returns whether or not there is a match between the data and the signature.
        /// </returns>
        public bool VerifyData(string publicKeyModulus, string publicKeyExponent, byte[] data, byte[] signature)
        {
            // Empty strings are rejected like null, and both are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(publicKeyModulus))
            {
                throw new ArgumentNullException("publicKeyModulus");
            }

            if (string.IsNullOrEmpty(publicKeyExponent))
            {
                throw new ArgumentNullException("publicKeyExponent");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (signature == null)
            {
                throw new ArgumentNullException("signature");
            }

            // The provider is disposed when the using block exits, including after the return.
            using (RSACryptoServiceProvider rsaCryptoServiceProvider = CreateRSACryptoServiceProvider(publicKeyModulus, publicKeyExponent))
            {
                // typeof(SHA256) picks SHA-256 for the hash. A signature that does not match gives
                // false rather than an exception.
                return rsaCryptoServiceProvider.VerifyData(data, typeof(SHA256), signature);
            }
        }

        /// <summary>
        /// Creates a <see cref="RSACryptoServiceProvider"/> from a given public key modulus and exponent combinations.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="RSACryptoServiceProvider" />.
        /// </returns>
        /// <param name="publicKeyModulus">
        /// Base64-URL encoded string of the public key modulus.
        /// </param>
        /// <param name="publicKeyExponent">
        /// Base64-URL encoded string of the public key exponent.
        /// </param>
        internal static RSACryptoServiceProvider CreateRSACryptoServiceProvider(string publicKeyModulus, string publicKeyExponent)
        {
            // Repeated here because this internal method can be called without going through
            // VerifyData.
            if (string.IsNullOrEmpty(publicKeyModulus))
            {
                throw new ArgumentNullException("publicKeyModulus");
            }

            if (string.IsNullOrEmpty(publicKeyExponent))
            {
                throw new ArgumentNullException("publicKeyExponent");
            }

            // Starts as null so the catch below can tell whether a provider exists and needs
            // disposing.
            RSACryptoServiceProvider rsaCryptoServiceProvider = null;
            try
            {
                rsaCryptoServiceProvider = new RSACryptoServiceProvider();

                RSAParameters rsaKeyInfo = new RSAParameters();
                // Both inputs are expected as Base64-URL strings. A decode failure goes to the
                // outer catch, which disposes and rethrows.
                rsaKeyInfo.Modulus = Base64Url.Decode(publicKeyModulus);
                rsaKeyInfo.Exponent = Base64Url.Decode(publicKeyExponent);

                // A key that ImportParameters rejects does not throw. The provider is disposed and
                // null is returned instead.
                try
                {
                    rsaCryptoServiceProvider.ImportParameters(rsaKeyInfo);
                }
                catch (CryptographicException)
                {
                    rsaCryptoServiceProvider.Dispose();
                    rsaCryptoServiceProvider = null;
                }
            }
            catch
            {
                // Any other failure releases the partly built provider, and then the bare throw
                // rethrows the original exception with its stack trace.
                if (rsaCryptoServiceProvider != null)
                {
                    rsaCryptoServiceProvider.Dispose();
                    rsaCryptoServiceProvider = null;
                }

                throw;
            }

            return rsaCryptoServiceProvider;
        }
    }
}
