/*
 * Fills its read-only properties in the constructor, so an instance is complete or flagged as
 * failed once built. It reads flowId, then message, then relyingParty; an exception at any step
 * skips the reads after it.
 */
using Newtonsoft.Json.Linq;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Parses a JSON message with flowId, message and relyingParty. Any field that is absent leaves
    /// its property null.
    /// </summary>
    public class PurchasePostMessage
    {
        public string FlowId { get; private set; }

        /// <summary>
        /// A missing message and an unrecognised one both leave the default value, so the two cases
        /// can't be told apart here.
        /// </summary>
        public PostMessageType MessageType { get; private set; }

        public string RelyingParty { get; private set; }

        /// <summary>
        /// Only an exception sets this; missing fields or an unknown message type leave it false.
        /// </summary>
        public bool HasError { get; private set; }

        public PurchasePostMessage(string data)
        {
            try
            {
                // JObject.Parse throws when the text is valid JSON but not an object, such as an
                // array, so that also sets HasError.
                var jObject = JObject.Parse(data);

                // A JSON null value is a token, not C# null, so it passes this check.
                var jTokenResult = jObject["flowId"];
                if (jTokenResult != null)
                {
                    FlowId = jTokenResult.JsonValueToString();
                }

                jTokenResult = jObject["message"];
                if (jTokenResult != null)
                {
                    var result = jTokenResult.JsonValueToString();
                    // An unrecognised message value leaves MessageType at
                    // default(PostMessageType).
                    switch (result)
                    {
                        // The match is case-sensitive, so "Ready" does not select Ready.
                        case "authRequest":
                            MessageType = PostMessageType.AuthRequest;
                            break;

                        case "showKeyboard":
                            MessageType = PostMessageType.ShowKeyboard;
                            break;

                        case "ready":
                            MessageType = PostMessageType.Ready;
                            break;

                        case "done":
                            MessageType = PostMessageType.Done;
                            break;

                        case "error":
                            MessageType = PostMessageType.Error;
                            break;
                    }
                }

                jTokenResult = jObject["relyingParty"];
                if (jTokenResult != null)
                {
                    RelyingParty = jTokenResult.JsonValueToString();
                }
            }
            catch (System.Exception ex)
            {
                // Null or malformed data sets HasError. Properties assigned before the failure
                // keep their values.
                ex.Unhandled();
                HasError = true;
            }
        }
    }
}
