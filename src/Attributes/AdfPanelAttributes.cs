/*
 * Holds the panel type string that AdfPanel serializes under "attrs".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfPanelAttributes
    {
        [JsonProperty("panelType")]
        public string PanelType { get; set; }
    }
}
