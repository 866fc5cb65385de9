/*
 * A block node serialized as "bulletList", holding its items in Content.
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfBulletList : AdfBlockNode
    {
        public override string Type => "bulletList";
    }
}
