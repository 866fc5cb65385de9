/*
 * Holds a single type string serialized under the JSON name "type".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfSubSupAttributes
    {
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
