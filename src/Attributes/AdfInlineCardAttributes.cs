/*
 * Holds the url and an untyped data object that AdfInlineCard serializes under "attrs".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfInlineCardAttributes
    {
        [JsonProperty("data")]
        public object Data { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
