/*
 * An inline card leaf node that refers to its target by url or an untyped data object under
 * "attrs".
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfInlineCard : AdfNode
    {
        public override string Type => "inlineCard";

        [JsonProperty("attrs")]
        public AdfInlineCardAttributes Attributes { get; set; }
    }
}
