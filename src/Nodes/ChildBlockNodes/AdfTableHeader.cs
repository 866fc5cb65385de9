/*
 * A header cell with the same attribute fields as a cell; it holds block content and serializes as
 * "tableHeader".
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes
{
    public class AdfTableHeader : AdfBlockNode
    {
        public override string Type => "tableHeader";

        [JsonProperty("attrs")]
        public AdfTableHeaderAttributes Attributes { get; set; }
    }
}
