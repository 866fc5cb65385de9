/*
 * Converts a block card node into a coloured hyperlink on its own paragraph, labelled with the
 * last path segment of its URL. Nodes of another type, or with a null or empty URL, produce
 * nothing.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using System.Linq;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfBlockCardConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfBlockCardConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfBlockCard adfNodeAdfBlockCard = adfNode as AdfBlockCard;
            if (adfNodeAdfBlockCard is null)
                return;

            string url = adfNodeAdfBlockCard.Attributes.Url;
            if (string.IsNullOrEmpty(url))
                return;

            // The label is the last path segment; a trailing '/' is passed over.
            AdfLinkConverterHelper.InsertLink(_parentFactory, url.TrimEnd('/').Split('/').Last(), url);
            // Ends the paragraph so the card stands alone, unlike the inline and embed card
            // converters, which leave the link inside the current paragraph.
            _parentFactory.DocumentBuilder.Writeln();
        }
    }
}
