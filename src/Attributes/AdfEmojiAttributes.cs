/*
 * Holds the id, short name and text that AdfEmoji serializes under its "attrs" key, each as a
 * plain string.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfEmojiAttributes
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
