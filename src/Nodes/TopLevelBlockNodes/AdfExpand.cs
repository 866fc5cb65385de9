/*
 * An expand block whose Content holds child blocks and whose attrs object carries its title.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfExpand : AdfBlockNode
    {
        public override string Type => "expand";

        [JsonProperty("attrs")]
        public AdfExpandAttributes Attributes { get; set; }
    }
}
