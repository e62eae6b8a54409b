namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Base64url (RFC 4648 section 5): base64 with '-' and '_' for '+' and '/', padding left out.
    /// </summary>
    public static class Base64Url
    {
        /// <summary>
        /// Decodes a base64url string.
        /// </summary>
        /// <param name="input">The base64url text.</param>
        /// <returns>The decoded bytes.</returns>
        /// <exception cref="FormatException">The text is not base64url.</exception>
        public static byte[] Decode(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            string base64 = input.Replace('-', '+').Replace('_', '/');
            switch (base64.Length % 4)
            {
                case 0:
                    break;
                case 2:
                    base64 += "==";
                    break;
                case 3:
                    base64 += "=";
                    break;
                default:
                    throw new FormatException("Illegal base64url string.");
            }

            return Convert.FromBase64String(base64);
        }
    }
}
