/*
 * A table cell whose Content holds the paragraphs and lists TableConverter converts from the
 * source cell, plus optional attributes.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes
{
    public class AdfTableCell : AdfBlockNode
    {
        public override string Type => "tableCell";

        [JsonProperty("attrs")]
        public AdfTableCellAttributes Attributes { get; set; }
    }
}
