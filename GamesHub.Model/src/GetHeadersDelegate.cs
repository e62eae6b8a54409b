/*
 * Signature for callbacks that turn a token and locale into request headers.
 */
namespace GamesHub.Model
{
    using System.Collections.Generic;

    public delegate IDictionary<string,string> GetHeadersDelegate(string token, string locale);
}
