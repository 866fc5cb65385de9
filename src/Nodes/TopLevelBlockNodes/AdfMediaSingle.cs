/*
 * Wraps one AdfMedia in Content, as ShapeConverter builds it; ShapeConverter leaves the layout and
 * width attributes unset.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfMediaSingle : AdfBlockNode
    {
        public override string Type => "mediaSingle";

        [JsonProperty("attrs")]
        public AdfMediaSingleAttributes Attributes { get; set; }
    }
}
