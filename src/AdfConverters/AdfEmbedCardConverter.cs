/*
 * Converts an embed card into a hyperlink labelled with the last path segment of its URL, with no
 * paragraph break after it. Other node types, and a null or empty URL, write nothing.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using System.Linq;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfEmbedCardConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfEmbedCardConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfEmbedCard adfNodeAdfEmbedCard = adfNode as AdfEmbedCard;
            if (adfNodeAdfEmbedCard is null)
                return;

            string url = adfNodeAdfEmbedCard.Attributes.Url;
            if (string.IsNullOrEmpty(url))
                return;

            // Trailing slashes are trimmed first, so "a/b/" is labelled "b"; a URL made only of
            // slashes yields an empty label.
            AdfLinkConverterHelper.InsertLink(_parentFactory, url.TrimEnd('/').Split('/').Last(), url);
        }
    }
}
