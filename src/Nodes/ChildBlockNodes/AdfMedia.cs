/*
 * A leaf media node with attributes but no content; ShapeConverter builds one per image shape and
 * wraps it in an AdfMediaSingle.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes
{
    public class AdfMedia : AdfNode
    {
        public override string Type => "media";

        [JsonProperty("attrs")]
        public AdfMediaAttributes Attributes { get; set; }
    }
}
