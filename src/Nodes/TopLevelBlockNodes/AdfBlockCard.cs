/*
 * A leaf block card with no content, pointing at its target through the url in its attrs object.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfBlockCard : AdfNode
    {
        public override string Type => "blockCard";

        [JsonProperty("attrs")]
        public AdfBlockCardAttributes Attributes { get; set; }
    }
}
