using Newtonsoft.Json;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// JSON for the service payloads; [DataContract]/[DataMember] names are honoured.
    /// </summary>
    public static class Serializer
    {
        public static string SerializeToJsonString(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T DeserializeJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
