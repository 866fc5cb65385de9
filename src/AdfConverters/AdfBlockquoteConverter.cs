/*
 * Writes each child of a blockquote through the factory and puts a bar character and a space
 * before every child, so quoted text stays marked without any paragraph style or indentation.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfBlockquoteConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfBlockquoteConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfBlockquote adfNodeAdfBlockquote = adfNode as AdfBlockquote;
            if (adfNodeAdfBlockquote is null)
                return;
            foreach (AdfNode contentNode in adfNodeAdfBlockquote.Content)
            {
                // The marker goes before each child rather than once, so a quote with three
                // children gets three markers and an empty quote writes nothing.
                _parentFactory.DocumentBuilder.Write("｜ ");
                _parentFactory.Convert(contentNode);
            }
        }
    }
}
