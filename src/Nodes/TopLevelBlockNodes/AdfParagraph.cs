/*
 * A paragraph block; ParagraphConverter puts converted runs and fields in its Content.
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes
{
    public class AdfParagraph : AdfBlockNode
    {
        public override string Type => "paragraph";
    }
}
