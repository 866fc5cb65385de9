/*
 * Holds the url, layout and width that AdfEmbedCard serializes under its "attrs" key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfEmbedCardAttributes
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("layout")]
        public string Layout { get; set; }

        /// <summary>
        /// Width is a double, so fractional values keep their precision.
        /// </summary>
        [JsonProperty("width")]
        public double Width { get; set; }
    }
}
