/*
 * Holds the layout name and fractional width that AdfMediaSingle serializes under "attrs".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfMediaSingleAttributes
    {
        [JsonProperty("layout")]
        public string Layout { get; set; }

        [JsonProperty("width")]
        public double Width { get; set; }
    }
}
