/*
 * An inline line-break leaf node with no children; its attrs object carries an optional text
 * string.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfHardBreak : AdfNode
    {
        public override string Type => "hardBreak";

        [JsonProperty("attrs")]
        public AdfHardBreakAttributes Attributes { get; set; }
    }
}
