/*
 * Inserts the media children of a single-media node, scaled by the node's width attribute. The
 * paragraph is ended afterwards even when no image was inserted.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfMediaSingleConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfMediaSingleConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfMediaSingle adfNodeAdfMediaSingle = adfNode as AdfMediaSingle;
            if (adfNodeAdfMediaSingle is null)
                return;
            foreach (AdfNode content in adfNodeAdfMediaSingle.Content)
            {
                // The type is written with its namespace because ChildBlockNodes is not imported
                // here. A null Attributes passes a null width, which leaves the image unscaled.
                if (content is Nodes.ChildBlockNodes.AdfMedia adfNodeAdfMedia)
                    AdfMediaConverterHelper.ConvertMedia(_parentFactory, adfNodeAdfMedia, adfNodeAdfMediaSingle.Attributes?.Width);
            }
            _parentFactory.DocumentBuilder.Writeln();
        }
    }
}
