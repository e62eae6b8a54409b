using System.Collections.Generic;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// What a request saves when the app is tombstoned: its id and string values by key. A key
    /// that was never written reads as null.
    /// </summary>
    public class StateInfo
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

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
