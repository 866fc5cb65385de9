/*
 * Holds the number-column flag and layout name that AdfTable serializes under "attrs";
 * TableConverter leaves them unset.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfTableAttributes
    {
        [JsonProperty("isNumberColumnEnabled")]
        public bool IsNumberColumnEnabled { get; set; }

        [JsonProperty("layout")]
        public string Layout { get; set; }
    }
}
