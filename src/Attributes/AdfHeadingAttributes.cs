/*
 * Holds the integer heading level that AdfHeading serializes under "attrs".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfHeadingAttributes
    {
        [JsonProperty("level")]
        public int Level { get; set; }
    }
}
