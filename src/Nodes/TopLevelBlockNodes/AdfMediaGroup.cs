/*
 * A block node serialized as "mediaGroup", with children in Content.
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfMediaGroup : AdfBlockNode
    {
        public override string Type => "mediaGroup";
    }
}
