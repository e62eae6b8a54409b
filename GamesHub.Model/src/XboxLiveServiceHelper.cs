/*
 * Builds ServiceRequest objects for XML web calls, with GET, DELETE and POST shortcuts that all
 * pass through CreateRequest using the legacy token type. CreateRequest does not build headers or
 * a body right away. Instead it attaches delegates: one takes a token and a locale and returns
 * headers from GetWebHeaders, and the other writes the request data to a stream with
 * DataContractSerializer.
 */
namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Runtime.Serialization;
    using Toolkit.Common;
    using Contracts;

    public static class XboxLiveServiceHelper
    {
        public static ServiceRequest CreateGetRequest(string endpoint)
        {
            return CreateRequest(MethodType.Get, endpoint, TokenType.Legacy);
        }
        
        public static ServiceRequest CreateDeleteRequest(string endpoint)
        {
            return CreateRequest(MethodType.Delete, endpoint, TokenType.Legacy);
        }

        public static ServiceRequest CreatePostRequest(string endpoint, object requestData = null)
        {
            return CreateRequest(MethodType.Post, endpoint, TokenType.Legacy, requestData);
        }

        public static ServiceRequest CreateRequest(MethodType methodType, string endpoint, TokenType tokenType, object requestData = null, bool useToken = true)
        {
            var request = new ServiceRequest(methodType, endpoint, tokenType)
            {
                GetHeaders = (string xtoken, string locale) => GetWebHeaders(xtoken, tokenType, locale),
                ContentType = "application/xml",
                UseToken = useToken
            };

            // When there is no request data, GetRequestBody stays unset, so the GET and DELETE
            // shortcuts never get a body delegate.
            if(requestData != null)
            {
                request.GetRequestBody = stream => GetRequestBody(stream, requestData);
            }

            return request;
        }

        static Dictionary<string,string> GetWebHeaders(string authorization, TokenType tokenType, string locale)
        {
            var headers = new Dictionary<string, string>();

            if (!String.IsNullOrWhiteSpace(locale))
            {
                headers["X-Locale"] = locale;
            }
            // These platform and no-cache headers are added to every request, whether or not a
            // token is present.
            headers["X-Platform-Type"] = "5";
            headers["Cache-Control"] = "no-store, no-cache, must-revalidate";
            headers["PRAGMA"] = "no-cache";

            // A null or blank token adds no authorization header. Otherwise, JSON tokens go in
            // X-Authorization and every other type, including Legacy, goes in
            // X-PartnerAuthorization, both prefixed with "XBL1.0 x=".
            if (!String.IsNullOrWhiteSpace(authorization))
            {
                if (tokenType == TokenType.JSON)
                {
                    headers["X-Authorization"] = "XBL1.0 x=" + authorization;
                }
                else
                {
                    headers["X-PartnerAuthorization"] = "XBL1.0 x=" + authorization;
                }
            }

            return headers;
        }

        static void GetRequestBody(Stream stream, object requestData)
        {
            if (requestData != null)
            {
                // The serializer is built from the runtime type, so a derived instance is written
                // with its own data contract rather than that of its declared type.
                var serializer = new DataContractSerializer(requestData.GetType());
                serializer.WriteObject(stream, requestData);
            }
        }
    }
}
