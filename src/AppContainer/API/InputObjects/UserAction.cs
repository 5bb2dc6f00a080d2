/*
 * JSON message naming an action, its value and a callback; the attributes map the lowercase keys
 * action, value and callback.
 */
using System.Text.Json.Serialization;

namespace AppContainer.API.InputObjects
{
    public class UserAction
    {
        [JsonPropertyName("action")]
        public string Action { get; set; }

        [JsonPropertyName("value")]
        public string Value { get; set; }

        [JsonPropertyName("callback")]
        public string Callback { get; set; }
    }
}
