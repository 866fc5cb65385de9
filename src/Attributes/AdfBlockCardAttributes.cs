/*
 * Holds the url that AdfBlockCard serializes under its "attrs" key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfBlockCardAttributes
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
