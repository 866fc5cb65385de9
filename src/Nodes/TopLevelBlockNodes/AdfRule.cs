/*
 * A leaf block node with no content or attributes, serialized as "rule".
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfRule : AdfNode
    {
        public override string Type => "rule";
    }
}
