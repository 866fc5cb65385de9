/*
 * Holds the timestamp string that AdfDate serializes under its "attrs" key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfDateAttributes
    {
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }
    }
}
