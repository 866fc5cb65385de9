/*
 * An inline emoji leaf node whose id, short name and text sit in its attrs object.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfEmoji : AdfNode
    {
        public override string Type => "emoji";

        [JsonProperty("attrs")]
        public AdfEmojiAttributes Attributes { get; set; }
    }
}
