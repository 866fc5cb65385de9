/*
 * Holds the href, title, id, collection and occurrenceKey attributes of a link, each serialized as
 * a string under its camel-case JSON name.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfLinkAttributes
    {
        [JsonProperty("collection")]
        public string Collection { get; set; }

        [JsonProperty("href")]
        public string Href { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("occurrenceKey")]
        public string OccurrenceKey { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
