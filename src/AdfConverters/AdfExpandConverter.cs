/*
 * Renders an expand node flat: its title becomes a bold paragraph of its own, followed by every
 * child converted through the factory, with no collapsing or indentation.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfExpandConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfExpandConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfExpand adfExpand = adfNode as AdfExpand;
            if (adfExpand is null)
                return;

            _parentFactory.DocumentBuilder.Font.Bold = true;
            _parentFactory.DocumentBuilder.Writeln(adfExpand.Attributes.Title);
            // Cleared right after the title so that bold does not spill into the children; this
            // also resets any font setting made before the expand.
            _parentFactory.DocumentBuilder.Font.ClearFormatting();

            foreach (AdfNode content in adfExpand.Content)
            {
                _parentFactory.Convert(content);
            }
        }
    }
}
