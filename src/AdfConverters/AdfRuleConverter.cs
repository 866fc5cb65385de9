/*
 * Draws a horizontal rule as a centred paragraph of 100 underscores, then clears paragraph
 * formatting so that later paragraphs are no longer centred.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfRuleConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfRuleConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfRule adfRule = adfNode as AdfRule;
            if (adfRule is null)
                return;

            _parentFactory.DocumentBuilder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
            _parentFactory.DocumentBuilder.Writeln(new string('_', 100));
            // ClearFormatting resets every paragraph setting, not only the alignment set above.
            _parentFactory.DocumentBuilder.ParagraphFormat.ClearFormatting();
        }
    }
}
