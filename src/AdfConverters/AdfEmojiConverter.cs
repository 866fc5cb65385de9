/*
 * Writes an emoji node's text attribute at the builder's current position, using whatever font
 * formatting is already active. Nodes of any other type write nothing.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfEmojiConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfEmojiConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfEmoji adfEmoji = adfNode as AdfEmoji;
            if (adfEmoji is null)
                return;

            _parentFactory.DocumentBuilder.Write(adfEmoji.Attributes.Text);
        }
    }
}
