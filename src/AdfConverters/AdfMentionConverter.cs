/*
 * Writes a mention's text in parentheses in a fixed colour, so "@x" becomes "(@x)". It then clears
 * font formatting, which also resets any settings that were active before the mention.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using System.Drawing;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfMentionConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfMentionConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfMention adfMention = adfNode as AdfMention;
            if (adfMention is null)
                return;

            _parentFactory.DocumentBuilder.Font.Color = ColorTranslator.FromHtml("#0052CC");
            _parentFactory.DocumentBuilder.Write($"({adfMention.Attributes.Text})");
            _parentFactory.DocumentBuilder.Font.ClearFormatting();
        }
    }
}
