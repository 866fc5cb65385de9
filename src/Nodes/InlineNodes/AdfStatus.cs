/*
 * An inline status leaf node whose text, color, local id and style sit under "attrs".
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfStatus : AdfNode
    {
        public override string Type => "status";

        [JsonProperty("attrs")]
        public AdfStatusAttributes Attributes { get; set; }
    }
}
