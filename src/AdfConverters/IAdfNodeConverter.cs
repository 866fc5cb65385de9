using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    /// <summary>
    /// Writes one node into the factory's document; a node of another type is ignored.
    /// </summary>
    public interface IAdfNodeConverter
    {
        void Convert(AdfNode adfNode);
    }
}
