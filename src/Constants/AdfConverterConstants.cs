/*
 * Holds the file-name prefix ShapeConverter puts before each image's SHA-1 hash.
 */
namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Constants
{
    public static class AdfConverterConstants
    {
        public static readonly string ImagePrefix = "EmbeddedImage_";
    }
}
