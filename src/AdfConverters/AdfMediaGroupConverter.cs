/*
 * Places every media child of a media group one after another in the current paragraph at their
 * inserted size, skipping children that are not media, then ends the paragraph.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfMediaGroupConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfMediaGroupConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfMediaGroup adfMediaGroup = adfNode as AdfMediaGroup;
            if (adfMediaGroup is null)
                return;

            foreach (AdfNode content in adfMediaGroup.Content)
            {
                if (content is AdfMedia adfMedia)
                    AdfMediaConverterHelper.ConvertMedia(_parentFactory, adfMedia);
            }
            _parentFactory.DocumentBuilder.Writeln();
        }
    }
}
