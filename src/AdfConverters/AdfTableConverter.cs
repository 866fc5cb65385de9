/*
 * Maps an ADF table onto the builder's table calls in a fixed order: StartTable, then for each row
 * one InsertCell per cell or header followed by EndRow, and EndTable last.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    /// <summary>
    /// Writes a table row by row; header cells are written like plain cells, and each node in a
    /// cell goes through the factory.
    /// </summary>
    public class AdfTableConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfTableConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfTable adfTable = adfNode as AdfTable;
            if (adfTable is null)
                return;

            _parentFactory.DocumentBuilder.StartTable();
            foreach (AdfNode row in adfTable.Content)
            {
                // A child that is not a row is skipped whole, and no EndRow is written for it.
                if (!(row is AdfTableRow adfTableRow))
                    continue;

                foreach (AdfNode cell in adfTableRow.Content)
                {
                    if (!(cell is AdfTableCell || cell is AdfTableHeader))
                        continue;

                    // The cell is opened before its content is converted, so paragraphs written
                    // through the factory land in this cell.
                    _parentFactory.DocumentBuilder.InsertCell();
                    foreach (AdfNode content in ((AdfBlockNode)cell).Content)
                    {
                        _parentFactory.Convert(content);
                    }
                }
                // EndRow is called for every row node, including one whose children were all
                // skipped.
                _parentFactory.DocumentBuilder.EndRow();
            }
            _parentFactory.DocumentBuilder.EndTable();
        }
    }
}
