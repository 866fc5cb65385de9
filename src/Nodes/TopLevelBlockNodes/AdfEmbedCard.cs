/*
 * A leaf embed card with no content; its url, layout and width sit in its attrs object.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfEmbedCard : AdfNode
    {
        public override string Type => "embedCard";

        [JsonProperty("attrs")]
        public AdfEmbedCardAttributes Attributes { get; set; }
    }
}
