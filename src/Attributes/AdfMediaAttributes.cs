/*
 * Holds the attributes that AdfMedia serializes under "attrs": integer size, identifiers, a type
 * string and an optional url.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfMediaAttributes
    {
        /// <summary>
        /// ShapeConverter sets Width, Height and Type and leaves the identifiers and url unset.
        /// </summary>
        [JsonProperty("width")]
        public int Width { get; set; }

        [JsonProperty("height")]
        public int Height { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("collection")]
        public string Collection { get; set; }

        [JsonProperty("occurrenceKey")]
        public string OccurrenceKey { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
