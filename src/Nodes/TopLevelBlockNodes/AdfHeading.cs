/*
 * A heading block holding child nodes in Content, with its numeric level in the attrs object.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfHeading : AdfBlockNode
    {
        public override string Type => "heading";

        [JsonProperty("attrs")]
        public AdfHeadingAttributes Attributes { get; set; }
    }
}
