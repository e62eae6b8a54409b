using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// What a request saves when the app is tombstoned: its id and string values by key. A key
    /// that was never written reads as null. A data contract, so both survive the phone's
    /// serialization of page and app State.
    /// </summary>
    [DataContract]
    public class StateInfo
    {
        [DataMember]
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        [DataMember]
        public string Id { get; set; }

        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                values[key] = value;
            }
        }
    }
}
