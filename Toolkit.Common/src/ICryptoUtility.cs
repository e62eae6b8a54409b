namespace Toolkit.Common
{
    /// <summary>
    /// Handles cryptography.
    /// </summary>
    public interface ICryptoUtility
    {  
        /// <summary>
        /// Gets the public key within the given X509 certificate.
        /// </summary>
        /// <param name="certificateAsBase64EncodedString">Base64 encoded encoded certificate.</param>
        /// <returns>Public key from certificate.</returns>
        byte[] GetPublicKeyFromX509Certificate(string certificateAsBase64EncodedString);

        /// <summary>
        /// Verify a signed string.
        /// </summary>
        /// <param name="publicKeyModulus">Modulus portion of the signer's public key.</param>
        /// <param name="publicKeyExponent">Exponent portion of the signer's public key.</param>
        /// <param name="data">Set of bytes that need verification.</param>
        /// <param name="signature">Signature of the bytes that need verification.</param>
        /// <returns>True if verified, else false.</returns>
        bool VerifyData(string publicKeyModulus, string publicKeyExponent, byte[] data, byte[] signature);
    }
}
