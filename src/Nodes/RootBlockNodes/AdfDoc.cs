/*
 * The root block node; it serializes a constant version of 1 beside its content.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes
{
    public class AdfDoc : AdfBlockNode
    {
        public override string Type => "doc";

        [JsonProperty("version")]
        public int Version => 1;
    }
}
