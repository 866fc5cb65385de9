/*
 * Converts an inline card into a hyperlink within the current paragraph, labelled with the last
 * path segment of its URL. Nodes of another type, or with a null or empty URL, write nothing.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using System.Linq;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfInlineCardConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfInlineCardConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfInlineCard adfNodeAdfInlineCard = adfNode as AdfInlineCard;
            if (adfNodeAdfInlineCard is null)
                return;

            string url = adfNodeAdfInlineCard.Attributes.Url;
            if (string.IsNullOrEmpty(url))
                return;

            // Unlike the block card, no paragraph break follows, so surrounding text continues on
            // the same line.
            AdfLinkConverterHelper.InsertLink(_parentFactory, url.TrimEnd('/').Split('/').Last(), url);

        }
    }
}
