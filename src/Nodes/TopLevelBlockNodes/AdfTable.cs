/*
 * A table block whose Content holds AdfTableRow nodes when built by TableConverter, plus optional
 * attributes.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfTable : AdfBlockNode
    {
        public override string Type => "table";

        [JsonProperty("attrs")]
        public AdfTableAttributes Attributes { get; set; }
    }
}
