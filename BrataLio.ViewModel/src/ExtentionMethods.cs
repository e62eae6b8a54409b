/*
 * Turns Json.NET tokens into typed values and does small string, byte and dictionary chores for
 * the view models. Every JSON reader goes through JsonValueToString and parses that
 * invariant-culture text. So a missing key, a JSON null or text that does not parse all give the
 * type's default (0, false, DateTime.MinValue). The keyed overloads first look the key up through
 * Child.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Helpers the view models use everywhere. The JSON readers take a token that may be null (a
    /// missing key) and then give the type's default.
    /// </summary>
    public static class ExtentionMethods
    {
        /// <summary>
        /// Logs an exception that was caught and not passed on.
        /// </summary>
        public static void Unhandled(this Exception exception)
        {
            Console.Error.WriteLine("Unhandled: {0}", exception);
        }

        public static string JsonValueToString(this JToken token)
        {
            // JSON null and undefined count as missing, just like a null token.
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return null;
            }

            // Objects and arrays are not JValues, so they come back as compact JSON text instead
            // of null.
            JValue value = token as JValue;
            if (value == null)
            {
                return token.ToString(Formatting.None);
            }

            if (value.Type == JTokenType.Date)
            {
                // The round-trip "o" format keeps the time's kind and gives the same text under
                // every phone culture.
                return ((DateTime)value.Value).ToString("o", CultureInfo.InvariantCulture);
            }

            // With invariant culture the decimal point stays '.', matching the numeric readers
            // below. A JSON true becomes "True", which bool.TryParse accepts.
            return Convert.ToString(value.Value, CultureInfo.InvariantCulture);
        }

        public static string JsonValueToString(this JToken token, string key)
        {
            return Child(token, key).JsonValueToString();
        }

        public static int JsonValueToInt(this JToken token)
        {
            string text = token.JsonValueToString();
            int result;
            double number;
            // Text such as "3.7" fails the integer parse and falls back to double, and the cast
            // drops the fraction toward zero: "3.7" gives 3 and "-3.7" gives -3. When both parses
            // fail, result is still the 0 that int.TryParse left.
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
                && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                result = (int)number;
            }

            return result;
        }

        public static int JsonValueToInt(this JToken token, string key)
        {
            return Child(token, key).JsonValueToInt();
        }

        public static long JsonValueToLong(this JToken token)
        {
            long result;
            // There is no fallback to double here, so "3.7" gives 0. A failed parse leaves 0, so
            // its return value is not needed.
            long.TryParse(token.JsonValueToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public static long JsonValueToLong(this JToken token, string key)
        {
            return Child(token, key).JsonValueToLong();
        }

        public static double JsonValueToDouble(this JToken token)
        {
            double result;
            double.TryParse(token.JsonValueToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public static double JsonValueToDouble(this JToken token, string key)
        {
            return Child(token, key).JsonValueToDouble();
        }

        public static bool JsonValueToBool(this JToken token)
        {
            bool result;
            bool.TryParse(token.JsonValueToString(), out result);
            return result;
        }

        public static bool JsonValueToBool(this JToken token, string key)
        {
            return Child(token, key).JsonValueToBool();
        }

        public static DateTime JsonValueToDateTime(this JToken token)
        {
            JValue value = token as JValue;
            // A token Json.NET already read as a date is returned directly, with no trip through
            // text.
            if (value != null && value.Type == JTokenType.Date)
            {
                return (DateTime)value.Value;
            }

            DateTime result;
            // RoundtripKind keeps a trailing 'Z' or offset as the value's kind. Text that does not
            // parse gives DateTime.MinValue.
            DateTime.TryParse(token.JsonValueToString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out result);
            return result;
        }

        public static DateTime JsonValueToDateTime(this JToken token, string key)
        {
            return Child(token, key).JsonValueToDateTime();
        }

        /// <summary>
        /// Splits "a=1&amp;b=2" into its pairs. Values are taken as they are (not unescaped);
        /// a value runs from the first '=' to the next '&amp;'.
        /// </summary>
        public static Dictionary<string, string> ParseQueryString(this string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(query))
            {
                return result;
            }

            foreach (string pair in query.Split('&'))
            {
                int index = pair.IndexOf('=');
                // Pairs with no '=' or with an empty key, such as "=x", are skipped. "a=" still
                // adds a with an empty value.
                if (index > 0)
                {
                    // Assigning through the indexer means a repeated key keeps its last value. A
                    // value may itself hold '=': "b=x=y" gives b = "x=y".
                    result[pair.Substring(0, index)] = pair.Substring(index + 1);
                }
            }

            return result;
        }

        /// <summary>
        /// The first <paramref name="length"/> characters (the whole text when shorter; null stays null).
        /// </summary>
        public static string Truncate(this string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// Writes the text (null as empty) for BinaryReader.ReadString.
        /// </summary>
        public static void WriteString(this BinaryWriter writer, string text)
        {
            // A null written here is read back by ReadString as "" and not as null.
            writer.Write(text ?? string.Empty);
        }

        public static byte[] ToUTF8ByteArray(this string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// The bytes as lower-case hex.
        /// </summary>
        public static string ByteToString(this byte[] bytes)
        {
            StringBuilder builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                // Each byte gives two digits, with a leading zero where needed: { 0x0A, 0xFF }
                // becomes "0aff".
                builder.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            }

            return builder.ToString();
        }

        private static JToken Child(JToken token, string key)
        {
            // Only objects have keys, so an array, a plain value or null gives null, as does a key
            // the object lacks. The keyed readers then return their default.
            JObject jsonObject = token as JObject;
            return jsonObject != null ? jsonObject[key] : null;
        }

        /// <summary>
        /// Sets the value kept under the key, adding the key or replacing what it held.
        /// </summary>
        public static void AddDictionaryValue(this IDictionary<string, object> dictionary, string key, object value)
        {
            dictionary[key] = value;
        }
    }
}
