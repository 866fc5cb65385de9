/*
 * An ordered list block with its items in Content and its integer order value under "attrs".
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfOrderedList : AdfBlockNode
    {
        public override string Type => "orderedList";

        [JsonProperty("attrs")]
        public AdfOrderedListAttributes Attributes { get; set; }
    }
}
