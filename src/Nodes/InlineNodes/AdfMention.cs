/*
 * An inline mention leaf node; the mentioned id and shown text travel in its attrs object.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfMention : AdfNode
    {
        public override string Type => "mention";

        [JsonProperty("attrs")]
        public AdfMentionAttributes Attributes { get; set; }
    }
}
