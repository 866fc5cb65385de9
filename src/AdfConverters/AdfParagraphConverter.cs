/*
 * Handles paragraph nodes for AdfConverterFactory and passes each inline child back to the
 * factory, so text, marks and links reach their own converters before the paragraph is closed.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    /// <summary>
    /// Writes each child of a paragraph through the factory, then ends the paragraph.
    /// </summary>
    public class AdfParagraphConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfParagraphConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfParagraph adfParagraph = adfNode as AdfParagraph;
            if (adfParagraph is null)
                return;

            foreach (AdfNode content in adfParagraph.Content)
            {
                _parentFactory.Convert(content);
            }
            // This runs even when the paragraph has no children, so an empty ADF paragraph still
            // leaves an empty paragraph.
            _parentFactory.DocumentBuilder.Writeln();
        }
    }
}
