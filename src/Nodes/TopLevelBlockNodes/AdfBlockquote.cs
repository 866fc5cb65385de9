/*
 * A block node serialized as "blockquote", holding child blocks in Content.
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfBlockquote : AdfBlockNode
    {
        public override string Type => "blockquote";
    }
}
