/*
 * Holds the text attribute that AdfHardBreak serializes under its "attrs" key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfHardBreakAttributes
    {
        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
