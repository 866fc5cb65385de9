/*
 * An inline date node with no children; its timestamp travels as a string in the attrs object.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfDate : AdfNode
    {
        public override string Type => "date";

        [JsonProperty("attrs")]
        public AdfDateAttributes Attributes { get; set; }
    }
}
