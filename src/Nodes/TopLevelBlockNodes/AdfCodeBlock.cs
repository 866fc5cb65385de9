/*
 * A code block whose Content holds its child nodes and whose attrs object names the language.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfCodeBlock : AdfBlockNode
    {
        public override string Type => "codeBlock";

        [JsonProperty("attrs")]
        public AdfCodeBlockAttributes Attributes { get; set; }
    }
}
