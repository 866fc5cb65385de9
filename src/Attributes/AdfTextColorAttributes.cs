/*
 * Holds the color string that AdfTextColor serializes; RunConverter fills it as "#RRGGBB".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfTextColorAttributes
    {
        [JsonProperty("color")]
        public string Color { get; set; }
    }
}
