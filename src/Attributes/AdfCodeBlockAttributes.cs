/*
 * Holds the language attribute that AdfCodeBlock serializes under its "attrs" key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfCodeBlockAttributes
    {
        [JsonProperty("language")]
        public string Language { get; set; }
    }
}
