/*
 * A panel block holding child blocks in Content, with its panel type string under "attrs".
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfPanel : AdfBlockNode
    {
        public override string Type => "panel";

        [JsonProperty("attrs")]
        public AdfPanelAttributes Attributes { get; set; }
    }
}
