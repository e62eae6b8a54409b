using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Service ticket request type serializer/deserializer.
    /// </summary>
    public class OnlineIdServiceTicketRequestTypeConverter : TypeConverter
    {
        /// <summary>
        /// The pattern is unanchored. "service::voice.xboxlive.com::mbi" gives service
        /// "voice.xboxlive.com" and policy "mbi", while "service::voice.xboxlive.com" gives an
        /// empty policy. Colons cannot occur inside either part.
        /// </summary>
        private static readonly Regex RequestStringDeserializer = new Regex("service::(?<service>[^:]+){1}(::){0,1}(?<policy>[^:]+){0,1}");
        private static readonly ConstructorInfo OnlineIdServiceTicketRequestConstructorInfo = typeof(OnlineIdServiceTicketRequest).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(String), typeof(String) }, null);

        /// <summary>
        /// Determines if an object of the specified type can be converted.
        /// </summary>
        /// <param name="context">A descriptor context used when performing the conversion.</param>
        /// <param name="sourceType">The type being converted from.</param>
        /// <returns>True if the converter can convert an instance of the specified source type to OnlineIdServiceTicketRequest. Otherwise false.</returns>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Determines if the object can be converted to the specified type.
        /// </summary>
        /// <param name="context">A descriptor context used when performing the conversion.</param>
        /// <param name="destinationType">The type being converted to.</param>
        /// <returns>True if the converter can convert an instance of OnlineIdServiceTicketRequest to the specified destination type. Otherwise false.</returns>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts a string to an OnlineIdServiceTicketRequest type.
        /// </summary>
        /// <param name="context">A descriptor context used when performing the conversion.</param>
        /// <param name="culture">The culture used when converting the object.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>The instance of OnlineIdServiceTicketRequest to convert from.</returns>
        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            // A null value returns null, which callers use to fall back to the original request.
            if (value == null)
            {
                return null;
            }
            if (value.GetType() == typeof(String))
            {
                // A string that does not match falls through to the base converter.
                Match m = RequestStringDeserializer.Match(value.ToString());
                if (m.Success)
                {
                    String service = m.Groups["service"].Value;
                    // Groups never returns null here. An unmatched policy group yields an empty
                    // Value.
                    String policy = m.Groups["policy"] != null ? m.Groups["policy"].Value : String.Empty;

                    // The result always has LastTicketIssuedRejected false.
                    return new OnlineIdServiceTicketRequest(service, policy);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts an OnlineIdServiceTicketRequest to a string.
        /// </summary>
        /// <param name="context">A descriptor context used when performing the conversion.</param>
        /// <param name="culture">The culture used when converting the object.</param>
        /// <param name="value">The object to convert.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>The underlying string of the OnlineIdServiceTicketRequest.</returns>
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            // Serializes to "service::<service>" and appends "::<policy>" only when a policy is
            // present.
            if (destinationType == typeof(String))
            {
                OnlineIdServiceTicketRequest request = value as OnlineIdServiceTicketRequest;
                if (request == null)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("service::");
                sb.Append(request.Service);

                // A null or whitespace policy is left out, so it reads back as an empty policy. A
                // whitespace policy therefore does not round-trip to an equal request.
                if (!String.IsNullOrWhiteSpace(request.Policy))
                {
                    sb.Append("::");
                    sb.Append(request.Policy);
                }

                return sb.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
