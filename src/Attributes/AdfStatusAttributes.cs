/*
 * Holds the text, color, local id and style strings that AdfStatus serializes under its "attrs"
 * key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfStatusAttributes
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("localId")]
        public string LocalId { get; set; }

        [JsonProperty("style")]
        public string Style { get; set; }
    }
}
