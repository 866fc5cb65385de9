/*
 * A row whose content TableConverter fills with one AdfTableCell per source cell.
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes
{
    public class AdfTableRow : AdfBlockNode
    {
        public override string Type => "tableRow";
    }
}
