/*
 * Holds the title that AdfExpand serializes under its "attrs" key.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfExpandAttributes
    {
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
