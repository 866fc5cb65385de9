/*
 * Holds the id, display text, access level and user type that AdfMention serializes under its
 * "attrs" key, each as a string.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfMentionAttributes
    {
        [JsonProperty("accessLevel")]
        public string AccessLevel { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("userType")]
        public string UserType { get; set; }
    }
}
